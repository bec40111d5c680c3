using UnityEngine;

/// <summary>
/// A touchable GUITexture: a mouse-up on it is reported to the nearest GUIItemsManager above it.
/// </summary>
public class GUIItem : MonoBehaviour
{
	void Update ()
	{
		if(!Input.GetMouseButtonUp(0) || !isResponding())
		{
			return;
		}
		GUITexture lTexture = GetComponent<GUITexture>();
		if(lTexture == null || !lTexture.HitTest(Input.mousePosition))
		{
			return;
		}
		for(Transform lTransform = transform ; lTransform != null ; lTransform = lTransform.parent)
		{
			GUIItemsManager lManager = lTransform.gameObject.GetComponent<GUIItemsManager>();
			if(lManager != null)
			{
				lManager.OnSelectedEvent(this);
				return;
			}
		}
	}
	
	public virtual bool isResponding ()
	{
		return true;
	}
}

using UnityEngine;

/// <summary>
/// Fades the alpha of the GUITexture on its object.
/// </summary>
public class AlphaLayerHandler : MonoBehaviour
{
	private CChangeColorGUITexture mChangeColorAction;
	
	public void fadeInAlphaLayer (float pAlpha , float pDuration)
	{
		fadeAlphaTo(pAlpha , pDuration);
	}
	
	public void fadeOutAlphaLayer (float pDuration)
	{
		fadeAlphaTo(0 , pDuration);
	}
	
	private void fadeAlphaTo (float pAlpha , float pDuration)
	{
		// Fetched here rather than in Start: the first fade can come before Start.
		if(mChangeColorAction == null)
		{
			mChangeColorAction = GetComponent<CChangeColorGUITexture>();
			if(mChangeColorAction == null)
			{
				mChangeColorAction = gameObject.AddComponent<CChangeColorGUITexture>();
			}
		}
		GUITexture lTexture = GetComponent<GUITexture>();
		Color lColor = lTexture.color;
		mChangeColorAction.actionWith(lTexture , new Color(lColor.r , lColor.g , lColor.b , pAlpha) , pDuration);
		mChangeColorAction.runAction();
	}
}

using UnityEngine;

/// <summary>
/// Loads a screen prefab under itself and keeps its GUIItemsManager as the current one until it
/// exits.
/// </summary>
public class ScreenManager : MonoBehaviour
{
	public GUIItemsManager mcurGUIItemsManager;
	
	public void LoadScreen (string pScreenName)
	{
		GameObject lScreen = Instantiate(Resources.Load(pScreenName)) as GameObject;
		lScreen.transform.parent = transform;
		mcurGUIItemsManager = lScreen.GetComponent<GUIItemsManager>();
		mcurGUIItemsManager._screenManager = this;
		mcurGUIItemsManager.onExitCompleteCallBack = itemsManagerExited;
		lScreen.SetActive(true);
	}
	
	public void closeCurrentItemsManager ()
	{
		if(mcurGUIItemsManager != null)
		{
			mcurGUIItemsManager.State = eGUI_ITEMS_MANAGER_STATE.Exiting;
		}
	}
	
	public void closeScreenManager ()
	{
		Destroy(gameObject);
	}
	
	private void itemsManagerExited ()
	{
		if(mcurGUIItemsManager != null)
		{
			Destroy(mcurGUIItemsManager.gameObject);
		}
		mcurGUIItemsManager = null;
	}
}

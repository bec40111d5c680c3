/*
 * Popup screen manager. The pause and game-over loaders pause the game through GameDirector before
 * loading their screen. backSelected sends the current popup a temporary item named
 * "backKeySelected" and destroys it after the call.
 */
using UnityEngine;

public class PopUpScreenManager : ScreenManager 
{
	private static PopUpScreenManager mInstance = null;
	public static PopUpScreenManager Instance
	{
		get
		{
			return mInstance;
		}
	}
	// Use this for initialization
	void Start () 
	{
		mInstance = this;
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
	
	public void loadPausePopUp()
	{
		GameDirector.Instance.pauseTheGame();
		LoadScreen("GamePausedItemsManager");
	}
	
	public void loadGameOverPopUp ()
	{
		GameDirector.Instance.pauseTheGame();
		LoadScreen("GameOverItemsManager");
	}
	public void backSelected()
	{
		GameObject lDummy = new GameObject();
		GUIItem lItemComponent= lDummy.AddComponent<GUIItem>();
		lDummy.name= "backKeySelected";						
		mcurGUIItemsManager.OnSelectedEvent(lItemComponent);
		Destroy(lDummy);
	}
}

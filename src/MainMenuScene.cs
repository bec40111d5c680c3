/*
 * Scene controller for the main menu. It passes pause, resume and destroy on to
 * MainMenuItemsManager whenever an instance exists. It calls androidKeysDown each frame only in
 * normal mode.
 */
using UnityEngine;

public class MainMenuScene : SceneBase 
{	
	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(GameDirector.Instance._emGameMode == GameDirector.eGameMode.NormalMode)
		{	
			androidKeysDown();
		}
	}
	
	public override void sceneLoadComplete ()
	{
		base.sceneLoadComplete ();
	}
		
	public override void destroyScene ()
	{
		base.destroyScene ();
		if(MainMenuItemsManager.Instance != null)
		{
			MainMenuItemsManager.Instance._screenManager.closeScreenManager();
		}
	}
	
	public override void pauseTheScene ()
	{
		base.pauseTheScene ();
		if(MainMenuItemsManager.Instance != null)
		{
			MainMenuItemsManager.Instance.DisableAllButtons();
		}
	}
	
	public override void resumeTheScene ()
	{
		base.resumeTheScene ();
		if(MainMenuItemsManager.Instance != null)
		{
			MainMenuItemsManager.Instance.EnableAllButtons ();
		}
	}
	
	protected override void backKeySelected ()
	{
		if(GameDirector.Instance._emGameMode == GameDirector.eGameMode.CashMode)
		{		
			return;
		}
		
		if(MainMenuItemsManager.Instance != null)
		{
			// Delivers the back key as a selection of a new item named "backKeySelected". The
			// items manager destroys that item. Cash mode ignores the key.
			GameObject lDummy = new GameObject();
			GUIItem lItemComponent= lDummy.AddComponent<GUIItem>();
			lDummy.name= "backKeySelected";						
			MainMenuItemsManager.Instance.OnSelectedEvent(lItemComponent);
		}
	}
}

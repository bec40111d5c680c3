/*
 * Pause popup, loaded by PopUpScreenManager.loadPausePopUp after GameDirector pauses the game.
 * Menu and Restart close both this popup and the HUD, then ManagerExited loads MainMenu or
 * GamePlay. Resume or the back key closes only this popup and resumes the game on exit.
 */
using UnityEngine;

public class GamePausedItemsManager : GUIItemsManager 
{
	int currentButtonSelected = -1;
	// Use this for initialization
	void Start () 
	{
		Debug.Log("PAUSEEEE");
		Init();
		ExternalInterfaceHandler.Instance.ExternalBackGroundAds = eEXTERNAL_BackGround_FullAds.Activate;
		ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_FullScreen_Ads,"3",null);
		transform.parent = _screenManager.transform.parent;
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
	
	public override void OnSelectedEvent(GUIItem item)
	{
		// Selections are ignored until the popup is Settled.
		if(meState != eGUI_ITEMS_MANAGER_STATE.Settled)
		{
			return;
		}
		base.OnSelectedEvent (item);		
		PlayAudioSounds.Instance.playSound("Button");
		DisableAllButtons();
		if(item.name == "MenuButton")
		{
			currentButtonSelected = 0;
			_screenManager.closeCurrentItemsManager();
			HudLayerScreenManager.Instance.closeCurrentItemsManager();
			ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_FullScreen_Ads,"2",null);
			ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Hide_Banner_Ads,string.Empty,null);
		}else if(item.name == "RestartButton")
		{
			ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_FullScreen_Ads,"2",null);
			currentButtonSelected = 1;
			_screenManager.closeCurrentItemsManager();
			HudLayerScreenManager.Instance.closeCurrentItemsManager();
		}else if(item.name == "ResumeButton" || item.name == "backKeySelected")
		{
			// Only this popup's screen manager is closed, so the HUD stays loaded for the resumed
			// game.
			currentButtonSelected = 2;
			_screenManager.closeCurrentItemsManager();
			if(item.name == "backKeySelected")
			{
				DestroyObject(item.gameObject);
			}
			GameDirector.Instance.OnShowFullAds(false);
		}
	}
	
	protected override void ManagerEntered ()
	{
		base.ManagerEntered ();
		ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_FullScreen_Ads,string.Empty,null);
		GameDirector.Instance.OnShowFullAds(true);
		GameDirector.Instance.OnShowBannerAds (true,true);
	}
	
	protected override void ManagerExited ()
	{
		base.ManagerExited ();
		// 0 is Menu, 1 is Restart, and 2 is Resume or back. Banner ads are reset and the choice
		// cleared to -1 in every case.
		switch (currentButtonSelected) {
		case 0:			
			GameDirector.Instance.replaceScene("MainMenu");
			break;
		case 1:			
			GameDirector.Instance.replaceScene("GamePlay");
			break;
		case 2:
			GameDirector.Instance.resumeTheGame();
			break;
		default:
			break;
		}
		GameDirector.Instance.OnShowBannerAds(true,false);
		currentButtonSelected = -1;
	}
}

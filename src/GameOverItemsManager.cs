/*
 * Game-over popup. On start it shows the round's kills and the current weapon's best kill, sends
 * the score, and stores a new best when the IsNewBestKill preference is 1. Its Menu, Restart and
 * CashPlay buttons are handed to GameDirector. Menu and Restart close both this popup's screen
 * manager and the HUD's, and record the choice. ManagerExited acts on that choice by loading the
 * MainMenu or GamePlay scene. CashPlay opens the cash play popup without closing this one.
 */
using UnityEngine;

public class GameOverItemsManager : GUIItemsManager 
{		
	public GUIText mDucksKilledText;
	public GUIText mBestKillText;
	public GameObject mNewBestKillImage;
	public GUIItemButton mMenu;
	public GUIItemButton mRestart;
	public GUIItemButton mCashPlay;
	int currentButtonSelected = -1;
	// Use this for initialization
	void Start () 
	{		
		Init();
		GameDirector.Instance.OnShowBannerAds(true,true);
		GameDirector.Instance.GameOverBtnRefrances(mMenu,mRestart,mCashPlay);
		transform.parent = _screenManager.transform.parent;
		int lKilledDucks = HudLayerItemsManager.Instance.NoOfDucksKilled;		
		int lBestKill = WeaponsManager.Instance.getCurrentWeaponBestKill();
		
		mDucksKilledText.text = lKilledDucks.ToString();
		mBestKillText.text = lBestKill.ToString();
		
		HudLayerItemsManager.Instance.sendScore();
		Debug.Log("IsNewBestKill Received : " + (PlayerPrefs.GetInt("IsNewBestKill") == 1));
		// For a new best, the stored best is updated and the label shows this round's kill count
		// instead of the old best. Otherwise the new-best badge is shifted 100 along x.
		if(PlayerPrefs.GetInt("IsNewBestKill") == 1)
		{
			WeaponsManager.Instance.setCurrentWeaponBestKill();
			mBestKillText.text = lKilledDucks.ToString();
		}
		else
		{
			mNewBestKillImage.transform.position += new Vector3(100,0,0);
		}
		// The counter cycles 1, 2, 3, 4, 5, then 0. Reaching 6 resets it to 0 at once.
		GameDirector.Instance.mNormalModeCount++;
		if(GameDirector.Instance.mNormalModeCount > 5)
		{
			GameDirector.Instance.mNormalModeCount = 0;
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
	
	public override void OnSelectedEvent(GUIItem item)
	{
		if(meState != eGUI_ITEMS_MANAGER_STATE.Settled)
		{
			return;
		}
		base.OnSelectedEvent (item);		
		PlayAudioSounds.Instance.playSound("Button");
		DisableAllButtons();
		// The back key acts as Menu only while PromotionPoUps is false. Otherwise no branch
		// matches, but the buttons have already been disabled above.
		if(item.name == "MenuButton" || (item.name == "backKeySelected" && !GameDirector.Instance.PromotionPoUps))
		{
			// Recorded so ManagerExited knows which scene to load once the close finishes.
			currentButtonSelected = 0;
			_screenManager.closeCurrentItemsManager();
			HudLayerScreenManager.Instance.closeCurrentItemsManager();
			ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_FullScreen_Ads,"3",null);
			
			if(item.name == "backKeySelected")
			{
				DestroyObject(item.gameObject);
			}
		}else if(item.name == "RestartButton")
		{
			currentButtonSelected = 1;
			_screenManager.closeCurrentItemsManager();
			HudLayerScreenManager.Instance.closeCurrentItemsManager();
			GameDirector.Instance.OnShowFullAds(false);
			ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_FullScreen_Ads,"3",null);
		}else if(item.name == "CashPlayButton")
		{
			GameDirector.Instance.OnShowFullAds(false);
			CashPlayScreenManager.Instance.loadCashPlayPopUp();
		}
	}
	
	protected override void ManagerEntered ()
	{
		base.ManagerEntered ();
		ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_FullScreen_Ads,string.Empty,null);
		GameDirector.Instance.OnShowFullAds(true);
	}
	
	protected override void ManagerExited ()
	{
		base.ManagerExited ();
		// 0 loads MainMenu and 1 loads GamePlay. With -1 (no choice) only the banner ads are
		// reset.
		switch (currentButtonSelected) {
		case 0:			
			GameDirector.Instance.replaceScene("MainMenu");
			break;
		case 1:			
			GameDirector.Instance.replaceScene("GamePlay");
			break;
		default:
			break;
		}
		GameDirector.Instance.OnShowBannerAds(true,false);
		// Reset so a later exit without a new choice loads no scene.
		currentButtonSelected = -1;
	}
	
	void loadGamePlay()
	{
		GameDirector.Instance.replaceScene("GamePlay");
	}
	
	void loadMainMenu()
	{
		GameDirector.Instance.replaceScene("MainMenu");
	}
	
	public override void OnExitAnimationCompleted ()
	{
		ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_FullScreen_Ads,"3",null);
	}
}

/*
 * Controls the play scene: it registers itself as the singleton, requests a bottom banner on wake,
 * and wires pause, resume and game over to the camera panning, the dimming layer, the HUD, the
 * on-screen trackers and the duck manager. Pause and resume run mirrored steps, including stopping
 * duck spawning through the duck manager. The back key pauses the game, or passes back to the
 * popup manager, except in cash mode. Game over also counts runs in PlayerPrefs to decide when to
 * ask for a rating.
 */
using UnityEngine;

public class GamePlayScene : SceneBase {

	#region Private Member Variables
	#endregion
	
	#region Public Member Variables
	public DucksManager 		mDucksManager;
	public WeaponsManager 		mWeaponsManager;
	public AlphaLayerHandler	mPopUpAlphaLayer;
	public AccelerometerPanning	mAccelerometerHandler;
	
	#endregion
	
	#region Singleton Properties
	private static GamePlayScene mInstance = null;
	public static GamePlayScene Instance
	{
		get { return mInstance; } 
	}
	#endregion
	
	#region Awake Methods
	void Awake ()
	{
		Debug.Log("GamePlay");
		
		ExternalInterfaceHandler.Instance.ExternalBackGroundAds = eEXTERNAL_BackGround_FullAds.Deactivate;
		ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_Banner_Bottom_Ads , string.Empty , null);
	}
	
	#endregion
	#region Initialization Methods
	void Start () {
		mInstance = this;
		
		GameDirector.Instance._emGameScene = GameDirector.eGameScene.PlayScene;
	}
	#endregion
	
	#region Update Methods
	void Update ()
	{
		//Android Key Events
		if(GameDirector.Instance._emGameMode == GameDirector.eGameMode.NormalMode)
		{
			androidKeysDown();
		}

		// The q key leaves for the main menu in any mode, closing the current HUD items manager
		// first.
		if(Input.GetKeyDown("q"))
		{
			HudLayerScreenManager.Instance.closeCurrentItemsManager();
			GameDirector.Instance.replaceScene("MainMenu");
		}
	}
	#endregion
	
	#region Scene Management Methods
	public override void sceneLoadComplete ()
	{
		base.sceneLoadComplete ();
		
		mAccelerometerHandler.startPanning();
	}
	
	public override void pauseTheScene ()
	{
		base.pauseTheScene ();
		
		mAccelerometerHandler.enabled = false;
		mPopUpAlphaLayer.fadeInAlphaLayer(0.5f , 0.5f);
		// The HUD and tracker singletons may be absent, so each is checked before use. The duck
		// manager and panning handler are inspector fields used without a check.
		if(HudLayerItemsManager.Instance != null)
		{
			HudLayerItemsManager.Instance.disableHudItemsManager();
		}
		if(OnScreenObjectTracker.Instance != null)
		{
			OnScreenObjectTracker.Instance.hideAllTrackers();
		}
		
		mDucksManager.pauseAllDuckMovements();
	}
	
	public override void resumeTheScene ()
	{
		base.resumeTheScene ();
		
		mAccelerometerHandler.enabled = true;
		mPopUpAlphaLayer.fadeOutAlphaLayer(0.5f);
		if(HudLayerItemsManager.Instance != null)
		{
			HudLayerItemsManager.Instance.enableHudItemsManager();
		}
		if(OnScreenObjectTracker.Instance != null)
		{
			OnScreenObjectTracker.Instance.showAllTrackers();
		}
		
		mDucksManager.resumeAllDuckMovements();
	}
	
	public override void destroyScene ()
	{
		base.destroyScene();
		
		mAccelerometerHandler.pausePanning();
	}
	#endregion
	
	#region Android Events
	protected override void backKeySelected ()
	{
		if(GameDirector.Instance._emGameMode == GameDirector.eGameMode.CashMode)
		{
			return;
		}
		if(isScenePaused)
		{
			if(PopUpScreenManager.Instance != null)
			{
				PopUpScreenManager.Instance.backSelected();
			}
		}
		else if(HudLayerItemsManager.Instance != null)
		{
			HudLayerItemsManager.Instance.pauseSelected();
		}
	}
	#endregion
	
	#region GameOver Methods
	public void gameOver ()
	{
		GameDirector.Instance.pauseTheGame();
		mPopUpAlphaLayer.fadeInAlphaLayer(0.5f , 0.5f);
		
		PopUpScreenManager.Instance.loadGameOverPopUp();
		
		// The rating request goes out only while no rating is recorded and after at least ten game
		// overs. The count rises on every game over, whether or not a request was sent.
		if(PlayerPrefs.GetInt("IsRateItDone") == 0)
		{
			if(PlayerPrefs.GetInt("RateItCount") >= 10)
			{
				ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.RateApplication , string.Empty , externalCallDone);
			}
		}
		PlayerPrefs.SetInt("RateItCount" , PlayerPrefs.GetInt("RateItCount") + 1);
	}
	/// <summary>
	/// A reply of "true" marks the rating done, so the check above never asks again. Any other
	/// reply sets the count back to zero, so the wait of ten game overs starts over.
	/// </summary>
	private void externalCallDone (eEXTERNAL_REQ_TYPE reqType , string requestedId , string receivedStatus)
	{
		Debug.Log("RateIt().....Data Received..." + receivedStatus);		
		
		switch(reqType)
		{
		case eEXTERNAL_REQ_TYPE.RateApplication:
			if(receivedStatus == "true")
			{
				PlayerPrefs.SetInt("IsRateItDone" , 1);
			}
			else
			{
				PlayerPrefs.SetInt("RateItCount" , 0);
			}
			break;
		default:
			Debug.Log("RateIt()....Invalid received Data");
			break;
		}
		
	}
	#endregion
}

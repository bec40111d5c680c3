/*
 * In-game HUD. It shows escaped ducks, kills and bullets, and sends fire, reload and pause to
 * WeaponsManager and PopUpScreenManager. These come from its buttons and from the Space and R
 * keys. The static Instance is set in Start and gives other code access to the counters, reload
 * prompts and kill count. Keyboard input works only while isButtonsActive is true, and
 * enableHudItemsManager and disableHudItemsManager switch that flag together with the buttons.
 */
using UnityEngine;

public class HudLayerItemsManager : GUIItemsManager 
{
	public GUIText mDucksEscapedText;
	public GUIText mDucksKilledText;
	public GUIText mBulletsRemainingText;
	public GameObject mReloadButton;
	public GameObject mFireWeaponButton;
	public GUITexture mReloadTextImage;
	public GUITexture mReloadingTextImage;
	public GameObject mPauseBtn;
	private int mNoOfDucksEscaped;
	private int mNoOfDucksKilled;
	private int mNoOfBulletsRemaining;
	
	private bool isButtonsActive;
	
	/// <summary>
	/// Holds the last HUD whose Start ran, and stays null until then.
	/// </summary>
	private static HudLayerItemsManager mInstance = null;
	
	public static HudLayerItemsManager Instance
	{
		get
		{
			return mInstance;
		}
	}
	
	public int NoOfDucksEscaped 
	{
		get
		{
			return mNoOfDucksEscaped;
		}
		set
		{
			// Each setter stores the value and refreshes its label at once, so labels match counts
			// changed through the properties.
			mNoOfDucksEscaped = value;
			mDucksEscapedText.text = mNoOfDucksEscaped + string.Empty;
		}
	}
	
	public int NoOfDucksKilled 
	{
		get
		{
			return mNoOfDucksKilled;
		}
		set
		{
			mNoOfDucksKilled = value;
			mDucksKilledText.text = mNoOfDucksKilled + string.Empty;
		}
	}
	
	public int NoOfBulletsRemaining 
	{
		get
		{
			return mNoOfBulletsRemaining;
		}
		set
		{
			mNoOfBulletsRemaining = value;
			mBulletsRemainingText.text = mNoOfBulletsRemaining + string.Empty;
		}
	}
	
	// Use this for initialization
	void Start () 
	{
		mInstance = this;
		Init ();
		GameDirector.Instance.OnShowBannerAds(true,false);
		animateReloadText ();
		hideReloadButton ();
		hideReloading ();
		
		PauseBtnState ();
	}
	
	// Update is called once per frame
	void Update () 
	{
		checkKeyBoardControls ();
	}
	
	void checkKeyBoardControls ()
	{
		// isButtonsActive starts false, so Space and R do nothing until enableHudItemsManager is
		// called.
		if(!isButtonsActive)
			return;
		if(Input.GetKeyDown(KeyCode.Space))
		{	
			PlayAudioSounds.Instance.playSound("Button");
			WeaponsManager.Instance.fireCurrentWeapon();
		}
		
		if(Input.GetKeyDown(KeyCode.R))
		{
			PlayAudioSounds.Instance.playSound("Button");
			WeaponsManager.Instance.reloadCurrentWeapon();
			hideReloadButton();
		}
	}
	
	public override void OnSelectedEvent(GUIItem item)
	{
		base.OnSelectedEvent (item);
		if(item.name == "PauseButton")
		{
			pauseSelected ();
		}
		else if(item.name == "FireWeaponButton")
		{	
			PlayAudioSounds.Instance.playSound("Button");
			WeaponsManager.Instance.fireCurrentWeapon();
		}	 
		else if(item.name == "ReloadButton")
		{
			PlayAudioSounds.Instance.playSound("Button");
			WeaponsManager.Instance.reloadCurrentWeapon();
			hideReloadButton();
		}
	}
	
	void PauseBtnState()
	{
		// Cash mode hides the pause button, and every other mode shows it.
		if(GameDirector.Instance._emGameMode == GameDirector.eGameMode.CashMode)
		{
			mPauseBtn.SetActive(false);
		}
		else
		{
			mPauseBtn.SetActive(true);
		}
	}
	
	public void pauseSelected()
	{
		DisableAllButtons();
		PlayAudioSounds.Instance.playSound("Button");
		PopUpScreenManager.Instance.loadPausePopUp();
	}
	
	public void showReloadButton()
	{
		Debug.Log ("showReloadButton");
		mReloadButton.GetComponent<GUIItemButton>().setDisabled(false);
		// While reload is offered, the fire button is disabled. hideReloading re-enables it.
		mFireWeaponButton.GetComponent<GUIItemButton>().setDisabled(true);
		mReloadTextImage.enabled = true;
	}
	
	public void hideReloadButton()
	{
		mReloadButton.GetComponent<GUIItemButton>().setDisabled(true);
		mReloadTextImage.enabled = false;
	}
	
	public void showReloading()
	{
		Debug.Log ("showReloading");
		mReloadingTextImage.enabled = true;
	}
	
	public void hideReloading()
	{
		mReloadingTextImage.enabled = false;
		mFireWeaponButton.GetComponent<GUIItemButton>().setDisabled(false);
	}
	
	void animateReloadText()
	{
		Vector2 lTempVec2 = mReloadTextImage.transform.localScale;
		// Pulses the prompt between 1.5 times and 1 times its starting scale, taking 0.3 for each
		// step. The up-down sequence is wrapped in CRepeat with count -1.
		CScaleTo lTempScaleUp = CScaleTo.create(mReloadTextImage.gameObject,mReloadTextImage.gameObject,lTempVec2 * 1.5f,0.3f);
		CScaleTo lTempScaleDown = CScaleTo.create(mReloadTextImage.gameObject,mReloadTextImage.gameObject,lTempVec2 * 1.0f,0.3f);
		CSequence lTempSequence = CSequence.create(mReloadTextImage.gameObject, lTempScaleUp, lTempScaleDown);
		CRepeat lTempRepeat = CRepeat.create( mReloadTextImage.gameObject, lTempSequence, -1 );
		lTempRepeat.runAction();
	}
	
	public void disableHudItemsManager()
	{
		isButtonsActive = false;
		DisableAllButtons();
	}
	
	public void enableHudItemsManager()
	{
		isButtonsActive = true;
		EnableAllButtons();
	}
	
	public void sendScore()
	{
		// A round with zero kills sends no score.
		if(NoOfDucksKilled == 0)
		{
			return;
		}
		Debug.Log("Score sent = " + NoOfDucksKilled);
		// The payload is the weapon number (stored index plus one) and the kill count joined by an
		// underscore. For example, WeaponToLoad 2 with 15 kills sends "3_15".
		ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Send_Score, (PlayerPrefs.GetInt("WeaponToLoad") + 1) +"_" +NoOfDucksKilled, null);
		
	}
	
}

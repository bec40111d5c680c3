/*
 * Main menu with gun selection, a sound toggle, a leaderboard and a purchase popup for locked
 * guns. Unlock state is kept in PlayerPrefs keys "Gun_<n>Enabled". Picking an enabled gun stores
 * its zero-based index as WeaponToLoad and closes the manager, and its exit loads GamePlay.
 * Picking a locked gun remembers it and slides the purchase popup in. Buy sends an in-app request
 * whose callback unlocks the gun. Cancel or the back key slides the popup out, or requests
 * application quit when the popup is not open.
 */
using UnityEngine;

public class MainMenuItemsManager : GUIItemsManager 
{
	public	GameObject mPurchasePopUp;			
	public GameObject mSoundOnButton;
	public GameObject mSoundOffButton;
	public GUIText [] mArrGunBestKills;
	public GUITexture mAlphaLayer;
	public GUIItemButton mBuyBtton;
	public GUIItemButton mCancelButton;
	public GameObject [] mArrLockImages;
	
	private int mCurrentSelectedGun = -1;
	private float purchasePopUpAnimationSpeed = 0.3f;  
	
	private static MainMenuItemsManager mInstance = null;
	public static MainMenuItemsManager Instance
	{
		get
		{
			return mInstance;
		}
	}
	
	/// <summary>
	/// Reading checks only the sound flag, while writing sets both the sound and music flags to 1
	/// or 0.
	/// </summary>
	public static bool SoundEnable {
		get
		{
			return PlayerPrefs.GetInt("IsSoundEnable") == 1;
		}
		set
		{
			PlayerPrefs.SetInt("IsSoundEnable",(value == true) ? 1 : 0);
			PlayerPrefs.SetInt("IsMusicEnable",(value == true) ? 1 : 0);
		}
	}
	
	/// <summary>
	/// Awake runs before Start, so the external interface is initialised and the top banner
	/// requested before the menu sets itself up.
	/// </summary>
	void Awake ()
	{
		ExternalInterfaceHandler.Instance.SendRequest (eEXTERNAL_REQ_TYPE.Initialize,string.Empty,null);
		ExternalInterfaceHandler.Instance.SendRequest (eEXTERNAL_REQ_TYPE.Show_Banner_Top_Ads,string.Empty,null);
		ExternalInterfaceHandler.Instance.ExternalBackGroundAds = eEXTERNAL_BackGround_FullAds.Activate;
	}
	// Use this for initialization
	void Start () 
	{			
		mInstance = this;
		Init();
		UnlockTheGuns ();
		GameDirector.Instance._emGameScene = GameDirector.eGameScene.MenuScene;		
		mSoundOnButton.GetComponent<GUIItemButton>().setDisabled(!SoundEnable);
		mSoundOffButton.GetComponent<GUIItemButton>().setDisabled(SoundEnable);
		reloadBestKill ();
		
	}
	
	void UnlockTheGuns()
	{
		// Marks keys 0 through 4 as enabled on every menu start, so isGunEnabled returns true for
		// guns 1 to 4.
		for(int i = 0; i <= 4; i++)
		{
			SetGunPurchased (i);
		}
	}
	
	void lockTheGunsNotPurchased()
	{
		// Covers guns 2 to 4 (i = 1 to 3). An enabled gun's lock image i-1 moves back 10 on z, and
		// a locked gun shows "NA" as its best kill.
		for(int i = 1; i < 4; i++)
		{
			if(isGunEnabled(i+1))
			{
				mArrLockImages[i-1].transform.position -= new Vector3(0,0,10);
			}
			else
			{
				mArrGunBestKills [i].text = "NA";
			}
		}
	}
	
	protected override void ManagerEntered ()
	{
		base.ManagerEntered ();
		// One sound button is shown and the other hidden, matching the stored setting.
		mSoundOffButton.SetActive(!SoundEnable);
		mSoundOnButton.SetActive(SoundEnable);
		mSoundOnButton.GetComponent<GUIItemButton>().setDisabled(false);
		mSoundOffButton.GetComponent<GUIItemButton>().setDisabled(false);
		GameDirector.Instance.OnShowBannerAds(true,false);
	}
	
	public void reloadBestKill()
	{
		mArrGunBestKills [0].text = WinchesterRifle.WeaponBestKill.ToString ();
		mArrGunBestKills [1].text = MauserRifle.WeaponBestKill.ToString ();
		mArrGunBestKills [2].text = SavageRifle.WeaponBestKill.ToString ();
		mArrGunBestKills [3].text = ModernRifle.WeaponBestKill.ToString ();
	}
	
	public override void OnSelectedEvent(GUIItem item) 
	{
		if(meState == eGUI_ITEMS_MANAGER_STATE.Exiting)
		{
			return;
		}
		base.OnSelectedEvent (item);
		// Buttons are named Gun1Button to Gun4Button. Gun 1 is always selectable, the others need
		// their PlayerPrefs flag, and the loop stops at the first match.
		for (int i = 1; i < 5; i++) {
			if(item.name == "Gun" + i + "Button")
			{
				PlayAudioSounds.Instance.playSound("Button");
				DisableAllButtons();
				if(i == 1 || isGunEnabled(i))
				{
					GameDirector.Instance._emGameMode = GameDirector.eGameMode.NormalMode;
					GameDirector.Instance.OnShowFullAds(false);
					// Stored zero-based, so Gun3Button stores 2.
					PlayerPrefs.SetInt("WeaponToLoad",(i - 1));
					
					mSoundOffButton.SetActive(true);
					mSoundOnButton.SetActive(true);
					
					mSoundOnButton.GetComponent<GUIItemButton>().setDisabled(!SoundEnable);
					mSoundOffButton.GetComponent<GUIItemButton>().setDisabled(SoundEnable);
					// Closing leads to ManagerExited, which loads the GamePlay scene.
					_screenManager.closeCurrentItemsManager();
					
				}else{
					// Remembered so the Buy branch can send this gun's index.
					mCurrentSelectedGun = i;
					showPurchaseGunPopUp();
				}
				break;
			}
		}
		
		if(item.name == "SoundButtonOn" || item.name == "SoundButtonOff")
		{
			PlayAudioSounds.Instance.playSound("Button");
			toggleSounds();
		}
		if(item.name == "CashPlay")
		{
			GameDirector.Instance.OnShowFullAds(false);
			GameDirector.Instance.OnShowBannerAds(false,false);
		}
		else if(item.name == "LeaderboardButton")
		{
			PlayAudioSounds.Instance.playSound("Button");
			ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_Score,string.Empty,null);
		}
		else if(item.name == "BuyButton")
		{
			DisableAllButtons();
			PlayAudioSounds.Instance.playSound("Button");
			// The request id is the zero-based gun index as a string, so gun 3 sends "2".
			// externalCallDone adds one back.
			ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.InAppNonConsumable,string.Empty + (mCurrentSelectedGun-1),externalCallDone);
		}
		else if(item.name == "CancelButton" || item.name == "backKeySelected")
		{
			backKeySelected();
			if(item.name == "backKeySelected")
			{
				DestroyObject(item.gameObject);
			}
		}
		
	}
	
	public void backKeySelected()
	{
		PlayAudioSounds.Instance.playSound("Button");
		// An enabled Cancel button means the popup is open. enablePurchaseButtons runs only after
		// the slide-in ends, and hidePurchaseGunPopUp disables both purchase buttons first.
		if(mCancelButton.isEnabled())
		{
			hidePurchaseGunPopUp();
			DisableAllButtons();
		}
		else
		{
			ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.ApplicationQuit,string.Empty,null);
		}
	}
	
	void toggleSounds ()
	{
		SoundEnable = !SoundEnable;
		PlayAudioSounds.Instance.toggleBgMusic ();
		mSoundOffButton.SetActive(!SoundEnable);
		mSoundOnButton.SetActive(SoundEnable);
		mSoundOnButton.GetComponent<GUIItemButton>().setDisabled(!SoundEnable);
		mSoundOffButton.GetComponent<GUIItemButton>().setDisabled(SoundEnable);
		
	}
	
	bool isGunEnabled(int gunIndex)
	{
		return PlayerPrefs.GetInt("Gun_" + gunIndex + "Enabled" ) ==  1  ? true : false;
	}
				
	void enableGunAfterPurchase (int gunIndex)
	{
		PlayerPrefs.SetInt("Gun_" + gunIndex + "Enabled" ,1);
		// Lock images start at gun 2 and best-kill labels at gun 1. For gun 3, lock image 1 moves
		// and label 2 is set to "0".
		mArrLockImages[gunIndex - 2].transform.localPosition -= new Vector3(0,0,10);
		mArrGunBestKills [gunIndex - 1].text = "0";
	}	
	
	void SetGunPurchased( int pIndex)
	{
		PlayerPrefs.SetInt("Gun_" + pIndex + "Enabled" ,1);
		// Indexes above 2 clamp to 2, so calls for 2, 3 and 4 each move lock image 2 by another 10
		// on z.
		int _lIndex =  Mathf.Clamp(pIndex,0,2);
		mArrLockImages[_lIndex].transform.localPosition -= new Vector3(0,0,10);
	}	
	
	protected override void ManagerExited ()
	{
		base.ManagerExited ();
		GameDirector.Instance.replaceScene("GamePlay");
	}
	
	void showPurchaseGunPopUp()
	{
		// Dims the overlay to alpha 0.2745098 while the popup slides to y 0.5. The purchase
		// buttons are enabled only when the slide ends.
		fadeAlphaLayerTo(0.2745098f,EaseType.EaseOut);
		movePurchaseGunPopUpTo(0.5f,enablePurchaseButtons,EaseType.EaseOut);
	}
	
	void hidePurchaseGunPopUp()
	{
		disablePurchaseButtons();
		fadeAlphaLayerTo(0.0f,EaseType.EaseIn);	
		// Slides the popup to y 1.5 and re-enables all menu buttons when done.
		movePurchaseGunPopUpTo(1.5f,EnableAllButtons,EaseType.EaseIn);	
	}
	
	void enablePurchaseButtons()
	{
		mBuyBtton.setDisabled(false);
		mCancelButton.setDisabled(false);
	}
	
	void disablePurchaseButtons()
	{
		mBuyBtton.setDisabled(true);
		mCancelButton.setDisabled(true);
	}
	
	void movePurchaseGunPopUpTo(float yPos,CCallFunc.CallBack moveCompletedCallBack,EaseType easeType)
	{
		// Reuses the action components on the popup object: a move to (0.5, yPos) over
		// purchasePopUpAnimationSpeed, wrapped in the given easing, then the callback in sequence.
		CMoveTo lMoveToComp = mPurchasePopUp.GetComponent<CMoveTo>();
		CEaseExponential lEaseComp = mPurchasePopUp.GetComponent<CEaseExponential>();
		CCallFunc lCallFuncComp = mPurchasePopUp.GetComponent<CCallFunc>();
		CSequence lSequence = mPurchasePopUp.GetComponent<CSequence>();
		lMoveToComp.actionWith( mPurchasePopUp,new Vector2(0.5f,yPos),purchasePopUpAnimationSpeed );
		lEaseComp.actionWithAction(lMoveToComp,easeType);
		lCallFuncComp.actionWithCallBack(moveCompletedCallBack);
		lSequence.actionWithActions(lEaseComp,lCallFuncComp);
		lSequence.runAction();
	}
	
	void fadeAlphaLayerTo(float alpha,EaseType easeType)
	{
		CChangeColorGUITexture lChangeColorComp = mAlphaLayer.GetComponent<CChangeColorGUITexture>();
		// Tints the overlay white at the given alpha over the same duration as the popup move.
		lChangeColorComp.actionWith(mAlphaLayer,new Color(1,1,1,alpha),purchasePopUpAnimationSpeed);
		lChangeColorComp.runAction();
	}
	
	void unlockCurrentSelectedGun()
	{
		enableGunAfterPurchase(mCurrentSelectedGun);
		hidePurchaseGunPopUp();			
	}
	
	void unlockCurrentSelectedGun(int pGunID)
	{
		enableGunAfterPurchase(pGunID);
		hidePurchaseGunPopUp();			
	}
	
	void externalCallDone(eEXTERNAL_REQ_TYPE reqType,string requestedId,string receivedStatus)
	{
		Debug.Log("InAppPurchase().....Data Received..."+receivedStatus);
		switch(reqType)
		{
		case eEXTERNAL_REQ_TYPE.InAppNonConsumable:
			// Only the exact status "true" unlocks. Any other status leaves the gun locked.
			if(receivedStatus == "true")
			{
				int id = int.Parse (requestedId);
				// requestedId is the zero-based index sent by Buy, so "2" unlocks gun 3.
				unlockCurrentSelectedGun(id+1);
			}
			break;
		default:
			Debug.Log("InAppPurchase()....Invalid received Data");
			
			break;
		}
	}
}

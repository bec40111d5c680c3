/*
 * Holds the ammo and reload logic shared by the rifles. A subclass sets magazine size, reload
 * time, panning speed and reload sound in its Start, then calls init. init pushes the panning
 * speed to the weapon camera and starts a reload, and the magazine holds zero rounds until that
 * reload completes. Each shot spends one round and, on reaching zero, asks WeaponsManager to show
 * the reload button.
 */
using UnityEngine;

public class WeaponBaseClass : MonoBehaviour {
	#region Private Member Variables
	protected int 								mBulletsRemainingInCatridge;
	protected float 							mPanningSpeedForTheCamera;
	protected float 							mReloadTimeForTheGun;
	protected bool								mIsReloading;
	protected int 								mNoOfBulletsInCatridge = 1;
	protected string 							mReloadSoundName = string.Empty;
	protected bool								mIsWeaponActive = true;
	#endregion
	
	#region Properties
	public int BulletsRemainingInCatridge
	{
		get{ return mBulletsRemainingInCatridge; }
	}
	#endregion
	#region Initialization Methods
	// Use this for initialization
	void Start () {
	
	}
	#endregion
	#region Update Methods
	// Update is called once per frame
	void Update () {
	
	}
	#endregion
	#region Initialization Methods
	protected void init ()
	{
		WeaponsManager.Instance.mWeaponCamera.GetComponent<AccelerometerPanning>().mMovementSpeed = mPanningSpeedForTheCamera;
		
		reloadTheWeapon();
	}
		#endregion
	#region Method to reload the Weapon
	public void reloadTheWeapon ()
	{
		mIsReloading = true;
		PlayAudioSounds.Instance.playSound(mReloadSoundName);
		// reloadCompleted runs after the reload time, with 0.1 seconds as the lower bound. For
		// example, the Savage rifle's 0.6 gives a 0.6 second wait.
		CCallFunc.createCallAfterDelay(new CCallFunc.CallBack(reloadCompleted) , Mathf.Clamp(mReloadTimeForTheGun , 0.1f , mReloadTimeForTheGun)).runAction();
	}
	#region Event Callback Methods
	void reloadCompleted ()
	{
		// A destroyed Unity object compares equal to null, so a reload that finishes after its
		// weapon is gone does nothing.
		if(this == null)
		{
			return;
		}
		mBulletsRemainingInCatridge = mNoOfBulletsInCatridge;
		mIsReloading = false;
		HudLayerItemsManager.Instance.hideReloading();
	}
	#endregion
	#endregion
	#region Animation Methods
	protected void enableTheWeapon ()
	{
		mIsWeaponActive = true;
	}
	
	protected void disableTheWeapon ()
	{
		mIsWeaponActive = false;
	}
	#endregion
	#region Weapon Firing Methods
	public virtual void fireTheWeapon ()
	{
		
		animateTheWeapon();
		// The subclass guards have already ruled out an empty magazine, so the count reaches zero
		// here exactly on the last round.
		mBulletsRemainingInCatridge --;
		if(mBulletsRemainingInCatridge == 0)
		{
			
			WeaponsManager.Instance.weaponNeedsReload();
		}
	}
	#endregion
	#region Weapon Animation Methods
	protected virtual void animateTheWeapon ()
	{
	}
	#endregion
}

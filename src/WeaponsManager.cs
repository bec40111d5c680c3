/*
 * Owns the single active weapon. It builds the weapon from a prefab chosen by a saved index,
 * routes fire and reload requests to it, passes hits on to ducks, and copies its remaining rounds
 * to the HUD each frame. Best-kill scores are read and written through the static property of the
 * rifle class that matches the current weapon type.
 */
using UnityEngine;
using System.Collections;

public class WeaponsManager : MonoBehaviour
{
	#region Public Member Variables

	public Camera 			mWeaponCamera;
	
	protected WeaponTypes 	mCurrentWeaponType;
	public GameObject[]		mArrWeaponsPrefabs;
	#endregion
	#region Private Member Variables
	
	private static WeaponsManager mInstance = null;

    public static WeaponsManager Instance {
        get { return mInstance; }
    }

	GameObject	 		mCurrentWeapon;
	#endregion
	#region Initialization Methods
	void Start ()
	{
		mInstance = this;
		StartCoroutine(Init());
	}
	
	IEnumerator Init ()
	{
		// The weapon is created only at the end of the first frame. An unsaved index reads as 0,
		// which is WinchesterRifle.
		yield return new WaitForEndOfFrame();
		int weaponToLoad = PlayerPrefs.GetInt("WeaponToLoad");
		mCurrentWeaponType = (WeaponTypes) weaponToLoad;
		createWeapon(mCurrentWeaponType);
	}
	#endregion
	
	#region Update Methods
	void Update ()
	{
		if(HudLayerItemsManager.Instance != null && mCurrentWeapon != null)
		{
			HudLayerItemsManager.Instance.NoOfBulletsRemaining = mCurrentWeapon.GetComponent<WeaponBaseClass>().BulletsRemainingInCatridge;
		}
	}
	#endregion
	#region Weapon Creation Methods
	
	public enum WeaponTypes
	{
		WinchesterRifle , MauserRifle , SavageRifle , ModernRifle
	}
	
	public void createWeapon (WeaponTypes weaponOfType)
	{
		removeWeapon();
		
		// The enum value is used as the array index, so the prefab order must match the enum
		// order.
		mCurrentWeapon = Instantiate(mArrWeaponsPrefabs[(int)weaponOfType]) as GameObject;
		mCurrentWeapon.name = weaponOfType.ToString();
		mCurrentWeapon.transform.parent = transform;
	}
	#endregion
	#region Method to Remove Weapon
	public void removeWeapon ()
	{
		if(mCurrentWeapon != null)
		{
			DestroyObject(mCurrentWeapon);
			mCurrentWeapon = null;
		}
	}
	#endregion
	#region Methods to Fire Current Weapon
	public void fireCurrentWeapon ()
	{
		mCurrentWeapon.GetComponent<WeaponBaseClass>().fireTheWeapon();
	}
	
    public void weaponFired(GameObject firedAtObject)
    {
		// Only an object with a DuckBaseClass on the collider's own object counts as a hit;
		// anything else the ray struck is ignored.
		if(firedAtObject.GetComponent<DuckBaseClass>() != null)
		{
			firedAtObject.GetComponent<DuckBaseClass>().bulletHitTheDuck();	
		}
    }
	#endregion
	#region Accessing all Best Kill
	
	public int getCurrentWeaponBestKill ()
	{
		int bestKill = 0;
		
		switch(mCurrentWeaponType)
		{
		case WeaponTypes.WinchesterRifle:
			bestKill = WinchesterRifle.WeaponBestKill;
			break;
		case WeaponTypes.SavageRifle:
			bestKill = SavageRifle.WeaponBestKill;
			break;
		case WeaponTypes.MauserRifle:
			bestKill = MauserRifle.WeaponBestKill;
			break;
		case WeaponTypes.ModernRifle:
			bestKill = ModernRifle.WeaponBestKill;
			break;
		}
		
		return bestKill;
	}
	
	public void setCurrentWeaponBestKill ()
	{
		// Writes this run's kill count whether or not it exceeds the stored value.
		int currentBestKill = HudLayerItemsManager.Instance.NoOfDucksKilled;
		
		switch(mCurrentWeaponType)
		{
		case WeaponTypes.WinchesterRifle:
			WinchesterRifle.WeaponBestKill = currentBestKill;
			break;
		case WeaponTypes.SavageRifle:
			SavageRifle.WeaponBestKill = currentBestKill;
			break;
		case WeaponTypes.MauserRifle:
			MauserRifle.WeaponBestKill = currentBestKill;
			break;
		case WeaponTypes.ModernRifle:
			ModernRifle.WeaponBestKill = currentBestKill;
			break;
		}
	}
	#endregion
	#region Methods to Reload Current Weapon
	public void weaponNeedsReload ()
	{
		HudLayerItemsManager.Instance.showReloadButton();
	}

	public void reloadCurrentWeapon ()
	{
		// The HUD shows reloading here, and the weapon's reloadCompleted hides it again.
		HudLayerItemsManager.Instance.showReloading();
		mCurrentWeapon.GetComponent<WeaponBaseClass>().reloadTheWeapon();
	}
	#endregion
}

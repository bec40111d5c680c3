/*
 * Sets up the modern rifle: ten rounds per load, a 1.6 second reload and camera panning speed 50,
 * set in Start before init begins the first reload. Firing spends a round through the base class,
 * plays its sound, and casts a 100 unit ray from the weapon camera along world forward, passing
 * any hit object to WeaponsManager.weaponFired.
 */
using UnityEngine;

public class ModernRifle : WeaponBaseClass {
	float mScaleUpRatio = 1.5f;
	float mAnimateDuration = 0.1f;
	
	/// <summary>
	/// PlayerPrefs holds this weapon's best kill count, which reads 0 until first saved.
	/// </summary>
	public static int WeaponBestKill
	{
		get
		{
			return PlayerPrefs.GetInt("ModernRifle_BestKill");
		}
		set
		{
			PlayerPrefs.SetInt("ModernRifle_BestKill" , value);
		}
	}
	
	#region Initialization Methods
	void Start () {
		mNoOfBulletsInCatridge = 10;
		mReloadTimeForTheGun = 1.6f;
		mPanningSpeedForTheCamera = 50.0f;
		mReloadSoundName = "Gun4Reload";
		init();
	}
	#endregion
	#region Update Methods
	void Update () {
	
	}
	#endregion
	#region Weapon Firing & Reloading Methods
	public override void fireTheWeapon ()
	{
		// Shots are refused with an empty magazine, which is also the state until the first reload
		// finishes, and while the kick animation has the weapon disabled.
		if(mBulletsRemainingInCatridge == 0)
		{
			return;
		}
		if(!mIsWeaponActive)
		{
			return;
		}
		base.fireTheWeapon();
		
		PlayAudioSounds.Instance.playSound("Gun4Fire");
		
		RaycastHit hitInfo = new RaycastHit();
		Ray ray = new Ray(WeaponsManager.Instance.mWeaponCamera.transform.position , Vector3.forward);
		if(Physics.Raycast(ray , out hitInfo , 100f))
		{
			Debug.Log("Bullet Hit : " + hitInfo.collider.name);
			WeaponsManager.Instance.weaponFired(hitInfo.collider.gameObject);
		}
	}
	#endregion
	
	#region Weapon Animation Methods
	protected override void animateTheWeapon ()
	{
		base.animateTheWeapon ();
		disableTheWeapon();
		CommonData.removeAllActionsFrom(gameObject);
		
		// The scale-up goes to 1.5 times the x scale read here; with x = 2 it goes to 3 and back
		// to 2 over 0.1 seconds.
		float scaleFactor = transform.localScale.x;
		
		CScaleTo scaleUp = CScaleTo.create(gameObject , gameObject , Vector2.one * mScaleUpRatio * scaleFactor , mAnimateDuration/2);
		CScaleTo scaleBackToNormal = CScaleTo.create(gameObject , gameObject , Vector2.one  * scaleFactor , mAnimateDuration/2);
		CCallFunc enableTheWeaponController = CCallFunc.create(gameObject , new CCallFunc.CallBack(enableTheWeapon));
		
		CSequence.create(gameObject , new CAction[] { scaleUp , scaleBackToNormal , enableTheWeaponController }).runAction();
	}
	#endregion
}

/*
 * Flies one duck along a path of points, handles it being shot, and reports escapes to the HUD and
 * the game flow. All timed behaviour runs as actions attached to the child object held in
 * mMovementActionObject. Each new plan destroys the old child and builds a fresh one, which is how
 * a running plan is dropped. The pause and resume methods switch that child off and on.
 * mIsDuckInMovement is set when a flight starts and cleared on the first hit, so later hits on the
 * same flight are ignored.
 */
using UnityEngine;

public class DuckBaseClass : MonoBehaviour {
	
	public Collider 	mDuckCollider;
	public float		mDuckMovementSpeed;
	protected bool		mIsDuckInMovement;
	
	#region Initialization Methods
	void Start () {
	
	}
	#endregion
	
	#region Update Methods
	protected void UpdateDuckMovement ()
	{		
	}
	#endregion
	
	#region Duck Movement Methods
	protected Vector2[] mDuckMoveWavePoints;
	protected GameObject mMovementActionObject;
	/// <summary>
	/// Actions are queued in order: one move per point, then duckReachedDestination after 0.2
	/// seconds, then destroyDuck after another 0.2, so the array holds the point count plus two.
	/// Each leg lasts its length divided by mDuckMovementSpeed. For example, from (-20,0,0) to
	/// (20,0,0) at speed 10 the leg takes 4 seconds. An empty point array leaves only the two
	/// callbacks.
	/// </summary>
	protected void createDuckMovement (Vector3[] duckMoveWavePoints)
	{
		mIsDuckInMovement = true;
		destroyMovementObject();
		createMovementObject();
		CAction[] arrActions = new CAction[(duckMoveWavePoints.Length + 2)];
		Vector3 prevPosition = transform.position;
		for(int i = 0 ; i < duckMoveWavePoints.Length ; i ++)
		{
			float duration = Vector3.Distance(prevPosition , duckMoveWavePoints[i]) / mDuckMovementSpeed;
			arrActions[i] = CMoveTo.create(mMovementActionObject , gameObject , duckMoveWavePoints[i] , duration);
			prevPosition = duckMoveWavePoints[i];
		}
		arrActions[duckMoveWavePoints.Length] = CCallFunc.createCallAfterDelay(mMovementActionObject , new CCallFunc.CallBack(duckReachedDestination) , 0.2f);
		arrActions[(duckMoveWavePoints.Length + 1)] = CCallFunc.createCallAfterDelay(mMovementActionObject , new CCallFunc.CallBack(destroyDuck) , 0.2f);
		CSequence mainSequence = CSequence.create(mMovementActionObject , arrActions);
		mainSequence.runAction();
	}
	#endregion
	
	public bool isRaycastHitTheDuck (Vector3 origin , Vector3 direction)
	{
		Ray ray = new Ray(origin , direction);
		RaycastHit hitInfo = new RaycastHit();
		if(mDuckCollider.Raycast(ray , out hitInfo , 100f))
		{
			return true;
		}
		return false;
	}
	
	#region Events Methods
	/// <summary>
	/// Runs when a flight ends without a hit. The test is 5 or more, so every escape from the fifth
	/// on repeats the end-of-game step.
	/// </summary>
	protected virtual void duckReachedDestination ()
	{
		HudLayerItemsManager.Instance.NoOfDucksEscaped ++;
		if(HudLayerItemsManager.Instance.NoOfDucksEscaped >= 5)
		{
			if(GameDirector.Instance._emGameMode == GameDirector.eGameMode.NormalMode)
			{
				bool isNewHighScore = (HudLayerItemsManager.Instance.NoOfDucksKilled > WeaponsManager.Instance.getCurrentWeaponBestKill());
				PlayerPrefs.SetInt("IsNewBestKill" , isNewHighScore ? 1 : 0);
				Debug.Log("IsNewBestKill Set : " + isNewHighScore);
				GamePlayScene.Instance.gameOver();
			}
			else if(GameDirector.Instance._emGameMode == GameDirector.eGameMode.CashMode)
			{
				GameDirector.Instance.pauseTheGame();
			}
		}
	}
	#endregion
	
	#region CallBack Methods
	protected void destroyMovementObject ()
	{
		if(mMovementActionObject != null)
		{
			DestroyObject(mMovementActionObject);
			mMovementActionObject = null;
		}
	}
	
	protected void createMovementObject ()
	{
		mMovementActionObject = new GameObject();
		mMovementActionObject.name = "Movement Action";
		mMovementActionObject.transform.parent = transform;
	}

	protected virtual void destroyDuck ()
	{
		destroyMovementObject();
	}
	#endregion
	
	#region Pause & Resume Methods
	public virtual void pauseDuckMovement ()
	{
		if(mMovementActionObject != null)
		{
			mMovementActionObject.SetActive(false);
		}
	}
	
	public virtual void resumeDuckMovement ()
	{
		if(mMovementActionObject != null)
		{
			mMovementActionObject.SetActive(true);
		}
	}
	#endregion
	
	#region Bullet Hit Methods
	/// <summary>
	/// The early return makes a duck count as killed only once per flight. The kill is counted at
	/// once, while the fall starts after a 0.3 second wait.
	/// </summary>
	public virtual void bulletHitTheDuck ()
	{
		if(!mIsDuckInMovement)
		{
			return;
		}
		
		destroyMovementObject();
		createMovementObject();
		mIsDuckInMovement = false;
		
		HudLayerItemsManager.Instance.NoOfDucksKilled ++;
		
		CCallFunc makeTheDuckFall = CCallFunc.create(mMovementActionObject , new CCallFunc.CallBack(makeTheDuckFallDown));
		CDelayTime waitST = CDelayTime.create(mMovementActionObject , 0.3f);
		CSequence mainSeq = CSequence.create(mMovementActionObject , new CAction [] { waitST , makeTheDuckFall });
		mainSeq.runAction();
	}
	
	private void makeTheDuckFallDown ()
	{
		destroyMovementObject();
		createMovementObject();
		// Fall time is 2.5 seconds per 80 units of drop to y = -40. From y = 0 the drop is 40
		// units, so 40 / 80 * 2.5 = 1.25 seconds.
		float duration = (Vector3.Distance(transform.position , new Vector3(transform.position.x , -40 , transform.position.z)) / 80) * 2.5f ;
		CMoveTo fallDown = CMoveTo.create(mMovementActionObject , gameObject , new Vector2(transform.position.x , -40) , duration);
		CCallFunc callDestroyDuck = CCallFunc.create(mMovementActionObject , new CCallFunc.CallBack(destroyDuck));
		CSequence.create(mMovementActionObject , new CAction[] {fallDown , callDestroyDuck }).runAction();
		
		transform.rotation = Quaternion.identity;
		transform.Rotate(new Vector3(90 , -90 , Random.Range(0 , 360)));
		CRotateBy rotate = mMovementActionObject.AddComponent<CRotateBy>();
		CRepeat infiniteRotate = mMovementActionObject.AddComponent<CRepeat>();
		CSequence rotateSeq = mMovementActionObject.AddComponent<CSequence>();
		CDelayTime delayST = mMovementActionObject.AddComponent<CDelayTime>();
		// After a 0.2 second delay the duck turns 360 degrees every 0.3 seconds with a repeat
		// count of -1. This runs on the same child object as the fall, so it ends when destroyDuck
		// removes that child.
		rotate.actionWith(gameObject , new Vector3(0 , 0 , 360) , 0.3f);
		infiniteRotate.actionWithAction(rotate , -1);
		delayST.actionWithDuration(0.2f);
		rotateSeq.actionWithActions(new CAction[] {delayST , infiniteRotate });
		rotateSeq.runAction();
	}
	#endregion
}

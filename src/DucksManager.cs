/*
 * Spawns ducks on a fixed timer from a pool of reused duck objects and parks them again when they
 * are done. Start builds twenty inactive ducks under a holder object, and Update counts down and
 * activates the front duck of the pool. returnNormalDuckToPool, reached from a duck's destroyDuck,
 * deactivates it and puts it back at the end. Pausing disables this component as well as every
 * active duck, so no new ducks appear until resume.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class DucksManager : MonoBehaviour
{
	#region Private Member Variables
	
    private static DucksManager mInstance = null;

    public static DucksManager Instance {
        get { return mInstance; }
    }

    #endregion
	
	#region Public Member Variables
	public GameObject mNormalDuckPrefab;
	#endregion
	
	#region Private Member Variables
	public float 		mCreateDucksDelay = 1.0f;
	private bool 		mDucksManagerPaused = false;
	private float 		mCurrCreateDucksDelay;
	
	private GameObject		mNormalDucksPool;
	private ArrayList 		mArrNormalDucksPool;

	#endregion
	
	#region Initialization Methods
	void Start ()
	{
		mInstance = this;
		
		createNormalDucksPool();
		
		//Create Ducks
		mCurrCreateDucksDelay = mCreateDucksDelay;
	}
	#endregion
	
	#region Update Methods
	void Update ()
	{
		createDuck();
	}
	#endregion
	
	#region Duck Creation Methods
	
	void createDuck ()
	{
		// Any time past zero is dropped when the delay resets. With a 1 second delay, a duck
		// appears about once a second whatever the frame rate.
		mCurrCreateDucksDelay -= Time.deltaTime;
		if(mCurrCreateDucksDelay <= 0)
		{
			createNormalDuckFromPool();
			
			mCurrCreateDucksDelay = mCreateDucksDelay;
		}
	}
	#endregion
	
	#region Method to Add ducksToPool
	
	void addNormalDuckToPool ()
	{
		// Pooled ducks wait inactive 30 units along z, the same spot a returned duck is moved to.
		GameObject aDuck = Instantiate(mNormalDuckPrefab , Vector3.forward * 30f  , Quaternion.identity) as GameObject;
		aDuck.transform.parent = mNormalDucksPool.transform;
		
		mArrNormalDucksPool.Add(aDuck);
		aDuck.SetActive(false);
	}
	
	#endregion
	
	#region Method to Create Pools
	
	void createNormalDucksPool ()
	{
		mNormalDucksPool = new GameObject();
		mNormalDucksPool.name = "Normal Ducks Pool";
		mNormalDucksPool.transform.parent = transform;
		
		mArrNormalDucksPool = new ArrayList();
		
		for(int i = 0 ; i < 20 ; i ++)
		{
			addNormalDuckToPool();
		}
	}
	
	#endregion
	
	#region Create Duck from Pool
	
	void createNormalDuckFromPool ()
	{
		if(mArrNormalDucksPool == null)
		{
			createNormalDucksPool();
		}
		// An empty pool grows by one, so a spawn never finds the pool dry.
		if(mArrNormalDucksPool.Count == 0)
		{
			addNormalDuckToPool();
		}
		GameObject aDuck = mArrNormalDucksPool[0] as GameObject;
		aDuck.SetActive(true);
		//Create movement
		aDuck.GetComponentInChildren<NormalDuck>().createMovement();
		//Remove From Pool
		mArrNormalDucksPool.RemoveAt(0);
		
		OnScreenObjectTracker.Instance.createTrackerFor(aDuck.GetComponentInChildren<NormalDuck>().gameObject);
	}
	
	#endregion
	
	#region Method to Return Duck to Pool
	
	public void returnNormalDuckToPool (GameObject normalDuck)
	{
		//Add to Array List
		OnScreenObjectTracker.Instance.removeTrackerFor(normalDuck.GetComponentInChildren<NormalDuck>().gameObject);
		mArrNormalDucksPool.Add(normalDuck);
		normalDuck.transform.position = Vector3.forward * 30;
		normalDuck.transform.rotation = Quaternion.identity;
		normalDuck.SetActive(false);
	}
	#endregion
	
	#region Methods to Pause/Resume All Duck Movements
	public void pauseAllDuckMovements ()
	{
		// GetComponentsInChildren skips inactive objects by default, so only ducks currently out
		// of the pool are paused.
		DuckBaseClass[] duckControls = GetComponentsInChildren<DuckBaseClass>();
		foreach(DuckBaseClass duckControl in duckControls)
		{
			duckControl.pauseDuckMovement();
		}
		enabled = false;
	}
	
	public void resumeAllDuckMovements ()
	{
		enabled = true;
		DuckBaseClass[] duckControls = GetComponentsInChildren<DuckBaseClass>();
		foreach(DuckBaseClass duckControl in duckControls)
		{
			duckControl.resumeDuckMovement();
		}
	}
	#endregion
}

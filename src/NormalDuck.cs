/*
 * Drives a normal duck that crosses in a straight horizontal line at a random height and returns
 * its pooled parent object when done. The duck manager calls createMovement on spawn. That method
 * sets position, facing and the single target point, then hands off to the base flight code.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class NormalDuck : DuckBaseClass
{
	#region Public Member Variables
	public float 				mDuckCreateBoundXaxis;
	public float 				mDuckCreateBoundYaxis;
	public SkinnedMeshRenderer 	mDuckRenderer;
	
	#endregion
	#region Initialization Methods
	void Start ()
	{
	}
	
	#endregion
	
	#region Update Methods
	void Update ()
	{
	}	
	#endregion
	
	#region Duck Movement Methods
	protected enum NormalDuckmovement
	{
		LeftToRight , RightToLeft
	}

	IEnumerator Create ()
	{
		yield return new WaitForSeconds(1.0f);
		createMovement();
	}
	
	public void createMovement ()
	{
		float xAxis = mDuckCreateBoundXaxis;
		// Height is uniform in [-bound, bound]; with a y bound of 5 that is Range(0, 10) minus 5.
		// The coin flip (0 or 1) picks the side: on 0 the duck starts at minus the x bound, turned
		// a further 180 degrees, and flies to plus the x bound.
		float yAxis = Random.Range(0 , mDuckCreateBoundYaxis * 2f) - mDuckCreateBoundYaxis;
		transform.rotation = Quaternion.identity;
		transform.Rotate(Vector3.up * -90);
		if(Random.Range(0 , 2) == 0)
		{
			xAxis *= -1f;
			transform.Rotate(Vector3.up * 180);
		}
		Vector3 startPoint = new Vector3(xAxis , yAxis , 0);
		Vector3 endPoint = new Vector3(-1f * startPoint.x , startPoint.y , startPoint.z);
		
		transform.position = startPoint;
		Vector3[] duckWayPoints = {endPoint};
		createDuckMovement(duckWayPoints);
		GetComponent<Animation>()["Die"].speed = 2;
	}
	#endregion
	
	#region Touch Controls methods
	
	public override void bulletHitTheDuck ()
	{
		// These two steps run before the base method's movement check, so they happen even when
		// the base ignores the hit.
		OnScreenObjectTracker.Instance.removeTrackerFor(gameObject);
		GetComponent<Animation>().Play("Die");
		base.bulletHitTheDuck();
	}
	#endregion
	
	#region Methods to Set and Return Duck to Pool
	protected override void destroyDuck ()
	{
		base.destroyDuck();
		DucksManager.Instance.returnNormalDuckToPool(transform.parent.gameObject);
	}
	#endregion
}

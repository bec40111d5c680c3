/*
 * Rotates a target by a total angle over the duration, applying only the change since the last
 * update: 90° with progress 0.25 then 0.5 turns 22.5° twice.
 */
using UnityEngine;

public class CRotateBy : CAction
{
	private GameObject mTarget;
	private Vector3 mAngles;
	private float mLastProgress;
	
	public void actionWith (GameObject pTarget , Vector3 pAngles , float pDuration)
	{
		mTarget = pTarget;
		mAngles = pAngles;
		mDuration = pDuration;
	}
	
	public override void startAction ()
	{
		base.startAction();
		mLastProgress = 0;
	}
	
	public override void update (float t)
	{
		mTarget.transform.Rotate(mAngles * (t - mLastProgress));
		mLastProgress = t;
	}
}

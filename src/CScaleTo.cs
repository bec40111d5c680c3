/*
 * Scales a target's x and y from its scale at start to a 2D goal, while z keeps whatever value the
 * target holds at each update. The target and the duration are set in create, before the action is
 * started.
 */
using UnityEngine;

/// <summary>
/// Scales x and y of the target's localScale; z is left as it is.
/// </summary>
public class CScaleTo : CAction
{
	private GameObject mTarget;
	private Vector3 mStartScale;
	private Vector2 mEndScale;
	
	public static CScaleTo create (GameObject pHolder , GameObject pTarget , Vector2 pScale , float pDuration)
	{
		CScaleTo lAction = pHolder.AddComponent<CScaleTo>();
		lAction.mTarget = pTarget;
		lAction.mEndScale = pScale;
		lAction.mDuration = pDuration;
		return lAction;
	}
	
	public override void startAction ()
	{
		base.startAction();
		// The start scale is captured when the action starts, not in create, so changes made in
		// between are respected.
		mStartScale = mTarget.transform.localScale;
	}
	
	public override void update (float t)
	{
		// z is read again on every update, so z changes made elsewhere survive.
		Vector3 lScale = mTarget.transform.localScale;
		if(t >= 1)
		{
			mTarget.transform.localScale = new Vector3(mEndScale.x , mEndScale.y , lScale.z);
		}
		else
		{
			// Example: x from 1 to 2 at t = 0.5 gives 1.5.
			mTarget.transform.localScale = new Vector3(mStartScale.x + (mEndScale.x - mStartScale.x) * t , mStartScale.y + (mEndScale.y - mStartScale.y) * t , lScale.z);
		}
	}
}

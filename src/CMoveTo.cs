/*
 * Moves a target's world position in a straight line from where it is at start to an end point.
 * The holder that runs the action can be a different object from the target.
 */
using UnityEngine;

public class CMoveTo : CAction
{
	private GameObject mTarget;
	private Vector3 mStartPosition;
	private Vector3 mEndPosition;
	
	public static CMoveTo create (GameObject pHolder , GameObject pTarget , Vector3 pPosition , float pDuration)
	{
		CMoveTo lAction = pHolder.AddComponent<CMoveTo>();
		lAction.actionWith(pTarget , pPosition , pDuration);
		return lAction;
	}
	
	public void actionWith (GameObject pTarget , Vector3 pPosition , float pDuration)
	{
		mTarget = pTarget;
		mEndPosition = pPosition;
		mDuration = pDuration;
	}
	
	public override void startAction ()
	{
		base.startAction();
		mStartPosition = mTarget.transform.position;
	}
	
	public override void update (float t)
	{
		// Example: from (0.5, 1.5) to (0.5, 0.5), t = 0.25 gives (0.5, 1.25); t ≥ 1 sets the end
		// point exactly.
		mTarget.transform.position = (t >= 1) ? mEndPosition : mStartPosition + (mEndPosition - mStartPosition) * t;
	}
}

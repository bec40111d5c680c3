using UnityEngine;

/// <summary>
/// Runs its actions one after another, passing leftover time on to the next.
/// </summary>
public class CSequence : CAction
{
	private CAction[] mActions;
	private int mCurrentIndex;
	
	public static CSequence create (GameObject pHolder , params CAction[] pActions)
	{
		CSequence lAction = pHolder.AddComponent<CSequence>();
		lAction.actionWithActions(pActions);
		return lAction;
	}
	
	public void actionWithActions (params CAction[] pActions)
	{
		mActions = pActions;
		// The duration is the sum of the parts, e.g. 0.3 + 0 + 0.5 = 0.8 s, and is fixed when the
		// actions are set.
		mDuration = 0;
		foreach(CAction lAction in mActions)
		{
			mDuration += lAction.getDuration();
		}
	}
	
	public override void startAction ()
	{
		base.startAction();
		mCurrentIndex = 0;
		if(mActions.Length > 0)
		{
			mActions[0].startAction();
		}
	}
	
	public override float step (float dt)
	{
		// When an action ends partway through the time given, the leftover goes to the next action
		// in the same call: 0.01 s left of a 0.02 s step passes 0.01 s on, and a zero-length
		// CCallFunc fires at once.
		while(mCurrentIndex < mActions.Length)
		{
			dt = mActions[mCurrentIndex].step(dt);
			if(dt < 0)
			{
				return -1;
			}
			mCurrentIndex ++;
			if(mCurrentIndex < mActions.Length)
			{
				mActions[mCurrentIndex].startAction();
			}
		}
		// The leftover is non-negative once every action has ended; an empty sequence returns the
		// whole dt at once.
		return dt;
	}
}

using UnityEngine;

/// <summary>
/// Restarts its action each time it ends; a count of -1 repeats forever.
/// </summary>
public class CRepeat : CAction
{
	private CAction mAction;
	private int mTimes;
	private int mDoneCount;
	
	public static CRepeat create (GameObject pHolder , CAction pAction , int pTimes)
	{
		CRepeat lAction = pHolder.AddComponent<CRepeat>();
		lAction.actionWithAction(pAction , pTimes);
		return lAction;
	}
	
	public void actionWithAction (CAction pAction , int pTimes)
	{
		mAction = pAction;
		mTimes = pTimes;
		// Example: a 0.5 s action repeated 3 times lasts 1.5 s. A negative count gives infinity,
		// so an enclosing sequence never moves past it.
		mDuration = (pTimes < 0) ? float.PositiveInfinity : pAction.getDuration() * pTimes;
	}
	
	public override void startAction ()
	{
		base.startAction();
		mDoneCount = 0;
		mAction.startAction();
	}
	
	public override float step (float dt)
	{
		// Time goes only to the inner action; a negative result means it is still running.
		float lLeftOver = mAction.step(dt);
		if(lLeftOver < 0)
		{
			return -1;
		}
		mDoneCount ++;
		// With pTimes = 2, the second end returns the leftover time so a parent sequence can use
		// it.
		if(mTimes >= 0 && mDoneCount >= mTimes)
		{
			return lLeftOver;
		}
		mAction.startAction();
		return -1;
	}
}

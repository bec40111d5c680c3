/*
 * Wraps another action and keeps its duration, feeding it exponentially eased progress instead of
 * linear time. The wrapper is what gets stepped, and it starts the inner action when it starts
 * itself.
 */
using UnityEngine;

public enum EaseType
{
	EaseIn , EaseOut
}

/// <summary>
/// Drives its inner action with exponentially eased progress.
/// </summary>
public class CEaseExponential : CAction
{
	private CAction mAction;
	private EaseType meEaseType;
	
	public void actionWithAction (CAction pAction , EaseType pEaseType)
	{
		mAction = pAction;
		meEaseType = pEaseType;
		// The duration is copied here, so the inner action must be configured before this call.
		mDuration = pAction.getDuration();
	}
	
	public override void startAction ()
	{
		base.startAction();
		mAction.startAction();
	}
	
	public override void update (float t)
	{
		if(meEaseType == EaseType.EaseIn)
		{
			// Ease-in: t = 0.5 gives 2^−5 ≈ 0.031. t = 0 is forced to exactly 0, since 2^−10 is
			// not zero.
			mAction.update((t == 0) ? 0 : Mathf.Pow(2 , 10 * (t - 1)));
		}
		else
		{
			// Ease-out: t = 0.5 gives 1 − 2^−5 ≈ 0.969. t = 1 is forced to exactly 1.
			mAction.update((t == 1) ? 1 : 1 - Mathf.Pow(2 , -10 * t));
		}
	}
}

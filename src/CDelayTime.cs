/*
 * Only takes time: update is empty, so inside a CSequence it holds back the next action for its
 * duration.
 */
using UnityEngine;

public class CDelayTime : CAction
{
	public static CDelayTime create (GameObject pHolder , float pDuration)
	{
		CDelayTime lAction = pHolder.AddComponent<CDelayTime>();
		lAction.actionWithDuration(pDuration);
		return lAction;
	}
	
	public void actionWithDuration (float pDuration)
	{
		mDuration = pDuration;
	}
}

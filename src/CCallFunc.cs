using UnityEngine;

/// <summary>
/// Calls a callback once, at the end of its delay (instant by default).
/// </summary>
public class CCallFunc : CAction
{
	public delegate void CallBack();
	
	private CallBack mCallBack;
	private bool mIsCalled;
	private bool mDestroyHolder;
	
	public static CCallFunc create (GameObject pHolder , CallBack pCallBack)
	{
		return createCallAfterDelay(pHolder , pCallBack , 0);
	}
	
	public static CCallFunc createCallAfterDelay (GameObject pHolder , CallBack pCallBack , float pDelay)
	{
		CCallFunc lAction = pHolder.AddComponent<CCallFunc>();
		lAction.mCallBack = pCallBack;
		lAction.mDuration = pDelay;
		return lAction;
	}
	
	/// <summary>
	/// Uses a holder of its own, destroyed after the call.
	/// </summary>
	public static CCallFunc createCallAfterDelay (CallBack pCallBack , float pDelay)
	{
		CCallFunc lAction = createCallAfterDelay(new GameObject("CallAfterDelay") , pCallBack , pDelay);
		lAction.mDestroyHolder = true;
		return lAction;
	}
	
	public void actionWithCallBack (CallBack pCallBack)
	{
		mCallBack = pCallBack;
		mDuration = 0;
	}
	
	public override void startAction ()
	{
		base.startAction();
		mIsCalled = false;
	}
	
	public override void update (float t)
	{
		if(t < 1 || mIsCalled)
		{
			return;
		}
		mIsCalled = true;
		if(mCallBack != null)
		{
			mCallBack();
		}
		if(mDestroyHolder)
		{
			Destroy(gameObject);
		}
	}
}

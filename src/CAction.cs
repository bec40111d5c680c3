using UnityEngine;

/// <summary>
/// Base of the timed actions: a component on a holder object that runs by itself (runAction) or is
/// driven by a parent action (startAction, then step or update).
/// </summary>
public class CAction : MonoBehaviour
{
	protected float mDuration;
	protected float mElapsed;
	private bool mIsRunning;
	
	#region Running Methods
	public void runAction ()
	{
		startAction();
		mIsRunning = true;
	}
	
	public void stopAction ()
	{
		mIsRunning = false;
	}
	
	public float getDuration ()
	{
		return mDuration;
	}
	
	void Update ()
	{
		if(mIsRunning && step(Time.deltaTime) >= 0)
		{
			mIsRunning = false;
		}
	}
	#endregion
	
	#region Interval Methods
	public virtual void startAction ()
	{
		mElapsed = 0;
	}
	
	/// <summary>
	/// Returns -1 while running, else the time left over after the end.
	/// </summary>
	public virtual float step (float dt)
	{
		mElapsed += dt;
		if(mElapsed < mDuration)
		{
			update(mElapsed / mDuration);
			return -1;
		}
		update(1);
		return mElapsed - mDuration;
	}
	
	public virtual void update (float t)
	{
	}
	#endregion
}

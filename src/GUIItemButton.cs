using UnityEngine;

/// <summary>
/// Reports touches only while responding (switched by its manager) and not disabled.
/// </summary>
public class GUIItemButton : GUIItem
{
	public bool mIsDisabled;
	private bool mIsResponding = true;
	
	public void setDisabled (bool pDisabled)
	{
		mIsDisabled = pDisabled;
		if(!pDisabled)
		{
			mIsResponding = true;
		}
	}
	
	public bool isEnabled ()
	{
		return !mIsDisabled;
	}
	
	public void setResponding (bool pResponding)
	{
		mIsResponding = pResponding;
	}
	
	public override bool isResponding ()
	{
		return mIsResponding && !mIsDisabled;
	}
}

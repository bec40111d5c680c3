/*
 * Fades a GUITexture's colour, all four channels, in a straight line from the colour it has at
 * start to a target colour. actionWith must come before startAction, because startAction reads the
 * target's colour.
 */
using UnityEngine;

public class CChangeColorGUITexture : CAction
{
	private GUITexture mTarget;
	private Color mStartColor;
	private Color mEndColor;
	
	public void actionWith (GUITexture pTarget , Color pColor , float pDuration)
	{
		mTarget = pTarget;
		mEndColor = pColor;
		mDuration = pDuration;
	}
	
	public override void startAction ()
	{
		base.startAction();
		mStartColor = mTarget.color;
	}
	
	public override void update (float t)
	{
		if(t >= 1)
		{
			// At the end the exact target colour is set, so float error cannot leave it short.
			mTarget.color = mEndColor;
			return;
		}
		// Example: alpha from 0 to 0.6 at t = 0.5 gives 0.3.
		mTarget.color = new Color(mStartColor.r + (mEndColor.r - mStartColor.r) * t , mStartColor.g + (mEndColor.g - mStartColor.g) * t , mStartColor.b + (mEndColor.b - mStartColor.b) * t , mStartColor.a + (mEndColor.a - mStartColor.a) * t);
	}
}

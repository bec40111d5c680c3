/*
 * Screen manager for the HUD layer. On start it records itself as Instance and loads the
 * HudLayerItemsManager screen.
 */
using UnityEngine;

public class HudLayerScreenManager : ScreenManager 
{
	private static HudLayerScreenManager mInstance = null;
	public static HudLayerScreenManager Instance
	{
		get
		{
			return mInstance;
		}
	}
	// Use this for initialization
	void Start () 
	{
		mInstance = this;
		LoadScreen("HudLayerItemsManager");
	}
}   

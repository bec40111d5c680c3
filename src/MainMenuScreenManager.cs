using UnityEngine;
public class MainMenuScreenManager : ScreenManager 
{
	// Use this for initialization
	void Start () 
	{
		// The menu screen is loaded by its manager's name when the scene starts.
		LoadScreen("MainMenuItemsManager");
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
	
	
}

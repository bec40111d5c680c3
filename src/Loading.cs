/*
 * Startup scene. It requests the MainMenu scene, stores sound and music as on the first time it
 * runs, and then starts the background music.
 */
using UnityEngine;

public class Loading : SceneBase 
{	
	// Use this for initialization
	void Start () 
	{
		firstTimeLoad ();
	}
	
	void firstTimeLoad()
	{
		GameDirector.Instance.replaceScene("MainMenu");
		if(PlayerPrefs.GetInt("IsFirstTime")== 0)
		{
			PlayerPrefs.SetInt("IsFirstTime",1);
			PlayerPrefs.SetInt("IsSoundEnable",1);
			PlayerPrefs.SetInt("IsMusicEnable",1);
		}
		PlayAudioSounds.Instance.playBgMusic("BgMusic");
		
	}
}

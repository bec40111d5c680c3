/*
 * Swaps scenes that are built from prefabs looked up by name in an inspector-set list.
 * replaceScene records a name and pauses the current scene. The next Update instantiates the new
 * scene paused, and the Update after that destroys the old scene's root object and resumes the new
 * one. It also holds the game mode, asks an external handler for ads, and keeps game-over button
 * references.
 */
using UnityEngine;

/// <summary>
/// Serializable so each entry of mArrScenes can be filled in the inspector.
/// </summary>
[System.Serializable]
public class SceneData{
	public GameObject _scenePrefab;
	public string _sceneName = string.Empty;
}

public class GameDirector : MonoBehaviour {

	public enum eGameMode
	{
		NormalMode,
		CashMode,
	}
	public enum eGameScene
	{
		MenuScene,
		PlayScene
	}
	/// <summary>
	/// Only CashMode changes behaviour here, in OnApplicationPause.
	/// </summary>
	public eGameMode _emGameMode = eGameMode.NormalMode;
	public eGameScene _emGameScene;

	#region singleton
	/// <summary>
	/// Assigned in Start, so Instance is null until Start has run.
	/// </summary>
	private static GameDirector mInstance = null;
	public static GameDirector Instance
	{
		get { return mInstance; }
	}
	
	#endregion

    private GUIItemButton mMenu;
    private GUIItemButton mRestart;
    private GUIItemButton mCashPlay;

	public SceneData[] mArrScenes;
	public string mFirstScene = string.Empty;
	
	private SceneBase _scene;
	private SceneBase _nextScene;
	/// <summary>
	/// An empty string means no scene is queued.
	/// </summary>
	private string _nextSceneToLoad = string.Empty;

	public int mNormalModeCount = 0;
	public bool PromotionPoUps = false;
    void Awake()
	{
	}

	// Use this for initialization
	void Start () {
		//if does not exist assign instance here
		mInstance = this;
		PromotionPoUps = false;
		loadWithScene(mFirstScene);

	}
	
	// Update is called once per frame
	void Update () {

		//load the new scene
		if(_nextScene != null)
		{
			// Example: replaceScene("PlayScene") queues the name; the next Update instantiates
			// PlayScene paused; the following Update reaches here, destroys the menu scene and
			// resumes PlayScene, so both scenes exist for one frame.
			_scene.destroyScene();
			DestroyObject(_scene.transform.root.gameObject);
			_scene = _nextScene;
			_nextScene = null;
			_scene.resumeTheScene();
			_scene.sceneLoadComplete();
		}
		if(_nextSceneToLoad != string.Empty)
		{
			_nextScene = ((Instantiate(getScenePrefab(_nextSceneToLoad))) as GameObject).GetComponent<SceneBase>();
			_nextScene.gameObject.SetActive (true);
			_nextSceneToLoad = string.Empty;
			_nextScene.pauseTheScene();
		}
		
	}

	public void loadWithScene(string sceneName)
	{
		// Used from Start for the first scene; it creates the scene directly, without the
		// two-frame swap.
		Application.targetFrameRate = 60;
		_scene = (Instantiate(getScenePrefab(sceneName)) as GameObject).GetComponent<SceneBase>();
		_scene.gameObject.SetActive (true);
	}

	public void replaceScene(string sceneName)
	{
		_nextSceneToLoad = sceneName;
		_scene.pauseTheScene(); //Stop the scene which is currently in play.
	}

	public void pauseTheGame()
	{
		_scene.pauseTheScene ();
	}

	public void resumeTheGame()
	{
		_scene.resumeTheScene ();
	}
	
	GameObject getScenePrefab(string sceneName)
	{
		// Linear search by exact name; the first match wins, and null is returned when no entry
		// matches.
		for(int i=0; i<mArrScenes.Length; i++)
		{
			if(mArrScenes[i]._sceneName == sceneName)
			{
				return mArrScenes[i]._scenePrefab;
			}
		}
		return null;
	}


	#region ExternalPluginHandler

	public void OnShowFullAds(bool pIsVisible = true)
	{
		// A false argument sends nothing.
		if(pIsVisible)
			ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_FullScreen_Ads, string.Empty, null);
	}

	public void OnShowBannerAds(bool pIsTopBanner = true, bool pIsVisible = true)
	{
		eEXTERNAL_REQ_TYPE lReqType = pIsTopBanner ? eEXTERNAL_REQ_TYPE.Show_Banner_Top_Ads : eEXTERNAL_REQ_TYPE.Show_Banner_Bottom_Ads;
		// When pIsVisible is false the hide request is sent, whatever pIsTopBanner says.
		ExternalInterfaceHandler.Instance.SendRequest(pIsVisible ? lReqType : eEXTERNAL_REQ_TYPE.Hide_Banner_Ads, string.Empty, null);
	}

	#endregion ExternalPluginHandler



	void OnApplicationPause(bool pauseStatus) {
		if (!pauseStatus) 
		{
			//We are resuming the application. Show the full Screen ads.
			ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_FullScreen_Ads, string.Empty, null);	

			//Pause the game if the scene if the mode is CashPlay
			if(_emGameMode == eGameMode.CashMode)
			{
				pauseTheGame();
			}
		}
		
	}

    public void GameOverBtnRefrances(GUIItemButton pMenu, GUIItemButton pRestart, GUIItemButton pCashPlay)
    {
        Debug.Log("Add refrance");
        mMenu = pMenu;
        mRestart = pRestart;
        mCashPlay = pCashPlay;
    }

    /// <summary>
    /// Uses the references stored by GameOverBtnRefrances, so that call must come first; only the
    /// menu and restart buttons are toggled.
    /// </summary>
    public void SetActiveGameOverBtn(bool pStatus)
    {
        Debug.Log("Seactive");
        mMenu.setDisabled(!pStatus);
        mRestart.setDisabled(!pStatus);
    }
}

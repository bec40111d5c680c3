/*
 * Base for scenes created by GameDirector: it keeps a paused flag and offers empty hooks for
 * subclasses to override.
 */
using UnityEngine;

public class SceneBase : MonoBehaviour {

	protected bool isScenePaused = false;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public virtual void pauseTheScene()
	{
		isScenePaused = true;
	}

	public virtual void resumeTheScene()
	{
		isScenePaused = false;
	}

	public virtual void destroyScene()
	{

	}

	public virtual void sceneLoadComplete()
	{

	}

	#region Android Keys
	protected virtual void androidKeysDown()
	{
		// GetKeyDown is true only on the frame of the press, so this must be called every frame to
		// catch it.
		if (Input.GetKeyDown (KeyCode.Escape)) {
			backKeySelected ();
		}
	}

	protected virtual void backKeySelected()
	{
	}

	#endregion

}

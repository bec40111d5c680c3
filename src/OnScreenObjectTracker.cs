/*
 * Marks off-screen objects. createTrackerFor gives each tracked object its own copy of the marker
 * prefab. Each frame, Update projects every tracked object through the camera to viewport
 * coordinates; inside 0 to 1 the marker is hidden, outside it is shown clamped to the nearest
 * edge. hideAllTrackers sets a flag that stops Update until showAllTrackers clears it. Instance is
 * set in Start.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Shows a marker at the screen edge for each tracked object that is off screen.
/// </summary>
public class OnScreenObjectTracker : MonoBehaviour
{
	public Camera mCamera;
	public GameObject mTrackerPrefab;
	
	/// <summary>
	/// Keyed by the tracked object. Destroyed keys or markers compare equal to null through Unity's
	/// equality and are skipped, but they stay in the dictionary until removed.
	/// </summary>
	private Dictionary<GameObject , GUITexture> mTrackers = new Dictionary<GameObject , GUITexture>();
	private bool mIsHidden;
	
	private static OnScreenObjectTracker mInstance = null;
	public static OnScreenObjectTracker Instance
	{
		get { return mInstance; }
	}
	
	void Start ()
	{
		mInstance = this;
	}
	
	void Update ()
	{
		if(mIsHidden)
		{
			return;
		}
		foreach(KeyValuePair<GameObject , GUITexture> lPair in mTrackers)
		{
			if(lPair.Key == null || lPair.Value == null)
			{
				continue;
			}
			Vector3 lPoint = mCamera.WorldToViewportPoint(lPair.Key.transform.position);
			if(lPoint.x >= 0 && lPoint.x <= 1 && lPoint.y >= 0 && lPoint.y <= 1)
			{
				lPair.Value.enabled = false;
			}
			else
			{
				lPair.Value.enabled = true;
				// Example: viewport (1.3, 0.4) puts the marker at (1, 0.4) on the right edge; z
				// keeps the marker's own value.
				lPair.Value.transform.position = new Vector3(Mathf.Clamp01(lPoint.x) , Mathf.Clamp01(lPoint.y) , lPair.Value.transform.position.z);
			}
		}
	}
	
	#region Tracker Methods
	public void createTrackerFor (GameObject pObject)
	{
		// Any existing marker is removed first, so tracking the same object twice replaces its
		// marker and leaves only one.
		removeTrackerFor(pObject);
		GameObject lMarker = Instantiate(mTrackerPrefab) as GameObject;
		lMarker.transform.parent = transform;
		mTrackers[pObject] = lMarker.GetComponent<GUITexture>();
	}
	
	public void removeTrackerFor (GameObject pObject)
	{
		GUITexture lMarker;
		if(!mTrackers.TryGetValue(pObject , out lMarker))
		{
			return;
		}
		if(lMarker != null)
		{
			Destroy(lMarker.gameObject);
		}
		mTrackers.Remove(pObject);
	}
	
	/// <summary>
	/// The markers stay hidden until showAllTrackers.
	/// </summary>
	public void hideAllTrackers ()
	{
		mIsHidden = true;
		foreach(GUITexture lMarker in mTrackers.Values)
		{
			if(lMarker != null)
			{
				lMarker.enabled = false;
			}
		}
	}
	
	public void showAllTrackers ()
	{
		// Markers are not re-enabled here; the next Update shows again those whose objects are off
		// screen.
		mIsHidden = false;
	}
	#endregion
}

using UnityEngine;

/// <summary>
/// Holds no logic yet.
/// </summary>
public class WeaponDelegateClass : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}

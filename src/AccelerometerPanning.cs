using UnityEngine;

/// <summary>
/// Moves its object in x and y by the device tilt while panning.
/// </summary>
public class AccelerometerPanning : MonoBehaviour
{
	public float mMovementSpeed;
	private bool mIsPanning;
	
	public void startPanning ()
	{
		mIsPanning = true;
	}
	
	public void pausePanning ()
	{
		mIsPanning = false;
	}
	
	void Update ()
	{
		if(!mIsPanning)
		{
			return;
		}
		Vector3 lAcceleration = Input.acceleration;
		transform.position += new Vector3(lAcceleration.x , lAcceleration.y , 0) * (mMovementSpeed * Time.deltaTime);
	}
}

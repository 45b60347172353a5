/*
 * Slides the object along its local x axis every frame from device tilt, by half the accelerometer
 * x reading, but only when that reading is above 0.2 or below -0.4.
 */
using UnityEngine;

public class TiltMover : MonoBehaviour
{
	public Vector3 moveDirection;
	public float moveSpeed;
	public TiltMover()
	{
		moveDirection = Vector3.zero;
		moveSpeed = 0.01f;
	}
	public virtual void Update()
	{
		if(Input.acceleration.x > 0.2f)
		{
			moveDirection.x = Input.acceleration.x;
			// For example, a reading of 0.6 moves it 0.3 units this frame, with no frame-time
			// scaling.
			moveDirection.x = moveDirection.x / 2;
			transform.Translate(moveDirection.x, 0f, 0f);
		}
		if(Input.acceleration.x < -0.4f)
		{
			moveDirection.x = Input.acceleration.x;
			moveDirection.x = moveDirection.x / 2;
			transform.Translate(moveDirection.x, 0f, 0f);
		}
	}
}

/*
 * Turns the object from accumulated mouse movement. Each frame the raw mouse deltas add to target
 * angles, and the applied yaw and pitch ease toward those targets. The eased angles are then
 * clamped and applied on top of the rotation captured at Start.
 */
using UnityEngine;

public class MouseLookNew : MonoBehaviour
{

	public enum RotationAxes { MouseXAndY = 0, MouseX = 1, MouseY = 2 }
	public RotationAxes axes = RotationAxes.MouseXAndY;
	public float sensitivityX = 1F;
	public float sensitivityY = 1F;

	public float minimumX = -360F;
	public float maximumX = 360F;
	public float minimumY = -360F;
	public float maximumY = 360F;
	public float rotationX = 0F;
	public float rotationY = 0F;
	public float Damping = 1F;
	private float smrotationX;
	private float smrotationY;
	Quaternion originalRotation;

	void Start()
	{
		if (GetComponent<Rigidbody>())
			GetComponent<Rigidbody>().freezeRotation = true;
		originalRotation = transform.localRotation;

	}
	void Update()
	{
		smrotationX += Input.GetAxis("Mouse X") * sensitivityX;
		smrotationY += Input.GetAxis("Mouse Y") * sensitivityY;
		// The factor Damping * deltaTime is the fraction of the remaining gap closed each frame;
		// with Damping 1 at 60 fps that is 1/60 of the gap.
		rotationX = Mathf.LerpAngle(rotationX, smrotationX, Damping * Time.deltaTime);
		rotationY = Mathf.LerpAngle(rotationY, smrotationY, Damping * Time.deltaTime);
		rotationX = ClampAngle(rotationX, minimumX, maximumX);
		rotationY = ClampAngle(rotationY, minimumY, maximumY);

		Quaternion xQuaternion = Quaternion.AngleAxis(rotationX, Vector3.up);
		Quaternion yQuaternion = Quaternion.AngleAxis(rotationY, Vector3.left);

		transform.localRotation = originalRotation * xQuaternion * yQuaternion;
	}


	public static float ClampAngle(float angle, float min, float max)
	{
		// Shifts by 360 only once, so -400 becomes -40 before the clamp.
		if (angle < -360F)
			angle += 360F;
		if (angle > 360F)
			angle -= 360F;
		return Mathf.Clamp(angle, min, max);
	}
}

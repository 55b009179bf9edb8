/*
 * Flies the object along its local axes from input, and the Alt keys scale its speed while they
 * are held.
 */
using UnityEngine;

public class spaceship : MonoBehaviour
{

	float speed = 5;
	Vector3 moveDirection;


	void Start()
	{		

		moveDirection = Vector3.zero;
	}

	void Update()
	{
		if (Input.GetKeyDown(KeyCode.LeftAlt))
		{
			speed = speed * 5;
		}
		if (Input.GetKeyUp(KeyCode.LeftAlt))
		{
			speed = 5;
		}

		if (Input.GetKeyDown(KeyCode.RightAlt))
		{
			speed = speed * 0.1f;
		}
		if (Input.GetKeyUp(KeyCode.RightAlt))
		{
			speed = 5;
		}


		// **** move the ship ****
		moveDirection = new Vector3(Input.GetAxis("Forward"), Input.GetAxis("Horizontal"), Input.GetAxis("Vertical"));


		if (Input.GetKeyDown(KeyCode.LeftShift))
		{
			moveDirection = Vector3.up;
		}

		moveDirection = transform.TransformDirection(moveDirection);
		moveDirection *= speed;
		// Speed is applied twice, so displacement grows with its square: speed 5 and a full axis
		// give 25 units per second.
		transform.position += moveDirection * speed * Time.deltaTime;
	}

}

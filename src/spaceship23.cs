/*
 * Moves a CharacterController along its local axes from input, and the Alt keys scale its speed
 * while they are held. Jump and Fire1 add extra vertical moves.
 */
using UnityEngine;

public class spaceship23 : MonoBehaviour
{

	float speed = 5;
    Vector3 moveDirection;
    private CharacterController controller;

	Vector3 moveUpAndDown = Vector3.zero;
	float jumpSpeed = 2.0F;
	float gravity = 10.0F;

	void Start()
	{
		moveDirection = Vector3.zero;
		controller = GetComponent<CharacterController>();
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
		moveDirection = transform.TransformDirection(moveDirection);
		moveDirection *= speed;
		controller.Move(moveDirection * Time.deltaTime);

		// **** TRIGGERS ****
		if (Input.GetButton("Jump"))
		{
			moveUpAndDown.y = jumpSpeed;
			// Subtracting a negative adds: with speed 5 and deltaTime 0.02, y is 2 + 10*5*0.02 =
			// 3, which moves the object 0.06 up that frame.
			moveUpAndDown.y -= gravity * -speed * Time.deltaTime;
			controller.Move(moveUpAndDown * Time.deltaTime);

		}
		if (Input.GetButton("Fire1"))
		{
			moveUpAndDown.y = -jumpSpeed;
			// With the same numbers y = -2 + 1 = -1, a 0.02 downward move.
			moveUpAndDown.y += gravity * speed * Time.deltaTime;
			controller.Move(moveUpAndDown * Time.deltaTime);
		}
	}

}

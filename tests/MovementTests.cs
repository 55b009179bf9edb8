/*
 * Checks the movement scripts by building one object per test, holding axes, keys or buttons
 * through the static Input, and running 1/60 s frames. It then compares angles and positions with
 * values worked out from those holds. Scene's constructor clears input first, and Step returns one
 * frame's move along x.
 */
using System;
using UnityEngine;
using Xunit;

public class MovementTests : Scene
{
	[Fact]
	public void MouseLookEasesTowardTheMouseYawThenPitch()
	{
		GameObject camera = Build<MouseLookNew>("camera");
		MouseLookNew look = camera.GetComponent<MouseLookNew>();
		Input.SetAxis("Mouse X", 1);
		Input.SetAxis("Mouse Y", 0.5f);
		Run(1, camera);
		// One frame moves each angle from 0 by a sixtieth of the mouse value, giving 1/60 and
		// 0.5/60.
		Assert.Equal(1f / 60, look.rotationX, 5);
		Assert.Equal(0.5f / 60, look.rotationY, 5);

		Input.SetAxis("Mouse X", 0);
		Input.SetAxis("Mouse Y", 0);
		Run(60, camera);
		// With the mouse at rest, the yaw is expected to keep growing over 60 frames yet stay
		// below 1.
		Assert.InRange(look.rotationX, 0.6f, 0.99f);

		// Forward turned by the pitch about left, then by the yaw about up.
		double yaw = look.rotationX * Math.PI / 180;
		double pitch = look.rotationY * Math.PI / 180;
		// With no turn this is (0, 0, 1); a pitch p alone gives (0, sin p, cos p), and the yaw
		// then swings x and z.
		Vector3 forward = camera.transform.localRotation * new Vector3(0, 0, 1);
		Assert.Equal(Math.Cos(pitch) * Math.Sin(yaw), forward.x, 5);
		Assert.Equal(Math.Sin(pitch), forward.y, 5);
		Assert.Equal(Math.Cos(pitch) * Math.Cos(yaw), forward.z, 5);
	}

	[Fact]
	public void MouseLookEasesTheShorterWayRound()
	{
		GameObject camera = Build<MouseLookNew>("camera");
		Input.SetAxis("Mouse X", 270);
		Run(1, camera);
		// LerpAngle takes the shorter way from 0 to 270, which is −90, so one frame gives −1.5
		// degrees.
		Assert.Equal(-90f / 60, camera.GetComponent<MouseLookNew>().rotationX, 4);
	}

	[Fact]
	public void ClampAngleWrapsOnceThenClamps()
	{
		// 370 and −370 wrap once by 360 into range; 730 wraps only to 370 and is then clamped to
		// 360; 50 is clamped to 30.
		Assert.Equal(10, MouseLookNew.ClampAngle(370, -360, 360));
		Assert.Equal(-10, MouseLookNew.ClampAngle(-370, -360, 360));
		Assert.Equal(360, MouseLookNew.ClampAngle(730, -360, 360));
		Assert.Equal(30, MouseLookNew.ClampAngle(50, -30, 30));
	}

	[Fact]
	public void SpaceshipMovesAlongItsOwnAxesWithSpeedSquared()
	{
		GameObject ship = Build<spaceship>("ship");
		// Turned 90° about up, local z points along world +x and local x along world −z. The
		// expected (25, 0, −25) is therefore Forward along local z and Vertical along local x,
		// each at 5² = 25 a second for 60 frames.
		ship.transform.localRotation = Quaternion.AngleAxis(90, Vector3.up);
		Input.SetAxis("Forward", 1);
		Input.SetAxis("Vertical", 1);
		Run(60, ship);
		Assert.Equal(25, ship.transform.position.x, 3);
		Assert.Equal(-25, ship.transform.position.z, 3);
	}

	[Fact]
	public void AltKeysSetSpeedBackToFiveWhenTheyComeUp()
	{
		GameObject ship = Build<spaceship>("ship");
		Input.SetAxis("Forward", 1);
		Input.SetKey(KeyCode.LeftAlt, true);
		Input.SetKey(KeyCode.RightAlt, true);
		// Both Alts going down make the step 2.5²/60. LeftAlt coming up brings it back to 5²/60,
		// and RightAlt coming up later keeps it there.
		Assert.Equal(2.5f * 2.5f / 60, Step(ship), 4);
		Input.SetKey(KeyCode.LeftAlt, false);
		Assert.Equal(25f / 60, Step(ship), 4);
		Input.SetKey(KeyCode.RightAlt, false);
		Assert.Equal(25f / 60, Step(ship), 4);
	}

	[Fact]
	public void LeftShiftPushesUpOnlyInTheFrameItGoesDown()
	{
		GameObject ship = Build<spaceship>("ship");
		Input.SetAxis("Forward", 1);
		Input.SetKey(KeyCode.LeftShift, true);
		// Scene's constructor ran a frame with no key held, so this frame sees LeftShift go down:
		// the ship rises 25/60 instead of moving forward, and in the next frame it only moves
		// forward.
		Run(1, ship);
		Assert.Equal(0, ship.transform.position.x, 4);
		Assert.Equal(25f / 60, ship.transform.position.y, 4);
		Run(1, ship);
		Assert.Equal(25f / 60, ship.transform.position.x, 4);
		Assert.Equal(25f / 60, ship.transform.position.y, 4);
	}

	[Fact]
	public void Spaceship23MovesThroughItsControllerClimbsAndSinks()
	{
		GameObject ship = new GameObject("ship23");
		ship.AddComponent<CharacterController>();
		ship.AddComponent<spaceship23>();
		Input.SetAxis("Forward", 1);
		Run(60, ship);
		Assert.Equal(5, ship.transform.position.x, 3);

		Input.SetAxis("Forward", 0);
		Input.SetButton("Jump", true);
		Run(60, ship);
		Assert.Equal(2 + 10 * 5f / 60, ship.transform.position.y, 3);
		Input.SetButton("Jump", false);
		Input.SetButton("Fire1", true);
		Run(60, ship);
		Assert.Equal(2 + 10 * 5f / 60 - 2 + 10 * 5f / 60, ship.transform.position.y, 3);
	}

	[Fact]
	public void RotatorTumblesALittleAboutEachAxisEachFrame()
	{
		GameObject cube = Build<rotator>("cube");
		Run(1, cube);
		// A turn of 0.005 to 0.01 degrees is a quaternion part of sin(half that angle).
		Quaternion turn = cube.transform.localRotation;
		foreach (float part in new[] { turn.x, turn.y, turn.z })
			Assert.InRange(part, 0.0049 * Math.PI / 360, 0.0101 * Math.PI / 360);
		Run(1, cube);
		Assert.True(cube.transform.localRotation.x > turn.x);
	}

	static float Step(GameObject ship)
	{
		float x = ship.transform.position.x;
		Run(1, ship);
		return ship.transform.position.x - x;
	}
}

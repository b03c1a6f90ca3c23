/*
 * Checks PropellerSpin, the two rotators and stickOnCollision by calling their handlers directly
 * under a 0.5 s frame and reading the rotations or drag they leave. AssertTurned treats two
 * quaternions as the same turn when the absolute value of their dot product is 1 to five places,
 * since q and -q give the same rotation.
 */
using UnityEngine;
using Xunit;

public class ScriptsTests
{
	static void AssertTurned(Quaternion expected, Quaternion actual)
	{
		Assert.Equal(1, System.Math.Abs(expected.x * actual.x + expected.y * actual.y + expected.z * actual.z + expected.w * actual.w), 5);
	}

	[Fact]
	public void PropellerSpinsByTheForceSpeedAlwaysOrWhileTheRightButtonIsHeld()
	{
		Time.deltaTime = 0.5f;
		Input.MouseButtons[1] = false;
		PropellerSpin propeller = new GameObject().AddComponent<PropellerSpin>();
		propeller.Propeler = new GameObject().transform;
		propeller.Force = new GameObject().AddComponent<DirectionalForce>().transform;
		propeller.Force.GetComponent<DirectionalForce>().ForceSpeed = 3;
		propeller.Force.rotation = Quaternion.Euler(0, 90, 0);
		propeller.Active = propeller.FollowForceDirection = true;
		propeller.Update();
		// With ForceSpeed 3 the blade is expected to turn 60 degrees about X, and with
		// FollowForceDirection the propeller takes the Force's 90 degrees about Y.
		AssertTurned(Quaternion.Euler(60, 0, 0), propeller.Propeler.rotation);
		AssertTurned(Quaternion.Euler(0, 90, 0), propeller.transform.rotation);

		propeller.Active = false;
		propeller.OnMouse = true;
		propeller.Update();
		// With OnMouse alone the blade stays at 60 until the right button is held, then turns
		// another 60.
		AssertTurned(Quaternion.Euler(60, 0, 0), propeller.Propeler.rotation);
		Input.MouseButtons[1] = true;
		propeller.Update();
		AssertTurned(Quaternion.Euler(120, 0, 0), propeller.Propeler.rotation);
	}

	[Fact]
	public void RotatorsTurnTheirObjectAboutXOrY()
	{
		Time.deltaTime = 0.5f;
		RotateObjectX rotateX = new GameObject().AddComponent<RotateObjectX>();
		RotateObjectY rotateY = new GameObject().AddComponent<RotateObjectY>();
		rotateX.MyObject = new GameObject();
		rotateY.MyObject = new GameObject();
		rotateX.speed = rotateY.speed = 90;
		rotateX.Update();
		rotateY.Update();
		// A speed of 90 over a 0.5 s frame gives 45 degrees.
		AssertTurned(Quaternion.Euler(45, 0, 0), rotateX.MyObject.transform.rotation);
		AssertTurned(Quaternion.Euler(0, 45, 0), rotateY.MyObject.transform.rotation);
	}

	[Fact]
	public void StickOnCollisionHoldsABodyWhileItTouches()
	{
		stickOnCollision surface = new GameObject().AddComponent<stickOnCollision>();
		Collision touch = new Collision { rigidbody = new GameObject().AddComponent<Rigidbody>() };
		surface.OnCollisionStay(touch);
		Assert.Equal(20, touch.rigidbody.drag);
		surface.OnCollisionExit(touch);
		Assert.Equal(0, touch.rigidbody.drag);
		// A contact without a rigidbody must not throw.
		surface.OnCollisionStay(new Collision());
		surface.OnCollisionExit(new Collision());
	}
}

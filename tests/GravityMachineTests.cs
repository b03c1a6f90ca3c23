/*
 * Checks GravityMachine by building, for each test, a machine at the origin with two tagged
 * bodies, two cloths and two emitters, one of each inside ForceRange and one outside. Each test
 * then sets the stub's Time and Input and calls Update or a handler directly, and reads what the
 * machine left on those objects, its lights and its glass. xUnit makes a fresh instance per test,
 * but the stub's statics persist, so the constructor resets them first.
 */
using System;
using UnityEngine;
using Xunit;

// The engine's state (the objects that exist, Input, Time, Gizmos) is shared.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GravityMachineTests
{
	// A machine at the origin with range 5 and speed 2; what is near stands 3 or 4 away, what is far 9.
	readonly GravityMachine machine = new GameObject().AddComponent<GravityMachine>();
	readonly Rigidbody near, far;
	readonly Cloth nearCloth, farCloth;
	readonly ParticleEmitter nearEmitter, farEmitter;

	public GravityMachineTests()
	{
		// Half a second per frame, so through the stub's AddForce a body gains half of each force
		// as velocity.
		Time.deltaTime = 0.5f;
		Input.KeysDown.Clear();
		Input.Axes.Clear();
		Input.MouseButtons[1] = false;
		// A fresh tag per test keeps bodies from earlier tests, which stay in the stub's list of
		// every GameObject, from carrying this machine's tag.
		machine.ObjectsTagName = Guid.NewGuid().ToString();
		machine.ForceRange = 5;
		machine.ForceSpeed = 2;
		machine.Glass = new GameObject().AddComponent<Renderer>().transform;
		machine.LightA = new GameObject().AddComponent<Light>();
		machine.LightB = new GameObject().AddComponent<Light>();
		near = Body(3);
		far = Body(-9);
		nearCloth = At<Cloth>(0, 3, 0);
		farCloth = At<Cloth>(0, 0, -9);
		nearEmitter = At<ParticleEmitter>(0, 0, 4);
		farEmitter = At<ParticleEmitter>(9, 0, 0);
		// The cloth in range comes first, so that resetting the one out of range can't reset it too.
		machine.Cloths = new[] { nearCloth, farCloth };
		machine.ParticleSystems = new[] { nearEmitter, farEmitter };
		farCloth.externalAcceleration = farEmitter.localVelocity = new Vector3(1, 1, 1);
	}

	static T At<T>(float x, float y, float z) where T : Component, new()
	{
		GameObject go = new GameObject();
		go.transform.position = new Vector3(x, y, z);
		return go.AddComponent<T>();
	}

	Rigidbody Body(float x)
	{
		Rigidbody body = At<Rigidbody>(x, 0, 0);
		body.gameObject.tag = machine.ObjectsTagName;
		return body;
	}

	// A cloth out of range is reset everywhere but under the right mouse button, where it is left as it was.
	void AssertPulled(float farClothLeft = 0)
	{
		// A velocity of (-1, 0, 0) after one 0.5 s frame means a force of (-2, 0, 0): strength 2,
		// pointing from x 3 toward the machine.
		Assert.Equal(new Vector3(-1, 0, 0), near.velocity);
		// The cloth 3 above gets a pull of 2 downward minus a tenth of gravity: (0, -2 + 0.981, 0)
		// = (0, -1.019, 0).
		Assert.Equal(new Vector3(0, -2, 0) - Physics.gravity / 10, nearCloth.externalAcceleration);
		Assert.Equal(new Vector3(0, 0, -2), nearEmitter.localVelocity);
		Assert.Equal(new Vector3(), far.velocity);
		Assert.Equal(new Vector3(farClothLeft, farClothLeft, farClothLeft), farCloth.externalAcceleration);
		Assert.Equal(new Vector3(), farEmitter.localVelocity);
	}

	void AssertReset()
	{
		Assert.Equal(new Vector3(), nearCloth.externalAcceleration);
		Assert.Equal(new Vector3(), nearEmitter.localVelocity);
	}

	[Fact]
	public void ActiveUpdatePullsWhatIsInRangeAndResetsTheRest()
	{
		machine.Update();
		AssertPulled();
	}

	[Fact]
	public void OnMouseEventEKeyFlipsTheForceAndScrollingChangesItsSpeed()
	{
		machine.Active = false;
		machine.OnMouseEvent = true;
		Input.KeysDown.Add(KeyCode.E);
		machine.Update();
		// Each E press flips ForceSpeed's sign and swaps which light shows 8 and which is off.
		Assert.Equal((-2f, 0f, 8f), (machine.ForceSpeed, machine.LightA.intensity, machine.LightB.intensity));
		machine.Update();
		Assert.Equal((2f, 8f, 0f), (machine.ForceSpeed, machine.LightA.intensity, machine.LightB.intensity));

		Input.KeysDown.Clear();
		Material glass = machine.Glass.GetComponent<Renderer>().material;
		// From the glass's starting colour of all zeros, scrolling down raises ForceSpeed from 2
		// to 4 and adds 2/255 to r, g and b; scrolling up undoes both.
		Input.Axes["Mouse ScrollWheel"] = -0.1f;
		machine.Update();
		Assert.Equal(4, machine.ForceSpeed);
		Assert.Equal(new Color(2 / 255f, 2 / 255f, 2 / 255f, 0), glass.color);
		Input.Axes["Mouse ScrollWheel"] = 0.1f;
		machine.Update();
		Assert.Equal(2, machine.ForceSpeed);
		Assert.Equal(new Color(), glass.color);
	}

	[Fact]
	public void OnMouseEventPullsWhileTheRightButtonIsHeld()
	{
		machine.Active = false;
		machine.OnMouseEvent = true;
		machine.ObjDrag = 3;
		machine.ObjAnglularDrag = 4;
		Input.MouseButtons[1] = true;
		machine.Update();
		// Holding the button pulls as Active does, but the far cloth keeps its (1, 1, 1), and the
		// near body also loses gravity and takes ObjDrag and ObjAnglularDrag.
		AssertPulled(1);
		Assert.Equal((false, 3f, 4f), (near.useGravity, near.drag, near.angularDrag));
		Assert.Equal((true, 0f), (far.useGravity, far.drag));

		Input.MouseButtons[1] = false;
		machine.Update();
		// On release the near body gets gravity and zero drag back but keeps the velocity it
		// gained, and the near cloth and emitter return to zero.
		Assert.Equal((true, 0f, new Vector3(-1, 0, 0)), (near.useGravity, near.drag, near.velocity));
		AssertReset();
	}

	[Fact]
	public void OnCollisionEnterPullsAndExitResets()
	{
		machine.Active = false;
		machine.OnCollision = true;
		machine.OnCollisionEnter(new Collision { rigidbody = near });
		AssertPulled();
		machine.OnCollisionExit(new Collision { rigidbody = near });
		AssertReset();
	}

	[Fact]
	public void OnTriggerStayPullsAndExitResets()
	{
		machine.Active = false;
		machine.OnTrigger = true;
		// A null collider is passed, so the test fails if either trigger handler uses a member of
		// its argument.
		machine.OnTriggerStay(null);
		AssertPulled();
		machine.OnTriggerExit(null);
		AssertReset();
	}

	[Fact]
	public void EachModeRunsOnlyUnderItsOwnFlag()
	{
		machine.Active = false;
		machine.Update();
		machine.OnCollisionEnter(new Collision { rigidbody = near });
		machine.OnTriggerStay(null);
		Assert.Equal(new Vector3(), near.velocity);
		Assert.Equal(new Vector3(1, 1, 1), farCloth.externalAcceleration);

		machine.Active = machine.OnMouseEvent = true;
		Input.KeysDown.Add(KeyCode.E);
		// With Active on as well, E leaves ForceSpeed at 2, so the mouse mode's E handling does
		// not run alongside Active.
		machine.Update();
		Assert.Equal(2, machine.ForceSpeed);
	}

	[Fact]
	public void SelectedMachineDrawsARedWireSphereOfItsRange()
	{
		machine.transform.position = new Vector3(1, 2, 3);
		Gizmos.WireSpheres.Clear();
		machine.OnDrawGizmosSelected();
		Assert.Equal((Color.red, new Vector3(1, 2, 3), 5f), Assert.Single(Gizmos.WireSpheres));
	}
}

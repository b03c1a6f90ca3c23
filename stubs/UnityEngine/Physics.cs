// Stand-in for the Unity engine, not part of the product: bodies, cloth, particles and contacts, with no physics step.
namespace UnityEngine
{
	public static class Physics { public static Vector3 gravity = new Vector3(0, -9.81f, 0); }

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public bool useGravity = true;
		public float drag;
		public float angularDrag = 0.05f;

		// A force on a body of mass 1 over the frame's time changes its velocity.
		public void AddForce(Vector3 force) { velocity = velocity + force * Time.deltaTime; }
	}

	public class Cloth : Component { public Vector3 externalAcceleration; }
	public class ParticleEmitter : Component { public Vector3 localVelocity; }
	public class Collider : Component { }
	public class Collision { public Rigidbody rigidbody; }
}

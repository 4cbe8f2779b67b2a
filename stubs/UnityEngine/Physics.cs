// Stands in for Unity's engine: simple 2D bodies and circle triggers.
namespace UnityEngine {

	public class Rigidbody2D : Component {

		public Vector2 velocity;
		public float angularVelocity;

		Vector2 force;
		float torque;

		public void AddForce(Vector2 force)
		{
			this.force = this.force + force;
		}

		public void AddTorque(float torque)
		{
			this.torque += torque;
		}

		// Unit mass and inertia: this frame's forces change the speed, the speed moves the transform
		internal void Step(float deltaTime)
		{
			velocity = velocity + force * deltaTime;
			angularVelocity += torque * deltaTime;
			force = new Vector2();
			torque = 0;
			transform.position = transform.position + (Vector3)(velocity * deltaTime);
			transform.rotation = Quaternion.AngleAxis(angularVelocity * deltaTime, Vector3.forward) * transform.rotation;
		}
	}

	public class Collider2D : Behaviour {}

	public class CircleCollider2D : Collider2D {

		public float radius = 0.5f;
	}
}

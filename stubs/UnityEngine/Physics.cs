// Stand-in for the Unity engine's physics components (UnityEngine), written from what the game
// scripts and the start call; not Unity's code. Engine.cs moves the bodies and finds the overlaps.
using System;

namespace UnityEngine
{
	public enum ForceMode
	{
		Force,
		Impulse,
		VelocityChange,
	}

	/// <summary>
	/// A body of mass 1 with no gravity.
	/// </summary>
	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public float drag;

		public void AddForce(Vector3 force)
		{
			AddForce(force, ForceMode.Force);
		}

		public void AddForce(Vector3 force, ForceMode mode)
		{
			velocity = velocity + (mode == ForceMode.Force ? force * Engine.fixedDeltaTime : force);
		}
	}

	public class Collider : Behaviour
	{
	}

	/// <summary>
	/// A trigger box of size local units around its object's position, scaled with the object.
	/// </summary>
	public class BoxCollider : Collider
	{
		public Vector3 size = new Vector3(1, 1, 1);

		internal bool Overlaps(BoxCollider other)
		{
			Vector3 distance = transform.position - other.transform.position, reach = HalfSize() + other.HalfSize();
			return Math.Abs(distance.x) < reach.x && Math.Abs(distance.y) < reach.y && Math.Abs(distance.z) < reach.z;
		}

		Vector3 HalfSize()
		{
			Vector3 scaled = Vector3.Scale(size, transform.lossyScale);
			return new Vector3(Math.Abs(scaled.x), Math.Abs(scaled.y), Math.Abs(scaled.z)) * 0.5f;
		}
	}
}

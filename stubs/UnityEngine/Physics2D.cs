// Stand-in for the Unity engine: 2D colliders (boxes, for triggers and taps) and 2D rigid bodies (gravity and velocity).
using System;

namespace UnityEngine
{
	/// <summary>An axis-aligned box of size × the object's scale, centred at offset from the object's position.
	/// Two overlapping colliders send OnTrigger*2D when at least one belongs to a Rigidbody2D (on its object or a parent).</summary>
	public class Collider2D : Behaviour
	{
		public Vector2 size = Vector2.one;
		public Vector2 offset = Vector2.zero;

		internal override void OnAttached() { Engine.colliders.Add(this); }

		internal Rect WorldRect()
		{
			Transform t = transform;
			Vector3 centre = t.TransformPoint(new Vector3(offset.x, offset.y, 0f));
			Vector3 s = t.lossyScale;
			float w = Math.Abs(size.x * s.x), h = Math.Abs(size.y * s.y);
			return new Rect(centre.x - w * 0.5f, centre.y - h * 0.5f, w, h);
		}
	}

	/// <summary>Moves its object by velocity each frame, with gravity unless kinematic; a body that is not
	/// simulated takes no part in triggers.</summary>
	public class Rigidbody2D : Component
	{
		public bool isKinematic;
		public float gravityScale = 1f;
		internal bool simulatedFlag = true;
		internal Vector2 velocityValue = Vector2.zero;
		internal float angularVelocityValue;

		internal override void OnAttached() { Engine.ticking.Add(this); }

		public bool simulated { get { return simulatedFlag; } set { simulatedFlag = value; } }
		public Vector2 velocity { get { return velocityValue; } set { velocityValue = value; } }
		public float angularVelocity { get { return angularVelocityValue; } set { angularVelocityValue = value; } }

		internal override void Tick(float dt)
		{
			if (!simulatedFlag) return;
			if (!isKinematic) velocityValue.y -= 9.81f * gravityScale * dt;
			if (velocityValue.x == 0f && velocityValue.y == 0f && angularVelocityValue == 0f) return;
			Transform t = transform;
			t.position = t.position + new Vector3(velocityValue.x * dt, velocityValue.y * dt, 0f);
			if (angularVelocityValue != 0f) t.Rotate(0f, 0f, angularVelocityValue * dt);
		}
	}
}

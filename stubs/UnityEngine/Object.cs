// Stand-in for the Unity engine: the base Object (name, Destroy, Instantiate, "destroyed equals null").
using System;

namespace UnityEngine
{
	public class Object
	{
		[NotCopied] internal string objectName = "";
		[NotCopied] internal bool destroyed;
		[NotCopied] internal int instanceId = ++lastId;
		static int lastId;

		public virtual string name
		{
			get { return objectName; }
			set { objectName = value ?? ""; }
		}

		/// <summary>Removed at the end of the current frame (object with its children, or one component).</summary>
		public static void Destroy(Object obj)
		{
			if ((object)obj == null) return;
			Engine.QueueDestroy(obj);
		}

		/// <summary>Additive scene loads never unload anything; the flag is only kept.</summary>
		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject;
			if ((object)go == null && target is Component) go = ((Component)target).gameObject;
			if ((object)go != null) go.dontDestroyOnLoad = true;
		}

		/// <summary>Clones a GameObject (or a component's GameObject) with its children, components and serialized fields.</summary>
		public static T Instantiate<T>(T original) where T : Object
		{
			return (T)Engine.Instantiate(original, false, Vector3.zero, Quaternion.identity);
		}

		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			return (T)Engine.Instantiate(original, true, position, rotation);
		}

		public static bool operator ==(Object x, Object y)
		{
			bool xNull = (object)x == null || x.destroyed;
			bool yNull = (object)y == null || y.destroyed;
			if (xNull || yNull) return xNull && yNull;
			return ReferenceEquals(x, y);
		}

		public static bool operator !=(Object x, Object y) { return !(x == y); }

		public static implicit operator bool(Object exists) { return !(exists == null); }

		public override bool Equals(object other) { return ReferenceEquals(this, other); }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name + " (" + GetType().Name + ")"; }
	}

	/// <summary>Engine-internal: the field is bookkeeping, not state that Instantiate copies.</summary>
	[AttributeUsage(AttributeTargets.Field)]
	internal sealed class NotCopiedAttribute : Attribute { }

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class HideInInspector : Attribute { }
}

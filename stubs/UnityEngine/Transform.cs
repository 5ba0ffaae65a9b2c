// Stand-in for the Unity engine: Transform (the object tree and its poses) and RectTransform.
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Each transform stores only its local pose and parent link, and every world value (position,
	/// rotation, lossyScale) is worked out on read by walking up parentRef, so a change to any
	/// ancestor shows in its descendants at once. Reparenting moves the object between a parent's
	/// children list and the engine's root list.
	/// </summary>
	public class Transform : Component
	{
		[NotCopied] internal Transform parentRef;
		[NotCopied] internal List<Transform> children = new List<Transform>();

		internal Vector3 localPos = Vector3.zero;
		internal Quaternion localRot = Quaternion.identity;
		internal Vector3 localScl = Vector3.one;

		internal Transform() { }

		public Vector3 localPosition { get { return localPos; } set { localPos = value; } }
		public Quaternion localRotation { get { return localRot; } set { localRot = Quaternion.Normalize(value); } }
		public Vector3 localScale { get { return localScl; } set { localScl = value; } }

		public Vector3 position
		{
			get { return (object)parentRef == null ? localPos : parentRef.TransformPoint(localPos); }
			set { localPos = (object)parentRef == null ? value : parentRef.InverseTransformPoint(value); }
		}

		public Quaternion rotation
		{
			get { return (object)parentRef == null ? localRot : Quaternion.Mul(parentRef.rotation, localRot); }
			set
			{
				Quaternion q = Quaternion.Normalize(value);
				localRot = (object)parentRef == null ? q : Quaternion.Normalize(Quaternion.Mul(Quaternion.Inverse(parentRef.rotation), q));
			}
		}

		/// <summary>The object's up axis in world space.</summary>
		public Vector3 up { get { return Quaternion.Rotate(rotation, Vector3.up); } }

		public Transform parent
		{
			get { return parentRef; }
			set { SetParent(value, true); }
		}

		public Transform root
		{
			get
			{
				Transform t = this;
				while ((object)t.parentRef != null) t = t.parentRef;
				return t;
			}
		}

		public int childCount { get { return children.Count; } }

		/// <summary>A child by name, or a path of names "a/b" (inactive children too); null when absent.</summary>
		public Transform Find(string n)
		{
			Transform t = this;
			foreach (string part in n.Split('/'))
			{
				if (part.Length == 0) continue;
				Transform next = null;
				foreach (Transform c in t.children)
				{
					if (!c.destroyed && c.gameObjectRef.name == part) { next = c; break; }
				}
				if ((object)next == null) return null;
				t = next;
			}
			return t;
		}

		/// <summary>
		/// An index out of range throws the List's ArgumentOutOfRangeException in this stub, unlike
		/// Unity, which throws a UnityException saying the child is out of bounds.
		/// </summary>
		public Transform GetChild(int index) { return children[index]; }

		/// <summary>Keeps the world pose, as the engine's SetParent(parent) does.</summary>
		public void SetParent(Transform p) { SetParent(p, true); }

		internal void SetParent(Transform p, bool worldPositionStays)
		{
			if ((object)p == (object)parentRef) return;
			Vector3 wp = position;
			Quaternion wr = rotation;
			Vector3 ws = lossyScale;
			if ((object)parentRef != null) parentRef.children.Remove(this);
			else Engine.roots.Remove(gameObjectRef);
			parentRef = p;
			if ((object)p != null) p.children.Add(this);
			else if (!gameObjectRef.asset) Engine.roots.Add(gameObjectRef);
			if (worldPositionStays)
			{
				position = wp;
				rotation = wr;
				Vector3 ps = (object)p == null ? Vector3.one : p.lossyScale;
				localScl = new Vector3(Div(ws.x, ps.x), Div(ws.y, ps.y), Div(ws.z, ps.z));
			}
			Engine.Refresh(gameObjectRef);
		}

		public void SetSiblingIndex(int index)
		{
			List<Transform> list = (object)parentRef != null ? parentRef.children : null;
			if (list == null)
			{
				Engine.roots.Remove(gameObjectRef);
				Engine.roots.Insert(Mathf.Clamp(index, 0, Engine.roots.Count), gameObjectRef);
				return;
			}
			list.Remove(this);
			list.Insert(Mathf.Clamp(index, 0, list.Count), this);
		}

		public void Rotate(Vector3 eulers) { Rotate(eulers.x, eulers.y, eulers.z); }

		/// <summary>Degrees about the object's own axes.</summary>
		public void Rotate(float xAngle, float yAngle, float zAngle)
		{
			localRotation = Quaternion.Mul(localRot, Quaternion.Euler(xAngle, yAngle, zAngle));
		}

		// Engine-internal helpers.
		internal Vector3 lossyScale
		{
			get
			{
				if ((object)parentRef == null) return localScl;
				return Vector3.Scale(parentRef.lossyScale, localScl);
			}
		}

		internal Vector3 TransformPoint(Vector3 p)
		{
			Vector3 local = localPos + Quaternion.Rotate(localRot, Vector3.Scale(localScl, p));
			return (object)parentRef == null ? local : parentRef.TransformPoint(local);
		}

		internal Vector3 InverseTransformPoint(Vector3 p)
		{
			Vector3 inParent = (object)parentRef == null ? p : parentRef.InverseTransformPoint(p);
			Vector3 v = Quaternion.Rotate(Quaternion.Inverse(localRot), inParent - localPos);
			return new Vector3(Div(v.x, localScl.x), Div(v.y, localScl.y), Div(v.z, localScl.z));
		}

		static float Div(float a, float b) { return b == 0f ? 0f : a / b; }

		/// <summary>Hands the pose and place in the tree to a replacing transform (AddComponent&lt;RectTransform&gt;).</summary>
		internal void MoveTreeTo(Transform other)
		{
			other.localPos = localPos;
			other.localRot = localRot;
			other.localScl = localScl;
			other.parentRef = parentRef;
			if ((object)parentRef != null) parentRef.children[parentRef.children.IndexOf(this)] = other;
			other.children = children;
			foreach (Transform c in children) c.parentRef = other;
			children = new List<Transform>();
			parentRef = null;
			destroyed = true;
		}
	}

	/// <summary>Holds its anchors and offsets; nothing is laid out. anchoredPosition3D sets the local position.</summary>
	public class RectTransform : Transform
	{
		internal Vector2 anchorMinValue = new Vector2(0.5f, 0.5f);
		internal Vector2 anchorMaxValue = new Vector2(0.5f, 0.5f);
		internal Vector2 offsetMinValue = Vector2.zero;
		internal Vector2 offsetMaxValue = Vector2.zero;

		internal RectTransform() { }

		public Vector2 anchorMin { get { return anchorMinValue; } set { anchorMinValue = value; } }
		public Vector2 anchorMax { get { return anchorMaxValue; } set { anchorMaxValue = value; } }
		public Vector2 offsetMin { get { return offsetMinValue; } set { offsetMinValue = value; } }
		public Vector2 offsetMax { get { return offsetMaxValue; } set { offsetMaxValue = value; } }

		public Vector3 anchoredPosition3D
		{
			get { return localPos; }
			set { localPos = value; }
		}
	}
}

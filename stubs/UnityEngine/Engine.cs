// Stand-in for the Unity engine: the world, object life cycle, messages, coroutines, cloning and the frame loop (internal).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	/// <summary>
	/// Keeps the simulated world in static lists (roots, behaviours, colliders, cameras,
	/// coroutines, queued destroys and scene loads) and drives it one frame at a time through Step,
	/// which the host calls. Activation changes flow through Refresh and UpdateLife to send Awake,
	/// OnEnable and OnDisable, but only while hold is zero, so a scene or clone is assembled first
	/// and woken afterwards. Messages are found by reflection and cached per type, name and arity,
	/// and a method that returns an IEnumerator is started as a coroutine. Destroy only queues
	/// objects; the queue is emptied at the end of Step.
	/// </summary>
	internal static class Engine
	{
		internal static List<GameObject> roots = new List<GameObject>();
		internal static List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static List<Component> ticking = new List<Component>();
		internal static List<Collider2D> colliders = new List<Collider2D>();
		internal static List<Camera> cameras = new List<Camera>();
		internal static List<Coroutine> coroutines = new List<Coroutine>();
		internal static List<Object> destroyQueue = new List<Object>();
		internal static List<AsyncOperation> loads = new List<AsyncOperation>();
		internal static HashSet<long> touching = new HashSet<long>();
		internal static int hold;   // > 0 while a scene or a clone is being put together: Awake/OnEnable wait

		internal static void Clear()
		{
			roots.Clear();
			behaviours.Clear();
			ticking.Clear();
			colliders.Clear();
			cameras.Clear();
			coroutines.Clear();
			destroyQueue.Clear();
			loads.Clear();
			touching.Clear();
			hold = 0;
			MainThread.Clear();
		}

		// ---------------------------------------------------------------- life cycle

		/// <summary>Brings the object and its children up to date with their activation: Awake the first time
		/// an object is active in the hierarchy, then OnEnable/OnDisable on each switch.</summary>
		internal static void Refresh(GameObject go)
		{
			if (hold > 0 || go.destroyed) return;
			bool active = go.activeInHierarchy;
			if (active != go.wasActiveInHierarchy)
			{
				go.wasActiveInHierarchy = active;
				foreach (Component c in go.components.ToArray())
				{
					if (!(c is MonoBehaviour) && !c.destroyed) c.OnActiveChanged(active);
				}
			}
			foreach (Component c in go.components.ToArray())
			{
				if (c is MonoBehaviour) UpdateLife((MonoBehaviour)c);
			}
			foreach (Transform child in go.transformRef.children.ToArray())
			{
				Refresh(child.gameObjectRef);
			}
		}

		internal static void UpdateLife(MonoBehaviour mb)
		{
			if (hold > 0 || mb.destroyed) return;
			GameObject go = mb.gameObjectRef;
			if (!mb.awoken && go.activeInHierarchy)
			{
				mb.awoken = true;
				Call(mb, "Awake");
			}
			bool liveNow = mb.enabledFlag && !mb.destroyed && go.activeInHierarchy;
			if (liveNow == mb.live) return;
			mb.live = liveNow;
			if (!liveNow && !go.activeInHierarchy) StopCoroutines(mb);
			Call(mb, liveNow ? "OnEnable" : "OnDisable");
		}

		/// <summary>Wakes everything built while held (scene roots and their trees).</summary>
		internal static void WakeAll()
		{
			foreach (GameObject go in roots.ToArray()) Refresh(go);
		}

		// ---------------------------------------------------------------- messages

		static Dictionary<(Type, string, bool), MethodInfo> methodCache = new Dictionary<(Type, string, bool), MethodInfo>();
		static readonly object[] noArgs = new object[0];

		/// <summary>Method of that name on the type or its bases, any access; with one parameter when
		/// oneArg, else with none. Null when there is none.</summary>
		internal static MethodInfo FindMethod(Type type, string name, bool oneArg)
		{
			(Type, string, bool) key = (type, name, oneArg);
			MethodInfo found;
			if (methodCache.TryGetValue(key, out found)) return found;
			found = null;
			for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (m.Name != name || m.IsGenericMethodDefinition) continue;
					if (m.GetParameters().Length == (oneArg ? 1 : 0)) { found = m; break; }
				}
				if (found != null) break;
			}
			methodCache[key] = found;
			return found;
		}

		/// <summary>Calls a parameterless message if the behaviour has it; exceptions are logged, as the engine does.</summary>
		internal static bool Call(MonoBehaviour mb, string message)
		{
			MethodInfo m = FindMethod(mb.GetType(), message, false);
			if (m == null) return false;
			Invoke(mb, m, noArgs);
			return true;
		}

		internal static void Invoke(MonoBehaviour mb, MethodInfo m, object[] args)
		{
			try
			{
				object r = m.Invoke(mb, args);
				if (r is IEnumerator) StartCoroutine(mb, (IEnumerator)r);
			}
			catch (TargetInvocationException e)
			{
				LogException(e.InnerException ?? e);
			}
		}

		internal static void LogException(Exception e)
		{
			Debug.LogError(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);
		}

		/// <summary>Calls the named method on every MonoBehaviour of the object: the one-parameter form with the
		/// value when there is one that takes it, else the parameterless form.</summary>
		internal static void SendMessage(GameObject go, string name, object value, bool hasValue, SendMessageOptions options)
		{
			bool received = false;
			if (go.activeInHierarchy)
			{
				foreach (Component c in go.components.ToArray())
				{
					MonoBehaviour mb = c as MonoBehaviour;
					if ((object)mb == null || mb.destroyed) continue;
					MethodInfo one = FindMethod(mb.GetType(), name, true);
					if (one != null && Accepts(one.GetParameters()[0].ParameterType, value))
					{
						Invoke(mb, one, new object[] { value });
						received = true;
						continue;
					}
					MethodInfo none = FindMethod(mb.GetType(), name, false);
					if (none != null)
					{
						Invoke(mb, none, new object[0]);
						received = true;
					}
				}
			}
			if (!received && options == SendMessageOptions.RequireReceiver)
			{
				Debug.LogError("SendMessage " + name + " has no receiver!");
			}
		}

		static bool Accepts(Type t, object value)
		{
			if (value == null) return !t.IsValueType;
			return t.IsInstanceOfType(value);
		}

		/// <summary>A message to every behaviour on an active object (OnApplicationPause, ...).</summary>
		internal static void Broadcast(string name, object value, bool hasValue)
		{
			foreach (MonoBehaviour mb in behaviours.ToArray())
			{
				if (mb.destroyed || !mb.gameObjectRef.activeInHierarchy) continue;
				MethodInfo m = FindMethod(mb.GetType(), name, hasValue);
				if (m != null) Invoke(mb, m, hasValue ? new object[] { value } : new object[0]);
			}
		}

		// ---------------------------------------------------------------- coroutines

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			if (routine == null) throw new NullReferenceException("routine is null");
			if (!owner.gameObjectRef.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
				return null;
			}
			Coroutine co = new Coroutine();
			co.owner = owner;
			co.stack.Push(routine);
			coroutines.Add(co);
			Advance(co);
			return co;
		}

		/// <summary>Runs the routine until it yields something to wait for, or ends.</summary>
		static void Advance(Coroutine co)
		{
			co.waitingOn = null;
			while (co.stack.Count > 0)
			{
				IEnumerator top = co.stack.Peek();
				bool more;
				try
				{
					more = top.MoveNext();
				}
				catch (Exception e)
				{
					LogException(e);
					co.done = true;
					return;
				}
				if (!more)
				{
					co.stack.Pop();
					continue;
				}
				object y = top.Current;
				if (y is IEnumerator)
				{
					co.stack.Push((IEnumerator)y);
					continue;
				}
				if (y is WaitForSeconds)
				{
					co.waitingOn = y;
					co.resumeTime = Time.timeValue + ((WaitForSeconds)y).seconds;
				}
				else if (y is AsyncOperation || y is Coroutine || y is WaitForEndOfFrame)
				{
					co.waitingOn = y;
				}
				else
				{
					co.resumeFrame = Time.frame + 1;
				}
				return;
			}
			co.done = true;
		}

		static bool Ready(Coroutine co)
		{
			if (co.waitingOn is WaitForSeconds) return Time.timeValue >= co.resumeTime;
			if (co.waitingOn is AsyncOperation) return ((AsyncOperation)co.waitingOn).isDone;
			if (co.waitingOn is Coroutine) return ((Coroutine)co.waitingOn).done;
			if (co.waitingOn is WaitForEndOfFrame) return false;
			return Time.frame >= co.resumeFrame;
		}

		static void RunCoroutines()
		{
			foreach (Coroutine co in coroutines.ToArray())
			{
				if (co.done) continue;
				if (co.owner.destroyed || !co.owner.gameObjectRef.activeInHierarchy)
				{
					co.done = true;
					continue;
				}
				if (Ready(co)) Advance(co);
			}
			coroutines.RemoveAll(c => c.done);
		}

		/// <summary>The coroutines waiting for the end of the frame go on.</summary>
		static void RunEndOfFrame()
		{
			foreach (Coroutine co in coroutines.ToArray())
			{
				if (!co.done && co.waitingOn is WaitForEndOfFrame && !co.owner.destroyed && co.owner.gameObjectRef.activeInHierarchy) Advance(co);
			}
		}

		static void StopCoroutines(MonoBehaviour mb)
		{
			foreach (Coroutine co in coroutines)
			{
				if ((object)co.owner == (object)mb) co.done = true;
			}
		}

		// ---------------------------------------------------------------- destroy

		internal static void QueueDestroy(Object obj)
		{
			if (obj.destroyed || destroyQueue.Contains(obj)) return;
			destroyQueue.Add(obj);
		}

		internal static void ProcessDestroys()
		{
			while (destroyQueue.Count > 0)
			{
				Object[] batch = destroyQueue.ToArray();
				destroyQueue.Clear();
				foreach (Object obj in batch)
				{
					if (obj.destroyed) continue;
					if (obj is GameObject) DestroyTree((GameObject)obj, true);
					else if (obj is Transform) Debug.LogError("Destroying the transform component is not permitted.");
					else if (obj is Component) DestroyComponent((Component)obj);
					else obj.destroyed = true;
				}
			}
		}

		static void DestroyTree(GameObject go, bool detach)
		{
			foreach (Transform child in go.transformRef.children.ToArray()) DestroyTree(child.gameObjectRef, false);
			foreach (Component c in go.components.ToArray())
			{
				if (!(c is Transform)) DestroyComponent(c);
			}
			if (detach)
			{
				Transform p = go.transformRef.parentRef;
				if ((object)p != null) p.children.Remove(go.transformRef);
				else roots.Remove(go);
			}
			go.transformRef.destroyed = true;
			go.destroyed = true;
		}

		static void DestroyComponent(Component c)
		{
			if (c.destroyed) return;
			MonoBehaviour mb = c as MonoBehaviour;
			if ((object)mb != null)
			{
				if (mb.live)
				{
					mb.live = false;
					Call(mb, "OnDisable");
				}
				if (mb.awoken) Call(mb, "OnDestroy");
				StopCoroutines(mb);
				behaviours.Remove(mb);
			}
			c.gameObjectRef.components.Remove(c);
			ticking.Remove(c);
			if (c is Collider2D) colliders.Remove((Collider2D)c);
			if (c is Camera) cameras.Remove((Camera)c);
			c.destroyed = true;
		}

		// ---------------------------------------------------------------- instantiate

		internal static Object Instantiate(Object original, bool placed, Vector3 position, Quaternion rotation)
		{
			if ((object)original == null || original.destroyed) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject srcGo = original as GameObject;
			if ((object)srcGo == null && original is Component) srcGo = ((Component)original).gameObjectRef;
			if ((object)srcGo == null)
			{
				Object copy = (Object)MemberwiseCopy(original);
				copy.name = original.name + "(Clone)";
				return copy;
			}
			Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			GameObject clone;
			hold++;
			try
			{
				clone = CloneTree(srcGo, null, map);
				clone.name = srcGo.name + "(Clone)";
				foreach (KeyValuePair<object, object> pair in map)
				{
					if (pair.Key is Component) CopyFields((Component)pair.Key, (Component)pair.Value, map);
				}
				Transform t = clone.transformRef;
				t.localPos = placed ? position : srcGo.transformRef.position;
				t.localRot = placed ? Quaternion.Normalize(rotation) : srcGo.transformRef.rotation;
				t.localScl = srcGo.transformRef.lossyScale;
			}
			finally
			{
				hold--;
			}
			Refresh(clone);
			if (original is Component) return (Object)map[original];
			return clone;
		}

		static GameObject CloneTree(GameObject src, Transform parent, Dictionary<object, object> map)
		{
			GameObject go = new GameObject(src.name, parent, false);
			go.active = src.active;
			go.tagName = src.tagName;
			map[src] = go;
			foreach (Component c in src.components)
			{
				if (c.destroyed) continue;
				if (c is Transform)
				{
					if (c is RectTransform) go.AddComponent(typeof(RectTransform));
					map[c] = go.transformRef;
					continue;
				}
				Component copy = (Component)Activator.CreateInstance(c.GetType(), true);
				go.Attach(copy);
				map[c] = copy;
			}
			foreach (Transform child in src.transformRef.children)
			{
				if (!child.destroyed) CloneTree(child.gameObjectRef, go.transformRef, map);
			}
			return go;
		}

		static object MemberwiseCopy(object o)
		{
			MethodInfo m = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);
			return m.Invoke(o, null);
		}

		static bool IsEngineType(Type t)
		{
			return t.Namespace != null && t.Namespace.StartsWith("UnityEngine", StringComparison.Ordinal);
		}

		/// <summary>Engine components copy all their state; game components copy what the engine serializes:
		/// public fields of serializable types (arrays, lists and [Serializable] classes copied deeply).
		/// References to objects inside the cloned tree point at their clones.</summary>
		static void CopyFields(Component src, Component dst, Dictionary<object, object> map)
		{
			for (Type t = src.GetType(); t != null && t != typeof(Object); t = t.BaseType)
			{
				bool engine = IsEngineType(t);
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.IsDefined(typeof(NotCopiedAttribute), false) || f.IsInitOnly) continue;
					// Only public fields of game components are copied here; Unity also copies
					// private fields marked [SerializeField], which this stub leaves as the
					// clone's constructor set them.
					if (!engine && (!f.IsPublic || f.IsDefined(typeof(NonSerializedAttribute), false))) continue;
					bool ok;
					object v = CloneValue(f.GetValue(src), map, 0, out ok);
					if (ok) f.SetValue(dst, v);
					else if (engine) f.SetValue(dst, f.GetValue(src));
				}
			}
			dst.OnCloned();
		}

		static object CloneValue(object v, Dictionary<object, object> map, int depth, out bool ok)
		{
			ok = true;
			if (v == null) return null;
			if (v is Object)
			{
				object mapped;
				return map.TryGetValue(v, out mapped) ? mapped : v;
			}
			Type t = v.GetType();
			if (t.IsPrimitive || t.IsEnum || v is string || v is decimal) return v;
			if (t.IsValueType) return v;
			if (depth > 10) { ok = false; return null; }
			if (t.IsArray)
			{
				Array a = (Array)v;
				if (a.Rank != 1) { ok = false; return null; }
				Array copy = Array.CreateInstance(t.GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++)
				{
					bool eok;
					copy.SetValue(CloneValue(a.GetValue(i), map, depth + 1, out eok), i);
					if (!eok) { ok = false; return null; }
				}
				return copy;
			}
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
			{
				IList src = (IList)v;
				IList copy = (IList)Activator.CreateInstance(t);
				foreach (object e in src)
				{
					bool eok;
					copy.Add(CloneValue(e, map, depth + 1, out eok));
					if (!eok) { ok = false; return null; }
				}
				return copy;
			}
			if (t.IsDefined(typeof(SerializableAttribute), false) && !typeof(Delegate).IsAssignableFrom(t) && t.Assembly != typeof(object).Assembly)
			{
				object copy = RuntimeHelpers.GetUninitializedObject(t);
				for (Type bt = t; bt != null && bt != typeof(object); bt = bt.BaseType)
				{
					foreach (FieldInfo f in bt.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						bool fok;
						object fv = CloneValue(f.GetValue(v), map, depth + 1, out fok);
						f.SetValue(copy, fok ? fv : f.GetValue(v));
					}
				}
				return copy;
			}
			ok = false;
			return null;
		}

		// ---------------------------------------------------------------- frame loop

		/// <summary>One frame: tasks queued to the main thread, scene loads, Start, physics and input messages, Update,
		/// coroutines, LateUpdate, coroutines waiting for the end of the frame, destroys. Called on the main thread
		/// (MainThread.Run).</summary>
		internal static void Step(float dt)
		{
			Time.Advance(dt);
			MainThread.Drain();
			Input.BeginFrame();
			ProcessLoads();
			RunStarts();
			foreach (Component c in ticking.ToArray())
			{
				if (!c.destroyed && c.gameObjectRef.activeInHierarchy) c.Tick(Time.deltaTime);
			}
			Physics2DStep();
			Input.DeliverPointer();
			RunStarts();
			foreach (MonoBehaviour mb in behaviours.ToArray())
			{
				if (mb.live && mb.started && !mb.destroyed) Call(mb, "Update");
			}
			RunCoroutines();
			foreach (MonoBehaviour mb in behaviours.ToArray())
			{
				if (mb.live && mb.started && !mb.destroyed) Call(mb, "LateUpdate");
			}
			RunEndOfFrame();
			ProcessDestroys();
			Input.EndFrame();
			PlayerPrefs.SaveIfChanged();
		}

		static void RunStarts()
		{
			bool any = true;
			while (any)
			{
				any = false;
				foreach (MonoBehaviour mb in behaviours.ToArray())
				{
					if (mb.live && !mb.started && !mb.destroyed)
					{
						mb.started = true;
						any = true;
						Call(mb, "Start");
					}
				}
			}
		}

		static void ProcessLoads()
		{
			foreach (AsyncOperation op in loads.ToArray())
			{
				op.framesWaited++;
				if (op.progressValue < 0.9f)
				{
					// Progress grows by a fixed EngineHost.loadProgressPerFrame each frame instead
					// of following real loading work, and the scene is built all at once in the
					// first frame that finds progress already at 0.9.
					op.progressValue = Math.Min(0.9f, op.framesWaited * EngineHost.loadProgressPerFrame);
					continue;
				}
				loads.Remove(op);
				EngineHost.BuildScene(op.sceneIndex);
				op.progressValue = 1f;
				op.isDone = true;
			}
		}

		// ---------------------------------------------------------------- 2D physics and pointer

		/// <summary>The Rigidbody2D on the collider's object or its nearest parent that has one; null when none.</summary>
		static Rigidbody2D Body(Collider2D c)
		{
			for (Transform t = c.transform; (object)t != null; t = t.parentRef)
			{
				Rigidbody2D rb = t.gameObjectRef.GetComponent<Rigidbody2D>();
				if ((object)rb != null) return rb;
			}
			return null;
		}

		/// <summary>Active enabled colliders, except those of a body that is not simulated; withBody tells
		/// which ones belong to a Rigidbody2D.</summary>
		static List<Collider2D> LiveColliders(List<bool> withBody)
		{
			List<Collider2D> list = new List<Collider2D>();
			foreach (Collider2D c in colliders)
			{
				if (c.destroyed || !c.enabledFlag || !c.gameObjectRef.activeInHierarchy) continue;
				Rigidbody2D rb = Body(c);
				if ((object)rb != null && !rb.simulatedFlag) continue;
				list.Add(c);
				if (withBody != null) withBody.Add((object)rb != null);
			}
			return list;
		}

		/// <summary>OnTriggerEnter2D the first frame two colliders overlap, OnTriggerStay2D while they still do.
		/// As in the engine, a pair counts only when at least one of the two has a Rigidbody2D.</summary>
		static void Physics2DStep()
		{
			List<bool> withBody = new List<bool>();
			List<Collider2D> live = LiveColliders(withBody);
			Rect[] boxes = new Rect[live.Count];
			for (int i = 0; i < live.Count; i++) boxes[i] = live[i].WorldRect();
			HashSet<long> now = new HashSet<long>();
			List<Collider2D[]> enters = new List<Collider2D[]>();
			List<Collider2D[]> stays = new List<Collider2D[]>();
			for (int i = 0; i < live.Count; i++)
			{
				if (!withBody[i]) continue;
				for (int j = 0; j < live.Count; j++)
				{
					if (j == i || (withBody[j] && j < i)) continue;
					if ((object)live[i].gameObjectRef == (object)live[j].gameObjectRef) continue;
					// Overlap is an axis-aligned Rect test on WorldRect; Unity's 2D physics tests
					// the colliders' actual shapes, including rotation.
					if (!Overlap(boxes[i], boxes[j])) continue;
					long key = PairKey(live[i], live[j]);
					if (!now.Add(key)) continue;
					if (touching.Contains(key)) stays.Add(new Collider2D[] { live[i], live[j] });
					else enters.Add(new Collider2D[] { live[i], live[j] });
				}
			}
			// Only enter and stay messages are produced: a pair that stops overlapping just drops
			// out of touching with no OnTriggerExit2D, unlike Unity, which sends one.
			touching = now;
			foreach (Collider2D[] p in enters) { SendTrigger(p[0], p[1], "OnTriggerEnter2D"); SendTrigger(p[1], p[0], "OnTriggerEnter2D"); }
			foreach (Collider2D[] p in stays) { SendTrigger(p[0], p[1], "OnTriggerStay2D"); SendTrigger(p[1], p[0], "OnTriggerStay2D"); }
		}

		static long PairKey(Collider2D a, Collider2D b)
		{
			long x = a.instanceId, y = b.instanceId;
			return x < y ? (x << 32) | (uint)y : (y << 32) | (uint)x;
		}

		static bool Overlap(Rect a, Rect b)
		{
			return a.x < b.x + b.width && b.x < a.x + a.width && a.y < b.y + b.height && b.y < a.y + a.height;
		}

		static void SendTrigger(Collider2D to, Collider2D other, string message)
		{
			if (to.destroyed || !to.gameObjectRef.activeInHierarchy) return;
			foreach (Component c in to.gameObjectRef.components.ToArray())
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if ((object)mb == null || mb.destroyed) continue;
				MethodInfo m = FindMethod(mb.GetType(), message, true);
				if (m != null) Invoke(mb, m, new object[] { other });
			}
		}

		/// <summary>The collider under a screen point: cameras by depth, highest first; nearest collider to the camera.</summary>
		internal static Collider2D HitCollider(Vector3 screenPoint)
		{
			List<Camera> cams = new List<Camera>();
			foreach (Camera cam in cameras)
			{
				if (!cam.destroyed && cam.isActiveAndEnabled) cams.Add(cam);
			}
			cams.Sort((a, b) => b.depth.CompareTo(a.depth));
			List<Collider2D> live = LiveColliders(null);
			foreach (Camera cam in cams)
			{
				if (!cam.PixelRectContains(screenPoint)) continue;
				Ray ray = cam.ScreenPointToRay(screenPoint);
				Collider2D best = null;
				float bestDistance = float.MaxValue;
				foreach (Collider2D c in live)
				{
					float z = c.transform.position.z;
					if (Math.Abs(ray.direction.z) < 1E-06f) continue;
					float d = (z - ray.origin.z) / ray.direction.z;
					if (d < 0f) continue;
					if (!c.WorldRect().Contains(ray.GetPoint(d))) continue;
					if (d < bestDistance) { best = c; bestDistance = d; }
				}
				if ((object)best != null) return best;
			}
			return null;
		}

		internal static void SendToLive(GameObject go, string message)
		{
			foreach (Component c in go.components.ToArray())
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if ((object)mb != null && mb.live && !mb.destroyed) Call(mb, message);
			}
		}
	}
}

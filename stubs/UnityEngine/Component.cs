// Stand-in for the Unity engine: Component, Behaviour, MonoBehaviour and the yield instructions.
using System.Collections;

namespace UnityEngine
{
	public class Component : Object
	{
		[NotCopied] internal GameObject gameObjectRef;

		public Transform transform { get { return gameObjectRef.transformRef; } }
		public GameObject gameObject { get { return gameObjectRef; } }
		public string tag { get { return gameObjectRef.tag; } }

		public override string name
		{
			get { return gameObjectRef != null ? gameObjectRef.name : objectName; }
			set { if ((object)gameObjectRef != null) gameObjectRef.name = value; else objectName = value; }
		}

		public T GetComponent<T>() { return gameObjectRef.GetComponent<T>(); }
		public T[] GetComponents<T>() { return gameObjectRef.GetComponents<T>(); }

		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			Engine.SendMessage(gameObjectRef, methodName, value, true, options);
		}

		// Engine-internal hooks for engine components.
		internal virtual void OnAttached() { }
		internal virtual void OnActiveChanged(bool nowActive) { }
		internal virtual void OnCloned() { }
		internal virtual void Tick(float dt) { }
	}

	public class Behaviour : Component
	{
		internal bool enabledFlag = true;

		public bool enabled
		{
			get { return enabledFlag; }
			set
			{
				if (enabledFlag == value) return;
				enabledFlag = value;
				if (this is MonoBehaviour) Engine.UpdateLife((MonoBehaviour)this);
			}
		}

		public bool isActiveAndEnabled
		{
			get { return enabledFlag && !destroyed && gameObjectRef.activeInHierarchy; }
		}
	}

	/// <summary>Messages (Awake, Start, Update, ...) are found by name, any access, and called by the Engine.</summary>
	public class MonoBehaviour : Behaviour
	{
		[NotCopied] internal bool awoken;
		[NotCopied] internal bool live;      // OnEnable sent, OnDisable not yet
		[NotCopied] internal bool started;

		/// <summary>Runs the routine up to its first yield now; null does nothing and returns null.</summary>
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			return Engine.StartCoroutine(this, routine);
		}
	}

	public class YieldInstruction { }

	/// <summary>A running routine (stack of nested enumerators) and what it waits for.</summary>
	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal System.Collections.Generic.Stack<IEnumerator> stack = new System.Collections.Generic.Stack<IEnumerator>();
		internal object waitingOn;
		internal int resumeFrame;
		internal float resumeTime;
		internal bool done;

		internal Coroutine() { }
	}

	/// <summary>Waits the given seconds of scaled time.</summary>
	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	/// <summary>Resumes after the frame's LateUpdate (the next frame's, when yielded between frames).</summary>
	public sealed class WaitForEndOfFrame : YieldInstruction { }

	/// <summary>A scene load: progress rises to 0.9 and is held there until the scene is built, then 1 and isDone.</summary>
	public class AsyncOperation : YieldInstruction
	{
		internal float progressValue;
		internal int sceneIndex;
		internal int framesWaited;

		internal AsyncOperation() { }

		public float progress { get { return progressValue; } }
		public bool isDone { get; internal set; }
	}
}

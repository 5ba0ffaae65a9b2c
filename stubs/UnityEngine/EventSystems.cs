// Stand-in for the Unity engine: the event trigger, the UI raycast and UnityEvent (UnityEngine.EventSystems,
// UnityEngine.Events).
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
	public delegate void UnityAction<T0>(T0 arg0);

	public abstract class UnityEvent<T0>
	{
		internal List<UnityAction<T0>> listeners = new List<UnityAction<T0>>();

		public void AddListener(UnityAction<T0> call) { listeners.Add(call); }

		internal void Invoke(T0 arg0)
		{
			foreach (UnityAction<T0> call in listeners.ToArray()) call(arg0);
		}
	}
}

namespace UnityEngine.EventSystems
{
	public class BaseEventData { }

	public class PointerEventData : BaseEventData
	{
		internal Vector2 deltaValue;
		internal Vector2 positionValue;

		internal PointerEventData() { }

		public PointerEventData(EventSystem eventSystem) { }

		public Vector2 delta { get { return deltaValue; } }
		public Vector2 position { get { return positionValue; } set { positionValue = value; } }
	}

	public struct RaycastResult
	{
		public GameObject gameObject { get; set; }
	}

	/// <summary>The UI raycast: nothing is laid out here, so the host says which UI objects cover a
	/// screen point (EngineHost.uiRaycast), topmost first.</summary>
	public class EventSystem
	{
		public static EventSystem current { get; } = new EventSystem();

		public void RaycastAll(PointerEventData eventData, List<RaycastResult> raycastResults)
		{
			raycastResults.Clear();
			if (EngineHost.uiRaycast == null) return;
			foreach (GameObject go in EngineHost.uiRaycast(eventData.position))
				raycastResults.Add(new RaycastResult { gameObject = go });
		}
	}

	public enum EventTriggerType
	{
		EndDrag = 14
	}

	/// <summary>There is no UI hit testing: a drag that ends (the pointer moved 10 pixels or more while held)
	/// is handed to every active EventTrigger's EndDrag entries.</summary>
	public class EventTrigger : MonoBehaviour
	{
		internal List<Entry> entries = new List<Entry>();

		public List<Entry> triggers { get { return entries; } }

		public class TriggerEvent : UnityEngine.Events.UnityEvent<BaseEventData>
		{
			public TriggerEvent() { }
		}

		public class Entry
		{
			public EventTriggerType eventID = EventTriggerType.EndDrag;
			public TriggerEvent callback = new TriggerEvent();

			public Entry() { }
		}

		internal static void EndDragAll(Vector3 position, Vector2 delta)
		{
			foreach (MonoBehaviour mb in Engine.behaviours.ToArray())
			{
				EventTrigger trigger = mb as EventTrigger;
				if ((object)trigger == null || !trigger.live || trigger.destroyed) continue;
				PointerEventData data = new PointerEventData();
				data.positionValue = new Vector2(position.x, position.y);
				data.deltaValue = delta;
				foreach (Entry e in trigger.entries.ToArray())
				{
					if (e.eventID != EventTriggerType.EndDrag || e.callback == null) continue;
					try
					{
						e.callback.Invoke(data);
					}
					catch (Exception ex)
					{
						Engine.LogException(ex);
					}
				}
			}
		}
	}
}

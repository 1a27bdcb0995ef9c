// Stand-in for the Unity engine's UI, events and event system (UnityEngine.UI, UnityEngine.Events,
// UnityEngine.EventSystems), which do not run here: only the members that src/ calls. The host
// (example/) plays the engine's input module and calls EventTrigger's entry points.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.UI
{
	public class Image : Behaviour
	{
		public Sprite sprite;
		public Color color = Color.white;
		private float fadeFrom = 1, fadeTo = 1;
		private double fadeStart, fadeDuration;

		/// The alpha it shows: its color's, times the cross-fade's.
		public float alpha => color.a * Faded();

		private float Faded() => fadeDuration <= 0 ? fadeTo
			: fadeFrom + (fadeTo - fadeFrom) * (float)Math.Min(1, (Engine.time - fadeStart) / fadeDuration);

		/// Fades the alpha it shows over duration seconds of the clock; enabled stays as it is.
		public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale)
		{
			fadeFrom = Faded();
			fadeTo = alpha;
			fadeStart = Engine.time;
			fadeDuration = duration;
		}
	}
}

namespace UnityEngine.Events
{
	public delegate void UnityAction<T0>(T0 arg0);

	public class UnityEvent<T0>
	{
		private List<UnityAction<T0>> listeners = new List<UnityAction<T0>>();

		public void AddListener(UnityAction<T0> call) => listeners.Add(call);

		/// A listener whose target behaviour was destroyed is skipped, as in the engine.
		public void Invoke(T0 arg0)
		{
			foreach (var l in listeners.ToList())
				if (!(l.Target is Object o && o.destroyed)) Engine.RunScript(() => l(arg0));
		}
	}
}

namespace UnityEngine.EventSystems
{
	public class BaseEventData
	{
	}

	public class PointerEventData : BaseEventData
	{
		public Vector2 delta;
	}

	public enum EventTriggerType { PointerClick, Drag, EndDrag }

	public class EventTrigger : MonoBehaviour
	{
		public class TriggerEvent : Events.UnityEvent<BaseEventData> { }

		public class Entry
		{
			public EventTriggerType eventID;
			public TriggerEvent callback = new TriggerEvent();
		}

		public List<Entry> triggers = new List<Entry>();

		private void Execute(EventTriggerType id, BaseEventData data)
		{
			foreach (var e in triggers.ToList())
				if (e.eventID == id) e.callback.Invoke(data);
		}

		public void OnPointerClick(PointerEventData eventData) => Execute(EventTriggerType.PointerClick, eventData);
		public void OnDrag(PointerEventData eventData) => Execute(EventTriggerType.Drag, eventData);
		public void OnEndDrag(PointerEventData eventData) => Execute(EventTriggerType.EndDrag, eventData);
	}
}

/*
 * Forwards every drag on this object to acoes as a chamarSwipe message; FlexibleExtensions
 * registers a callback for one EventTriggerType.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/// <summary>
/// Unity adds an EventTrigger alongside this component, so GetComponent in Start finds one.
/// </summary>
[RequireComponent(typeof(EventTrigger))]

public class swipe01 : MonoBehaviour {

	public GameObject acoes;
	public string objeto;

	//dados da peça
	private EventTrigger _eventTrigger;

	private Image[] dadosPeca;
	private string[] objetos;

	void Start () {

		_eventTrigger = GetComponent<EventTrigger>();
		_eventTrigger.AddEventTrigger(OnSwipe, EventTriggerType.Drag);

	}

	void OnSwipe (BaseEventData data) {
		acoes.SendMessage("chamarSwipe");
	}

}

public static class FlexibleExtensions {
	
	public static void AddEventTrigger(this EventTrigger trigger, UnityEngine.Events.UnityAction<BaseEventData> action, EventTriggerType triggerID) {

		// Each call adds a new entry, so registering the same type twice runs the action twice per
		// event.
		EventTrigger.Entry entry = new EventTrigger.Entry() { callback = new EventTrigger.TriggerEvent() };
		entry.callback.AddListener(action);
		entry.eventID = triggerID;
		trigger.triggers.Add(entry);
		
	}

}

/*
 * Forwards each tap on its object to the game object in acoes, whose testarFim gets a one-element
 * array holding objeto.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

[RequireComponent(typeof(EventTrigger))]

public class click01 : MonoBehaviour {

	public GameObject acoes;
	public string objeto;

	private EventTrigger _eventTrigger;

	void Start () {

		_eventTrigger = GetComponent<EventTrigger>();
		_eventTrigger.AddEventTrigger(OnClick, EventTriggerType.PointerClick);

	}

	// dados[0] é o id do objeto clicado
	void OnClick (BaseEventData data) {
		acoes.SendMessage("testarFim", new string[]{objeto});
	}

}

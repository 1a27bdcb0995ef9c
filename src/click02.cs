using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

[RequireComponent(typeof(EventTrigger))]

public class click02 : MonoBehaviour {

	public GameObject acoes;
	// face da carta
	public string objeto;
	public Image interno;

	private EventTrigger _eventTrigger;

	void Start () {

		_eventTrigger = GetComponent<EventTrigger>();
		_eventTrigger.AddEventTrigger(OnClick, EventTriggerType.PointerClick);

	}

	// A face vem antes, pois testarFim compara a face que receberObjeto guardou.
	void OnClick (BaseEventData data) {
		acoes.SendMessage("receberObjeto", new string[]{objeto});
		acoes.SendMessage("testarFim", new Image[]{interno, GetComponent<Image>()});
	}

}

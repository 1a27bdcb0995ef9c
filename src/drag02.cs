/*
 * Lets a UI piece be dragged and, on release, snaps it onto the correct target or onto the first
 * other target in range, then reports the result to the acoes object. Start hands OnDrag and
 * EndDrag to AddEventTrigger for the Drag and EndDrag events. Both range tests measure from
 * areaColisao, not from Peca.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;

[RequireComponent(typeof(EventTrigger))]
public class drag02 : MonoBehaviour
{
	public GameObject Peca;
	public GameObject areaColisao;
	public GameObject alvoCerto;
	public GameObject acoes;
	public GameObject[] alvosColisao;
	public string nomeArray = "-";
	public int indiceArray, sensibilidade = 15;

	private EventTrigger _eventTrigger;
	private string[] dadosPeca;

	void Start()
	{
		_eventTrigger = GetComponent<EventTrigger>();

		_eventTrigger.AddEventTrigger(OnDrag, EventTriggerType.Drag);
		_eventTrigger.AddEventTrigger(EndDrag, EventTriggerType.EndDrag);
	}

	void OnDrag(BaseEventData data)
	{
		PointerEventData pData = (PointerEventData)data;

		Peca.transform.Translate(pData.delta);
		// Index childCount is one past the last child, so the piece becomes its parent's last
		// child and draws above its siblings.
		Peca.transform.SetSiblingIndex(Peca.transform.parent.childCount);
	}

	void EndDrag(BaseEventData data)
	{
		// Slot 2 holds the result: "1" for the correct target, "0" for another target. A drop near
		// no target sends nothing and leaves the piece where it was released.
		dadosPeca = new string[]{nomeArray, indiceArray.ToString(), ""};
		if (Vector2.Distance(areaColisao.transform.position,alvoCerto.transform.position)<sensibilidade)
		{
			// Subtracting areaColisao's local offset puts the collision area on the target. For a
			// target at (200,100) and an offset of (20,-10), Peca moves to (180,110).
			Peca.transform.position = new Vector2(alvoCerto.transform.position.x - areaColisao.transform.localPosition.x, alvoCerto.transform.position.y - areaColisao.transform.localPosition.y);
			dadosPeca[2]="1";
			acoes.SendMessage("testarFim",dadosPeca);
		}
		else 
		{
			foreach (GameObject t in alvosColisao)
			{
				if (Vector2.Distance(areaColisao.transform.position,t.transform.position)<sensibilidade)
				{
					dadosPeca[2]="0";
					acoes.SendMessage("testarFim",dadosPeca);
					Peca.transform.position = new Vector2(t.transform.position.x - areaColisao.transform.localPosition.x, t.transform.position.y - areaColisao.transform.localPosition.y);
					break;
				}
			}
		}
	}
}

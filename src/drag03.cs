/*
 * Snaps a dragged piece onto a target the same way as drag02, but every release sends testarFim
 * exactly once. The result is "1" for the correct target, "0" for the first other target within
 * sensibilidade, and "2" when no target is close enough.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;

[RequireComponent(typeof(EventTrigger))]
public class drag03 : MonoBehaviour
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
		Peca.transform.SetSiblingIndex(Peca.transform.parent.childCount);
	}

	void EndDrag(BaseEventData data)
	{
		// The fourth slot is never filled here; receivers read the result from index 2.
		dadosPeca = new string[]{nomeArray, indiceArray.ToString(), null, null};
		// With sensibilidade 15, an area at (100,50) and a target at (110,58) are about 12.8
		// apart, so the piece snaps.
		if (Vector2.Distance(areaColisao.transform.position,alvoCerto.transform.position)<sensibilidade)
		{
			Peca.transform.position = new Vector2(alvoCerto.transform.position.x - areaColisao.transform.localPosition.x, alvoCerto.transform.position.y - areaColisao.transform.localPosition.y);
			dadosPeca[2]="1";
			acoes.SendMessage("testarFim",dadosPeca);
		}
		else 
		{
			foreach (GameObject t in alvosColisao)
			{
				// Targets are tested in array order, so where ranges overlap the earliest entry
				// wins.
				if (Vector2.Distance(areaColisao.transform.position,t.transform.position)<sensibilidade)
				{
					dadosPeca[2]="0";
					acoes.SendMessage("testarFim",dadosPeca);
					Peca.transform.position = new Vector2(t.transform.position.x - areaColisao.transform.localPosition.x, t.transform.position.y - areaColisao.transform.localPosition.y);
					// return rather than break, so the fallback report below is skipped after a
					// hit.
					return;
				}
			}
			// No target in range: "2" is sent once.
			dadosPeca[2]="2";
			acoes.SendMessage("testarFim",dadosPeca);
		}
	}
}

/*
 * Runs an eight-card memory board. Start shuffles the cards into an eight-slot table, hides every
 * object named "interno" after five seconds, and opens input at 5.5 seconds so the faces can be
 * seen first. receberObjeto must store the clicked card's value in atual before each testarFim
 * call. testarFim compares that value with the first pick: a match plays loc2 and removes both
 * cards' click02 components, while a mismatch plays loc3 and hides both faces 1.5 seconds later.
 * Four matches call fimJogo(3).
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class game_03_004 : gameGenerico {

	public AudioSource loc1;
	public AudioSource loc2;
	public AudioSource loc3;

	public Image peca1;
	public Image peca2;
	public Image peca3;
	public Image peca4;
	public Image peca5;
	public Image peca6;
	public Image peca7;
	public Image peca8;

	/// <summary>
	/// Input gate. testarFim clears it on entry and sets it again only when the board is ready, so
	/// clicks during a mismatch's 1.5-second reveal are dropped.
	/// </summary>
	private bool start;
	
	private string atual;
	private string anterior;
	private Image img_anterior;
	private Image peca_anterior;

	private int contaAcerto;
	private int contaClick;

	// Use this for initialization
	void Start () {

		posicoes = new int[8,2];
		posicoes[0,0] = -324;
		posicoes[0,1] = 110;
		posicoes[1,0] = -112;
		posicoes[1,1] = 110;
		posicoes[2,0] = 101;
		posicoes[2,1] = 110;
		posicoes[3,0] = 314;
		posicoes[3,1] = 110;
		posicoes[4,0] = -324;
		posicoes[4,1] = -142;
		posicoes[5,0] = -112;
		posicoes[5,1] = -142;
		posicoes[6,0] = 101;
		posicoes[6,1] = -142;
		posicoes[7,0] = 314;
		posicoes[7,1] = -142;

		loc1.Play();
		
		Image[] pecasX = new Image[8] {peca1,peca2,peca3,peca4,peca5,peca6,peca7,peca8};
		sortearPosicoes(pecasX,8);

		StartCoroutine(esconder(5));

		StartCoroutine(iniciarJogo());

	}
	
	void testarFim(Image[] dados) {
		
		if (start) {
			start = false;
			
			if (contaClick == 0) {
				dados[0].enabled = true;
				img_anterior = dados[0];
				peca_anterior = dados[1];
				anterior = atual;
				contaClick = contaClick + 1;
				start = true;
				
			} else {
				
				// A second click on the same card is detected by the name of dados[1]; it keeps
				// the first pick and only reopens the gate.
				if (dados[1].name != peca_anterior.name) {
					contaClick = 0;
					
					dados[0].enabled = true;
					if (atual == anterior) {
						paraLocucoes();
						loc2.Play();
						contaAcerto = contaAcerto + 1;

						start = true;

						Destroy (peca_anterior.GetComponent<click02>());
						Destroy (dados[1].GetComponent<click02>());
					} else {

						paraLocucoes();
						loc3.Play();
						StartCoroutine(esconderCarta(img_anterior));
						StartCoroutine(esconderCarta(dados[0]));
					}
					
				} else {
					start = true;
				}
			}
			
			if (contaAcerto == 4) {
				StartCoroutine(fimJogo(3));
			}
			
		}
	}
	
	void receberObjeto(string[] dados) {
		atual = dados[0];
	}

	void paraLocucoes() {
		loc1.Stop();
		loc2.Stop();
		loc3.Stop();
	}

	IEnumerator esconder(int tempo) {
		yield return new WaitForSeconds(tempo);
		GameObject[] objetos = (GameObject[])FindObjectsOfType(typeof(GameObject));
		foreach (GameObject go in objetos) {
			if (go.name == "interno") {
				go.GetComponent<Image>().enabled = false;
			}
		}
	}

	IEnumerator esconderCarta(Image img) {

		yield return new WaitForSeconds(1.5f);

		start = true;
		img.enabled = false;

	}

	IEnumerator iniciarJogo() {

		yield return new WaitForSeconds(5.5f);
		
		start = true;


	}
}

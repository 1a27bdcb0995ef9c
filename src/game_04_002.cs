/*
 * Handles five shuffled pieces, counting answers whose dados[2] is 1. Each such answer plays loc2,
 * picks peca1, peca2 or peca3 by the letter "a", "e" or "o" in dados[0], and moves every child of
 * that image away. Other values play loc3. The third counted answer calls fimJogo(3).
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class game_04_002 : gameGenerico {

	public Image peca1;
	public Image peca2;
	public Image peca3;
	public Image peca4;
	public Image peca5;

	public AudioSource loc1;
	public AudioSource loc2;
	public AudioSource loc3;

	private static int ultimoNumeroSorteado;

	private Image pecaAcertada;
	private int contaAcerto;

	// Use this for initialization
	void Start () {

		posicoes = new int[5,2];
		posicoes[0,0] = -185;
		posicoes[0,1] = -228;
		posicoes[1,0] = -84;
		posicoes[1,1] = -228;
		posicoes[2,0] = 21;
		posicoes[2,1] = -228;
		posicoes[3,0] = 124;
		posicoes[3,1] = -228;
		posicoes[4,0] = 222;
		posicoes[4,1] = -228;

		loc1.Play ();

		Image[] pecasX = new Image[5] {peca1, peca2, peca3, peca4, peca5};
		sortearPosicoes(pecasX,5);

	}

	void testarFim(string[] dados) {

		if (int.Parse (dados[2]) == 1) {
			paraLocucoes();
			loc2.Play();
			contaAcerto = contaAcerto + 1;
			if (dados[0] == "a") {
				pecaAcertada = peca1;
			} else if (dados[0] == "e") {
				pecaAcertada = peca2;
			} else if (dados[0] == "o") {
				pecaAcertada = peca3;
			}

			foreach(Transform child in pecaAcertada.transform)
			{
				// Transform.position is a world position, so the children land at x 1000 wherever
				// the parent sits.
				child.position = new Vector2 (1000,0);
			}
			
		} else {
			paraLocucoes();
			loc3.Play();
		}

		if (contaAcerto == 3) {
			StartCoroutine(fimJogo(3));
		}
		
	}
	
	void paraLocucoes() {
		loc1.Stop();
		loc2.Stop();
		loc3.Stop();
	}
}

/*
 * Tracks the state of each of four pieces and, after every click, checks whether all are finished.
 * Start fixes four slots in posicoes and shuffles the pieces. testarFim stores each click's state
 * in pecaCount and, once no piece is left at 0, either ends the game or reshuffles the pieces
 * still at 2 through remontarErradas.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class game_02_004 : gameGenerico {

	public int[] pecaCount = new int[4];

	// Peças
	public Image peca1, peca2, peca3, peca4;

	// Locuções
	public AudioSource loc1, loc2, loc3;

	// Controle do sorteio das posições da peças
	private static int ultimoNumeroSorteado;

	private bool terminado = false;

	void Start(){
		// Posições das peças
		posicoes = new int[4,2];
		posicoes[0,0] = -370; // Wood
		posicoes[0,1] = 156;
		posicoes[1,0] = -370; // Leaves
		posicoes[1,1] = -165;
		posicoes[2,0] = 370; // Brick
		posicoes[2,1] = 156;
		posicoes[3,0] = 370; // Tree
		posicoes[3,1] = -156;

		pecaCount[0] = 0;
		pecaCount[1] = 0;
		pecaCount[2] = 0;
		pecaCount[3] = 0;
		loc1.Play ();

		Image[] array = new Image[4];
		array [0] = peca1;
		array [1] = peca2;
		array [2] = peca3;
		array [3] = peca4;

		sortearPosicoes (array, 4);
	}

	private void testarFim(string[] dados){

		// dados[1] indexes pecaCount and dados[2] is the reported state: 0 becomes 2, 2 becomes 0,
		// and any other value is stored as is. For example, dados {_, "3", "0"} sets pecaCount[3]
		// to 2.
		if (int.Parse(dados [2]) == 0) { // Quando cliquei pra ele ir pro outro lado
			pecaCount [int.Parse (dados [1])] = 2;
		} else if (int.Parse(dados [2]) == 2) { // Quando cliquei novamente e voltei pro outro lado
			pecaCount [int.Parse (dados [1])] = 0;
		} else { 
			pecaCount [int.Parse (dados [1])] = int.Parse(dados [2]);
		}

		// The outcome is judged only when no piece is left at 0.
		terminado = true;

		for (int a = 0; a < pecaCount.Length; a++) {
			if (pecaCount [a] == 0) {
				terminado = false;
			}
		}

		if (terminado == true) {

			for (int b = 0; b < pecaCount.Length; b++) {
				if (pecaCount [b] == 2) {
					terminado = false; // AINDA HÁ UM DEPÓSITO INCOMPLETO
				}
			}

			// Haviam depósitos incompletos
			if (terminado == false) { // REMONTAR

				loc1.Stop ();
				loc3.Play ();

				int[] arrayErrados = new int[4];
				arrayErrados [0] = 0;
				arrayErrados [1] = 0;
				arrayErrados [2] = 0;
				arrayErrados [3] = 0;

				for (int c = 0; c < pecaCount.Length; c++) {
					if (pecaCount [c] == 2) {
						pecaCount [c] = 0;
						arrayErrados [c] = 1;
					}
				}

				StartCoroutine (remontarErradas(arrayErrados));
			} else {
				loc1.Stop ();
				loc3.Stop ();
				loc2.Play ();
				StartCoroutine (fimJogo (2));
			}
		}
	}

	IEnumerator remontarErradas(int[] erradas){
		yield return new WaitForSeconds (2f);
		int contarErros = 0;

		for (int v = 0; v < erradas.Length; v++) {
			if (erradas [v] == 1) {
				contarErros++;
			}
		}

		// Only the marked pieces are gathered, in index order, so the array length matches
		// contarErros. With {0,0,1,0}, only peca3 is reshuffled, after the 2-second wait.
		Image[] pecas = new Image[contarErros];
		int indice = 0;
		for (int d = 0; d < erradas.Length; d++) {
			if (erradas [d] == 1) {
				if (d == 0) {
					pecas [indice] = peca1;
					indice++;
				} else if (d == 1) {
					pecas [indice] = peca2;
					indice++;
				} else if (d == 2) {
					pecas [indice] = peca3;
					indice++;
				} else if (d == 3) {
					pecas [indice] = peca4;
					indice++;
				}
			}
		}
		sortearPosicoes (pecas, contarErros);
	}

	IEnumerator remontar(){
		yield return new WaitForSeconds (3f);
		Image[] pecas = new Image[4];
		pecas [0] = peca1;
		pecas [1] = peca2;
		pecas [2] = peca3;
		pecas [3] = peca4;
		sortearPosicoes (pecas, 4);

		pecaCount[0] = 0;
		pecaCount[1] = 0;
		pecaCount[2] = 0;
		pecaCount[3] = 0;
	}
}

/*
 * Handles four shuffled pieces, each holding a value in pecaCount at the index given by dados[1].
 * When testarFim finds no slot at 0, it checks the slots together. If no slot is 2, the round
 * finishes with loc2 and fimJogo(2). Otherwise loc3 plays, every slot at 2 is reset to 0, and
 * remontarErradas reshuffles only those pieces two seconds later.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class game_04_001 : gameGenerico {
	
	public Image peca1;
	public Image peca2;
	public Image peca3;
	public Image peca4;
	
	public AudioSource loc1;
	public AudioSource loc2;
	public AudioSource loc3;

	private static int ultimoNumeroSorteado;
	private bool terminado;
	
	public int[] pecaCount = new int[4];
	
	// Use this for initialization
	void Start () {
		
		posicoes = new int[4,2];
		posicoes[0,0] = -370;
		posicoes[0,1] = 156;
		posicoes[1,0] = -370;
		posicoes[1,1] = -165;
		posicoes[2,0] = 370;
		posicoes[2,1] = 156;
		posicoes[3,0] = 370;
		posicoes[3,1] = -156;
		
		pecaCount[0] = 0;
		pecaCount[1] = 0;
		pecaCount[2] = 0;
		pecaCount[3] = 0;
		
		loc1.Play();
		
		Image[] pecasX = new Image[4] {peca1,peca2,peca3,peca4};
		sortearPosicoes(pecasX,4);
		
	}
	
	void testarFim(string[] dados) {
		
		// Incoming 0 and 2 are swapped and any other value is stored as is. For example, dados {_,
		// "3", "0"} sets pecaCount[3] to 2, which counts as placed but blocks finishing.
		if (int.Parse(dados[2]) == 0) {
			pecaCount[int.Parse(dados[1])] = 2;
		} else if (int.Parse(dados[2]) == 2) {
			pecaCount[int.Parse(dados[1])] = 0;
		} else {
			pecaCount[int.Parse(dados[1])] = int.Parse(dados[2]);
		}
		
		terminado = true;
		for (int conteste = 0; conteste < pecaCount.Length; conteste++) {
			if (pecaCount[conteste] == 0) {
				terminado = false;
			}
		}
		
		if (terminado) {
			//testa se estão todas certas
			for (int conteste = 0; conteste < pecaCount.Length; conteste++) {
				if (pecaCount[conteste] == 2) {
					terminado = false;
				}
			}
			if (terminado) {
				loc1.Stop();
				loc3.Stop();
				loc2.Play();
				StartCoroutine(fimJogo(2));
			} else {
				loc1.Stop();
				loc3.Play();

				// erradas marks with 1 each index reset below, so remontarErradas knows which
				// pieces to send back.
				int[] erradas = new int[4] {0,0,0,0};
				for (int reset = 0; reset < pecaCount.Length; reset++) {
					if (pecaCount[reset] == 2) {
						pecaCount[reset] = 0;
						erradas[reset] = 1;
					} 
				}

				StartCoroutine(remontarErradas(erradas));
				
			}
			
		} 
		
	}

	IEnumerator remontarErradas(int[] erradas) {
		yield return new WaitForSeconds (2);

		//Para cada valor que é 1 no array erradas, adiciona o elemento na lista
		int contarErros = 0;
		for (int i=0; i<erradas.Length; i++) {
			if (erradas[i] == 1) { contarErros ++; }
		}
		// The array is sized to the marked count: erradas {1,0,1,0} yields {peca1, peca3}, and
		// sortearPosicoes receives a count of 2.
		Image[] pecas = new Image[contarErros];
		int indice = 0;
		for (int i=0; i<erradas.Length; i++) {
			if (erradas[i] == 1) {
				if (i == 0) {
					pecas[indice] = peca1;
					indice ++;
				} else if (i == 1) {
					pecas[indice] = peca2;
					indice ++;
				} else if (i == 2) {
					pecas[indice] = peca3;
					indice ++;
				} else if (i == 3) {
					pecas[indice] = peca4;
					indice ++;
				}
			}
		}

		sortearPosicoes(pecas,contarErros);

	}

	IEnumerator remontar() {
		
		yield return new WaitForSeconds(3);
		
		//remonta as peças, pois todas estão erradas.
		Image[] pecasX = new Image[4] {peca1,peca2,peca3,peca4};
		sortearPosicoes(pecasX,4);
		pecaCount[0] = 0;
		pecaCount[1] = 0;
		pecaCount[2] = 0;
		pecaCount[3] = 0;
	}
	
}

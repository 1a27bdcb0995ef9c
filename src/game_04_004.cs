/*
 * Handles four shuffled pieces whose values are stored in pecaCount at the index given by
 * dados[1]. testarFim plays loc2 when dados[2] is 1 and loc3 otherwise, and calls fimJogo(2) once
 * no slot is 0.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class game_04_004 : gameGenerico {
	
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
		
		// Only a 0 counts as unplaced, so the round ends with any mix of non-zero values.
		pecaCount[int.Parse(dados[1])] = int.Parse(dados[2]);
		
		terminado = true;
		
		if (int.Parse(dados[2]) == 1) {
			paraLocucoes();
			loc2.Play();
		} else {
			paraLocucoes();
			loc3.Play();
		}
		
		for (int conteste = 0; conteste < pecaCount.Length; conteste++) {
			if (pecaCount[conteste] == 0) {
				terminado = false;
			}
		}
		
		if (terminado) {
			
			StartCoroutine(fimJogo(2));
			
		} 
		
	}
	
	void paraLocucoes() {
		loc1.Stop();
		loc2.Stop();
		loc3.Stop();
	}
	
}

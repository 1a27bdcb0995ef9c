/*
 * A two-step click puzzle in which the player must pick the dog and then the plane, with voice
 * lines for each step. Start fills posicoes with three slots on one row and hands the three pieces
 * to sortearPosicoes. testarFim then advances through cond1 and cond3.
 */
using UnityEngine;
using UnityEngine.UI;

public class game_02_002 : gameGenerico {

	// Locuções
	public AudioSource loc1, loc2, loc3, loc4, loc5;
	// Peças
	public Image peca1, peca2, peca3;

	// Condições de cada passo
	private bool cond1=false,cond2=false,cond3=false;

	void Start () {
		// Posições das peças
		posicoes = new int[3,2];
		posicoes[0,0] = -285; // Esquerda
		posicoes[0,1] = 3;
		posicoes[1,0] = 0; // Meio
		posicoes[1,1] = 3;
		posicoes[2,0] = 285; // Direita
		posicoes[2,1] = 3;

		loc1.Play ();

		Image[] array = new Image[3];
		array [0] = peca1;
		array [1] = peca2;
		array [2] = peca3;
		sortearPosicoes (array, 3);
	}

	private void testarFim(string[] dados){
		// Clicou no cachorro
		if (cond1 == false && cond2 == false && cond3 == false && dados[0] == "cachorro") {
			cond1 = true;
			loc1.Stop ();
			loc5.Stop ();
			loc2.Play ();
		// Clicou no avião
		}else if (cond1 == true && cond3 == false && dados[0] == "aviao") {
			cond3 = true;
			loc2.Stop ();
			loc5.Stop ();
			loc4.Play ();
			StartCoroutine (fimJogo (2));
		// Erro
		} else {
			loc1.Stop ();
			loc2.Stop ();
			loc3.Stop ();
			loc4.Stop ();
			loc5.Play ();
		}
	}
}

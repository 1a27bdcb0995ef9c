using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Four taps in order: maria, sombra_maria, joana, sombra_joana; a tap out of order plays loc5 and
/// keeps progress.
/// </summary>
public class game_02_003 : gameGenerico {

	// Locuções
	public AudioSource loc1, loc2, loc3, loc4, loc5, loc6;
	// Peças
	public Image peca1, peca2, peca3, peca4, peca5, peca6;

	// Condições de cada passo
	private bool cond1=false,cond2=false,cond3=false,
	cond4=false;

	void Start () {
		// Posições das peças
		posicoes = new int[3,2];
		posicoes[0,0] = -340; // Esquerda
		posicoes[0,1] = 150; // Parte de cima
		posicoes[1,0] = 0; // Meio
		posicoes[1,1] = 150; // Parte de cima
		posicoes[2,0] = 340; // Direita
		posicoes[2,1] = 150; // Parte de cima

		Image[] array = new Image[3];
		array [0] = peca1;
		array [1] = peca2;
		array [2] = peca3;
		// Shuffles the top row first; the same posicoes array is then rewritten for the bottom
		// row, so the order of these two blocks matters.
		sortearPosicoes (array, 3); // Sortear posições das pecas de cima

		// Posições das peças
		posicoes[0,0] = -340; // Esquerda
		posicoes[0,1] = -150; // Parte de baixo
		posicoes[1,0] = 0; // Meio
		posicoes[1,1] = -150; // Parte de baixo
		posicoes[2,0] = 340; // Direita
		posicoes[2,1] = -150; // Parte de baixo
		array[0] = peca4;
		array [1] = peca5;
		array [2] = peca6;
		sortearPosicoes (array, 3);

		loc1.Play ();
	}

	private void testarFim(string[] dados){
		// Clicou na maria
		if (cond1 == false && cond2 == false && cond3 == false && dados[0] == "maria") {
			cond1 = true;
			paraLocucoes ();
			loc2.Play();
		}
		// Clicou na sombra_maria
		else if (cond1 == true && cond2 == false && cond3 == false && dados[0] == "sombra_maria") {
			cond2 = true;
			paraLocucoes ();
			loc3.Play();
		}
		// Clicou na joana
		else if (cond1 == true && cond2 == true && cond3 == false && dados[0] == "joana") {
			cond3 = true;
			paraLocucoes ();
			loc4.Play();
		}
		// Clicou na sombra_joana
		else if (cond1 == true && cond2 == true && cond3 == true && cond4 == false && dados[0] == "sombra_joana") {
			cond4 = true;
			paraLocucoes ();
			loc6.Play();
			StartCoroutine (fimJogo (2)); // Fim do jogo
		}
		// Clicou no erro
		else {
			paraLocucoes ();
			loc5.Play ();
		}
	}

	/// <summary>
	/// Stops all prompts so that only one prompt plays at a time.
	/// </summary>
	private void paraLocucoes(){
		loc1.Stop ();
		loc2.Stop ();
		loc3.Stop ();
		loc4.Stop ();
		loc5.Stop ();
		loc6.Stop ();
	}
}

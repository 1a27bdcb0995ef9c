/*
 * Checks an ordered three-step sequence after shuffling peca1 to peca3 through sortearPosicoes.
 * testarFim expects dados[0] to be "nu1", then "nu6", then "terra", playing loc2, loc3 and loc4 in
 * turn and calling fimJogo(2) on the last step. Any other value plays loc5 without undoing
 * progress.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class game_03_003 : gameGenerico {

	//público
	public AudioSource loc1;
	public AudioSource loc2;
	public AudioSource loc3;
	public AudioSource loc4;
	public AudioSource loc5;

	public Image peca1;
	public Image peca2;
	public Image peca3;
	
	//privado
	private bool cond1;
	private bool cond2;
	private bool cond3;

	// Use this for initialization
	void Start () {

		posicoes = new int[3,2];
		posicoes[0,0] = -285;
		posicoes[0,1] = 3;
		posicoes[1,0] = 0;
		posicoes[1,1] = 3;
		posicoes[2,0] = 285;
		posicoes[2,1] = 3;

		loc1.Play();

		Image[] pecasX = new Image[3] {peca1, peca2, peca3};
		sortearPosicoes(pecasX,3);

	}

	void testarFim(string[] dados) {

		// Flags only go from false to true in order, so repeating an answer that was already
		// accepted falls through to the else branch.
		if (!cond1 && !cond2 && !cond3 && dados[0] == "nu1") {
			cond1 = true;
			paraLocucoes();
			loc2.Play();
		} else if (cond1 && !cond2 && !cond3 && dados[0] == "nu6") {
			cond2 = true;
			paraLocucoes();
			loc3.Play();
		} else if (cond1 && cond2 && !cond3 && dados[0] == "terra") {
			cond3 = true;
			paraLocucoes();
			loc4.Play();
			StartCoroutine(fimJogo(2));
		} else {
			paraLocucoes();
			loc5.Play();
		}

	}
	
	void paraLocucoes() {
		loc1.Stop();
		loc2.Stop();
		loc3.Stop();
		loc4.Stop();
		loc5.Stop();
	}

}

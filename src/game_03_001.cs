/*
 * Runs an ordered three-step answer check. Start plays the opening clip, hides peca4 to peca6, and
 * passes peca1 to peca3 to sortearPosicoes along with the three-row posicoes table filled here.
 * Each testarFim call then compares dados[0] with the answer the current step expects, which is
 * "gato", then "cachorro", then "sapo". A match reveals one hidden image, plays that step's clip
 * and sets the next flag; any other value plays loc8 and leaves progress unchanged.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class game_03_001 : gameGenerico {

	public AudioSource loc1;
	public AudioSource loc2;
	public AudioSource loc3;
	public AudioSource loc4;
	public AudioSource loc5;
	public AudioSource loc6;
	public AudioSource loc7;
	public AudioSource loc8;
	
	public Image peca1;
	public Image peca2;
	public Image peca3;
	public Image peca4;
	public Image peca5;
	public Image peca6;

	/// <summary>
	/// The flags are only set in the order cond1, cond2, cond3 and are never cleared, so at most
	/// one branch of testarFim can match on a call.
	/// </summary>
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

		peca4.enabled = false;
		peca5.enabled = false;
		peca6.enabled = false;

		Image[] pecasX = new Image[3] {peca1, peca2, peca3};
		sortearPosicoes(pecasX,3);

	}

	void testarFim(string[] dados) {

		

		if (!cond1 && !cond2 && !cond3 && dados[0] == "gato") {
			peca4.enabled = true;
			cond1 = true;
			paraLocucoes();
			loc2.Play();
		} else if (cond1 && !cond2 && !cond3 && dados[0] == "cachorro") {
			peca6.enabled = true;
			cond2 = true;
			paraLocucoes();
			loc3.Play();
		} else if (cond1 && cond2 && !cond3 && dados[0] == "sapo") {
			peca5.enabled = true;
			cond3 = true;
			paraLocucoes();
			loc4.Play();
			StartCoroutine(fimJogo(2));
		} else {
			paraLocucoes();
			loc8.Play();
		}

	}
	
	void paraLocucoes() {
		loc1.Stop();
		loc2.Stop();
		loc3.Stop();
		loc4.Stop();
		loc5.Stop();
		loc6.Stop();
		loc7.Stop();
		loc8.Stop();
	}

}

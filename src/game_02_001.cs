using UnityEngine;
using System.Collections;
using UnityEngine.UI;

/// <summary>
/// Path scene: three paths are shuffled vertically and one tap plays the outcome; caminho2 is the
/// only path that wins.
/// </summary>
public class game_02_001 : gameGenerico {

	// Locuções
	public AudioSource loc1, loc2, loc3, loc4, loc5, loc6;

	// Caminhos e criança
	public Image caminho1, caminho2, caminho3, crianca1, crianca2, crianca3;
	// Ponte caminho 3
	public Image ponte3, ponte3_comp;

	// Sprites das crianças
	public Sprite sprite_crianca1, sprite_crianca2, sprite_crianca3;

	// Animação crianca
	private Animator anime_crianca1, anime_crianca2, anime_crianca3, anime_ponte3, anime_ponte3_comp; 

	// Salvando o caminho que o jogador clicou
	private string clicado;

	// Tocar locução final
	private bool tocar = true;

	void Start () {
		// Posições dos blocos (Caminhos)
		posicoes = new int[3,2];
		// Slots are x=0 with y 170, 0 and -170; testarFim compares caminho2's y against these
		// exact values.
		posicoes[0,0] = 0;
		posicoes[0,1] = 170;
		posicoes[1,0] = 0;
		posicoes[1,1] = 0;
		posicoes[2,0] = 0;
		posicoes[2,1] = -170;

		Image[] array = new Image[3];
		array[0] = caminho1;
		array[1] = caminho2;
		array[2] = caminho3;
		sortearPosicoes (array, 3);

		loc1.Play ();

		anime_crianca1 = crianca1.GetComponent<Animator> ();
		anime_crianca1.speed = 0;

		anime_crianca2 = crianca2.GetComponent<Animator> ();
		anime_crianca2.speed = 0;

		anime_crianca3 = crianca3.GetComponent<Animator> ();
		anime_crianca3.speed = 0;

		anime_ponte3 = ponte3.GetComponent<Animator> ();
		anime_ponte3.speed = 0;

		anime_ponte3_comp = ponte3_comp.GetComponent<Animator> ();
		anime_ponte3_comp.speed = 0;


		// Criancas

		int aleatorio = Random.Range(1,4);

		if (aleatorio == 1) {
			crianca1.sprite = sprite_crianca1;
			crianca2.sprite = sprite_crianca2;
			crianca3.sprite = sprite_crianca3;
		} else if (aleatorio == 2) {
			crianca1.sprite = sprite_crianca2;
			crianca2.sprite = sprite_crianca1;
			crianca3.sprite = sprite_crianca3;
		} else {
			crianca1.sprite = sprite_crianca3;
			crianca2.sprite = sprite_crianca2;
			crianca3.sprite = sprite_crianca1;
		}
	}

	private void testarFim(string[] dados){ // dados[0] corresponde ao id do objeto ao qual foi clicado
		// Only the first tap counts; tocar is never set back to true.
		if (tocar == true) {
			tocar = false;
			clicado = dados [0];
			anime_crianca1.speed = 0.18f;
			anime_crianca2.speed = 0.35f;
			anime_crianca3.speed = 0.30f;
			anime_ponte3.speed = 0.3f;
			anime_ponte3_comp.speed = 0.3f;

			// The id passed on records which slot caminho2 ended up in (1 top, 2 middle, 3
			// bottom), so locFinal can name where the right path was.
			if (caminho2.transform.localPosition.y == 170) {
				StartCoroutine (locIntermediaria (1));
			} else if (caminho2.transform.localPosition.y == 0) {
				StartCoroutine (locIntermediaria (2));
			} else if (caminho2.transform.localPosition.y == -170) {
				StartCoroutine (locIntermediaria (3));
			}
		}
	}

	IEnumerator locIntermediaria(int id){
		// Nine seconds lets the children's walk animations run before the result is spoken.
		yield return new WaitForSeconds (9f); // Espera receber locução certa

		loc1.Stop (); // Paro locução introdutória

		if (clicado == "caminho1") { // Caso caminho1 for clicado
			loc1.Stop(); // Paro locução introdutória
			loc6.Play (); // Toca locução erro
			StartCoroutine (locFinal (id));
		} else if (clicado == "caminho2") { // Caso caminho2 for clicado

			loc1.Stop(); // Paro locução introdutória
			loc5.Play ();

			StartCoroutine (fimJogo(3));


		} else if (clicado == "caminho3") { // Caso caminho3 for clicado
			loc1.Stop();
			loc6.Play (); // Locução de erro

			StartCoroutine (locFinal(id));
		}
	}

	/// <summary>
	/// After a wrong choice, one of loc2 to loc4 is picked from id; any other id plays nothing but
	/// the scene still ends.
	/// </summary>
	IEnumerator locFinal(int id){
		yield return new WaitForSeconds (3f);

		if (id == 1) {
			loc2.Play ();
		} else if (id == 2) {
			loc3.Play ();
		} else if (id == 3) {
			loc4.Play ();
		}
		StartCoroutine (fimJogo(5));
	}
}

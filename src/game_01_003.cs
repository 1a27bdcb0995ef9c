using UnityEngine;
using System.Collections;
using UnityEngine.UI;

/// <summary>
/// Scene with three taps: cat comes out of the box, then the dog, then the frog, after which the
/// game ends.
/// </summary>
public class game_01_003 : gameGenerico {

	// Locuções
	public AudioSource loc1, loc2, loc3, loc4, loc5, loc6, loc7;

	// Caixas animadas
	public Image caixa_treme, caixa_gato, caixa_cachorro, caixa_sapo;
	public Image area_click;

	/// <summary>
	/// Step flags, set in order cond1, cond2, cond3; testarFim reads them to choose the next step.
	/// </summary>
	private bool cond1 = false, cond2 = false, cond3 = false;

	// Animação das partes do cenário
	private Animator caixa_treme_anime, caixa_gato_anime, caixa_cachorro_anime, caixa_sapo_anime;

	/// <summary>
	/// Animators start at speed 0 so nothing moves before its step; the cat, dog and frog images
	/// stay hidden until their tap.
	/// </summary>
	void Start () {
		caixa_treme_anime = caixa_treme.GetComponent<Animator> ();
		caixa_treme_anime.speed = 0;
		caixa_gato.enabled = false;
		caixa_gato_anime = caixa_gato.GetComponent<Animator> ();
		caixa_gato_anime.speed = 0;
		caixa_cachorro.enabled = false;
		caixa_cachorro_anime = caixa_cachorro.GetComponent<Animator> ();
		caixa_cachorro_anime.speed = 0;
		caixa_sapo.enabled = false;
		caixa_sapo_anime = caixa_sapo.GetComponent<Animator> ();
		caixa_sapo_anime.speed = 0;
		loc1.Play ();
		StartCoroutine (intervaloInicio());
	}

	/// <summary>
	/// Every tap advances one step no matter which object was hit; a tap after cond3 is set does
	/// nothing.
	/// </summary>
	private void testarFim(string[] dados){ // dados[0] corresponde ao id do objeto ao qual foi clicado
		// Gato busca na caixa o cachorro
		// Cachorro busca o gato na caixa
		// Cachorro busca o sapo na caixa
		// Conclui a missão
		if (cond1 == false && cond2 == false && cond3 == false) {
			cond1 = true;
			loc1.Stop();
			loc2.Play();
			// Tap area is disabled while a step plays so a second tap cannot skip ahead;
			// intervaloClick turns it back on after the given seconds.
			area_click.enabled = false;
			StartCoroutine (intervaloClick (5));
			caixa_gato.enabled = true;
			caixa_gato_anime.speed = 0.3f;
			caixa_gato_anime.Play("anime_gato",-1, 0f); // Animação caixa gato iniciar
			StartCoroutine (removeAnime(caixa_gato, 4)); // Animação caixa gato tirar
			StartCoroutine(tremerCaixa2(6));
			StartCoroutine(audioCachorro(6));
		} else if (cond1 == true && cond2 == false && cond3 == false) {
			cond2 = true;
			loc2.Stop ();
			// loc6 may already be playing, since audioCachorro starts it 6 seconds into the first
			// step unless this step has come first.
			loc6.Stop();
			loc3.Play ();
			area_click.enabled = false;
			StartCoroutine (intervaloClick (7));
			// The dog image only appears 2 seconds after the shake, from intervaloCachorro.
			tremerCaixa ();
			StartCoroutine(intervaloCachorro());
			StartCoroutine (removeAnime (caixa_cachorro, 6));
			// loc4 replaces loc3 after 7 seconds, which is why the third step stops loc4 rather
			// than loc3.
			StartCoroutine(loc4Call());
		} else if (cond1 == true && cond2 == true && cond3 == false) {
			cond3 = true;
			loc4.Stop ();
			loc5.Play ();
			area_click.enabled = false;
			StartCoroutine (intervaloClick (5));
			caixa_sapo.enabled = true;
			caixa_sapo_anime.speed = 0.3f;
			caixa_sapo_anime.Play("anime_sapo",-1, 0f);
			StartCoroutine (removeAnime(caixa_sapo, 5));
			// Ending is at 7 seconds, after the frog fades out at 5 seconds plus the 1 second
			// fade.
			StartCoroutine (fimJogo(7));
		}
	}

	IEnumerator intervaloInicio(){
		yield return new WaitForSeconds (2f);
		tremerCaixa ();
		StartCoroutine(tremerCaixa2(5));
	}

	IEnumerator intervaloClick(int tempo){
		yield return new WaitForSeconds (tempo);
		area_click.enabled = true;
	}

	IEnumerator removeAnime(Image anime, int tempo){
		yield return new WaitForSeconds (tempo);
		// Fades alpha to 0 over 1 second; the image stays enabled.
		anime.CrossFadeAlpha (0, 1, false);
	}

	IEnumerator intervaloCachorro(){
		yield return new WaitForSeconds (2f);
		caixa_cachorro.enabled = true;
		caixa_cachorro_anime.speed = 0.3f;
		caixa_cachorro_anime.Play ("anime_cachorro", -1, 0f);
	}

	IEnumerator loc4Call(){
		yield return new WaitForSeconds (7f);
		loc3.Stop ();
		loc4.Play ();
	}

	private void tremerCaixa(){
		caixa_treme_anime.speed = 1;
		caixa_treme_anime.Play("anime_tremer",-1, 0f); // Animação caixa treme
	}

	IEnumerator tremerCaixa2(int tempo){
		yield return new WaitForSeconds (tempo);
		caixa_treme_anime.speed = 1;
		caixa_treme_anime.Play("anime_tremer",-1, 0f); // Animação caixa treme
	}

	IEnumerator audioCachorro(int tempo){
		yield return new WaitForSeconds (tempo);
		if (cond2 == false) loc6.Play ();
	}
}

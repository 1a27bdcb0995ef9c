/*
 * Shows a right or wrong animation for each answer, chosen at random, and ends after three
 * answers. testarFim disables area_click, shows certo or errado, starts its Animator at 0.7 speed
 * and schedules removeAnime for five seconds later. removeAnime hides both images and freezes both
 * Animators. It re-enables area_click only while fewer than three answers have been counted, so
 * clicks stay off once fimJogo(7) has been started.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class game_03_002 : gameGenerico {

	public AudioSource loc1;
	public AudioSource loc2;
	public AudioSource loc3;
	
	public Image certo;
	public Image errado;
	public Image area_click;

	private Animator certo_anime;
	private Animator errado_anime;
	private int contar;

	// Use this for initialization
	void Start () {

		certo.enabled = false;
		certo_anime = certo.GetComponent<Animator>();
		certo_anime.speed = 0f;
		
		errado.enabled = false;
		errado_anime = errado.GetComponent<Animator>();
		errado_anime.speed = 0f;

		loc1.Play();

	}

	void testarFim(string[] dados) {

		area_click.enabled = false;

		// With int arguments, Random.Range excludes the upper bound, so aleatorio is 1 or 2 with
		// even odds.
		int aleatorio = Random.Range (1,3);
		if (aleatorio == 1) {
			paraLocucoes();
			loc3.Play();
			certo.enabled = true;
			certo_anime.speed = 0.7f;
			certo_anime.Play("anime_certo", -1, 0f);
			StartCoroutine(removeAnime(5));
		} else {
			paraLocucoes();
			loc2.Play();
			errado.enabled = true;
			errado_anime.speed = 0.7f;
			errado_anime.Play("anime_errado", -1, 0f);
			StartCoroutine(removeAnime(5));
		}

		contar = contar + 1;

		if (contar >= 3) {
			StartCoroutine(fimJogo(7));
		}
		
	}

	void paraLocucoes() {
		loc1.Stop();
		loc2.Stop();
		loc3.Stop();
	}

	IEnumerator removeAnime (int tempo) {

        yield return new WaitForSeconds(tempo);

	    certo.enabled = false;
	    errado.enabled = false;

		if (contar < 3) {
	    	area_click.enabled = true;
		}

	    certo_anime.speed = 0f;
	    errado_anime.speed = 0f;

	}

}

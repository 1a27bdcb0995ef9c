/*
 * Runs a three-stage reveal driven by drag messages. Each chamarSwipe call raises sobeAlpha by
 * 0.01 and fades in the second image of the current pair; the hair stage also fades its first
 * image out. About 100 calls therefore finish a stage. Finishing a stage sets its flag, plays its
 * clip and clears proximo. trocar1 and trocar2 bring in the next pair three seconds later and set
 * proximo again, while the third stage calls fimJogo(4).
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class game_04_003 : gameGenerico {

	public AudioSource loc1;
	public AudioSource loc2;
	public AudioSource loc3;
	public AudioSource loc4;

	public Image cabelo1;
	public Image cabelo2;
	public Image mao1;
	public Image mao2;
	public Image dente1;
	public Image dente2;

	private bool cond1;
	private bool cond2;
	private bool cond3;

	private float sobeAlpha;
	private Color c1 = Color.white;
	private Color c2 = Color.white;

	/// <summary>
	/// While false, chamarSwipe ignores drags, so extra swipes cannot start the next stage before
	/// its swap coroutine has run.
	/// </summary>
	private bool proximo = true;

	// Use this for initialization
	void Start () {

		// c1 starts transparent and is reused as the fade-in color for each second image, so its
		// alpha tracks sobeAlpha.
		c1.a = 0;
		cabelo2.color = c1;
		mao1.enabled = false;
		mao2.enabled = false;
		mao2.color = c1;
		dente1.enabled = false;
		dente2.enabled = false;
		dente2.color = c1;

		loc1.Play();

	}

	void chamarSwipe() {

		if (proximo == true) {	
			if (!cond1 && !cond2 && !cond3) {
				sobeAlpha = sobeAlpha + 0.01f;
				c1.a = sobeAlpha;
				c2.a = 1-sobeAlpha;
				cabelo2.color = c1;
				cabelo1.color = c2;
				if (sobeAlpha >= 1) {
					cabelo1.enabled = false;
					cond1 = true;
					sobeAlpha = 0;
					proximo = false;
					paraLocucoes();
					loc2.Play();
					StartCoroutine(trocar1()); 
				}
			} else if (cond1 && !cond2 && !cond3) {
				sobeAlpha = sobeAlpha + 0.01f;
				c1.a = sobeAlpha;
				mao2.color = c1;
				if (sobeAlpha >= 1) {
					mao1.enabled = false;
					cond2 = true;
					sobeAlpha = 0;
					proximo = false;
					paraLocucoes();
					loc3.Play();
					StartCoroutine(trocar2());
				}
			} else if (cond1 && cond2 && !cond3) {
				sobeAlpha = sobeAlpha + 0.01f;
				c1.a = sobeAlpha;
				dente2.color = c1;
				if (sobeAlpha >= 1) {
					dente1.enabled = false;
					cond3 = true;
					sobeAlpha = 0;
					proximo = false;
					paraLocucoes();
					loc4.Play();
					StartCoroutine(fimJogo(4));
				}
			}
		}
	}

	IEnumerator trocar1 () {
		yield return new WaitForSeconds(3);
		cabelo2.enabled = false;
		mao1.enabled = true;
		mao2.enabled = true;
		proximo = true;
	}

	IEnumerator trocar2 () {
		yield return new WaitForSeconds(3);
		mao2.enabled = false;
		dente1.enabled = true;
		dente2.enabled = true;
		proximo = true;
	}
	
	void paraLocucoes() {
		loc1.Stop();
		loc2.Stop();
		loc3.Stop();
	}
}

using System;
using UnityEngine;
using UnityEngine.UI;

using System.Collections;
using System.Collections.Generic;

using Vuforia;

public class monitorEventos : MonoBehaviour
{
	//variável que checa se o level está carregado
	public bool aberto;

	public Image painel;
	public Image botaoVoltar;
	public Image carregarIcon;
	private Animator anime_abre;
	private AudioSource som_abre;

	// Use this for initialization
	void Start () 
	{
		//faz liberar a memória em desuso
		GC.Collect();

		anime_abre = painel.GetComponent<Animator>();
		som_abre = painel.GetComponent<AudioSource>();
		anime_abre.speed = 0;
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	/// <summary>
	/// aberto is set before loading so estado reports true during the transition.
	/// </summary>
	public void carregar (string local) {

		aberto = true;

		//EXCEÇÂO!!!!!! 
		//Para sobreView não roda animação de carregar, pois ela não importa o Vuforia, 
		//senão ao entrar na cena (que possui o efeito ao clicar no botão sobre) também rodaria, 
		//pois elas são aditivas à cena principal
		if (local != "sobreView" && local != "introView") {
		
			painel.enabled = true;
		
		    anime_abre.speed = 1;
		
			som_abre.Play();
		
			anime_abre.Play("anime_abre", -1, 0f);
			
		    // The 1.5 s wait lets the opening animation play before the load starts.
		    StartCoroutine(CarregarLevel(1.5f,local));
		
		} else {
			// These scenes load at once, without the panel, the sound or the back button.
			Application.LoadLevelAdditiveAsync (local);
		}
		
	}

	public bool estado () {
		return aberto;
	}

	public void voltarRA () {

		aberto = false;
		
		// GameObject.Find only sees active objects named "Game".
		Destroy (GameObject.Find("Game"));

		painel.enabled = false;
		
		botaoVoltar.enabled = false;

		StartCoroutine(limparMemoria(0.8f));
		
	}

	public void voltarRA2 () {
		
		aberto = false;

		Destroy (GameObject.Find("Game"));

		StartCoroutine(limparMemoria(0.8f));
		
	}

	public void voltarRA3 () {
		
		aberto = false;

		Destroy (GameObject.Find("telaInicio"));
		
		StartCoroutine(limparMemoria(0.8f));
		
	}

	//faz a operação de limpeza em memória não utilizada
	IEnumerator limparMemoria(float tempo) {
		// Destroy is deferred to the end of the frame, so the collection waits until the scene
		// objects are gone.
		yield return new WaitForSeconds(tempo);
		GC.Collect();
	}

	IEnumerator CarregarLevel(float tempo, string local)
    {

        yield return new WaitForSeconds(tempo);

		carregarIcon.enabled = true;
		botaoVoltar.enabled = true;

        AsyncOperation status = Application.LoadLevelAdditiveAsync(local);
        // With activation held, progress stops at 0.9 and isDone stays false. This is why 0.9 is
        // the exit test.
        status.allowSceneActivation = false;

        while (!status.isDone)
        {

            float loadProgress = status.progress;

            if (loadProgress >= 0.9f)
            {
                break;
            }

            yield return null;
        }

        yield return new WaitForSeconds(0.1f);

        carregarIcon.enabled = false;

        // The scene activates only after the loading icon is hidden.
        status.allowSceneActivation = true;

        yield return null;
	}
}

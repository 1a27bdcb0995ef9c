using UnityEngine;
using UnityEngine.UI;

public class game_01_002 : gameGenerico
{
// loc1 -> locução de objetivo
// loc2 -> locução de congratulação acerto argolas (locução 1) 
// loc3 -> locução de congratulação acerto escorregador (locução 2)
// loc4 -> locução de congratulação acerto cavalo (locução 3)
// loc5 -> locução de arraste

	public AudioSource loc1, loc2, loc3, loc4, loc5;
    private bool cond1, cond2, cond3;
	public Image peca1, peca2, peca3;

    void Start ()
    {
        // Three positions for three pieces, so the shuffle is a permutation.
        posicoes = new int[3, 2] { { -285, 3 }, { 0, 3 }, { 285, 3 } };

        loc1.Play();
        Image[] objetos = new Image[3] { peca1, peca2, peca3 };
        sortearPosicoes(objetos, 3);
    }

    void testarFim(string[] dados)
	{
		// Order is argolas, escorregador, cavalo; any other drop plays loc5. Only dados[0] is
		// read.
		if (!cond1 && !cond2 && !cond3 && dados[0]=="argolas")
		{
            cond1 = true;
			paraLocucoes();
			loc2.Play();
		}
		else if (cond1 && !cond2 && !cond3 && dados[0]=="escorregador")
		{
			cond2 = true;
			paraLocucoes();
			loc3.Play();
		}
		else if (cond1 && cond2 && !cond3 &&  dados[0]=="cavalo")
		{		    
			cond3 = true;
			paraLocucoes();
			loc4.Play();
			StartCoroutine(fimJogo(2));
		}
		else
		{
			paraLocucoes();
			loc5.Play();
		}
	}

	/// <summary>
	/// Stops all so only one prompt sounds at a time.
	/// </summary>
	private void paraLocucoes()
	{
		loc1.Stop();
		loc2.Stop();
		loc3.Stop();
		loc4.Stop();
		loc5.Stop();
	}
}

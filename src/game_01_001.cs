/*
 * Runs two two-piece puzzles in turn, first the liz pieces and then the mae pieces, each placed in
 * two distinct random slots out of four. Drag components report every drop through testarFim. When
 * both pieces of a puzzle hold 1, their children are moved away and the next narration plays. The
 * mae puzzle appears 4 seconds after the liz puzzle is solved, and the game ends 4 seconds after
 * the mae puzzle is solved.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class game_01_001 : gameGenerico
{
	public Image liz1, liz2, sombra_liz;
	public Image mae1, mae2, sombra_mae;
	public int[] lizCount = new int[2];
	public int[] maeCount = new int[2];

	public AudioSource loc1, loc2, loc3;

	private static int ultimoNumeroSorteado = 0;
    
	void Start ()
	{
        // Each row is an (x, y) local position. sortearPosicoes draws two distinct rows from 0..3.
        posicoes = new int[4, 2] { { -370, 156 }, { -370, -165 }, { 370, 156 }, { 370, -156 } };
        lizCount[0] = 0;
		lizCount[1] = 0;

		maeCount[0] = 0;
		maeCount[1] = 0;

		liz1.enabled = true;
		liz2.enabled = true;
		sombra_liz.enabled = true;
		mae1.enabled = false;
		mae2.enabled = false;
		sombra_mae.enabled = false;

		loc1.Play();

        Image[] objetos = new Image[2] { liz1, liz2 };
        sortearPosicoes(objetos,4);
	}

	void testarFim(string[] dados)
	{
		// Any name other than "lizCount" updates the mae counters.
		if (dados[0]=="lizCount")
		{
			// dados[1] must be 0 or 1 to index the two-slot arrays. A later drop on a wrong target
			// writes 0 and undoes that piece's completion.
			lizCount[int.Parse(dados[1])]=int.Parse(dados[2]);
			if (lizCount[0]==1 && lizCount[1]==1)
			{
			   loc1.Stop();
			    loc2.Play();

			    // Iterates the image's child transforms and sends each to world point (1000, 0).
			    foreach (Transform piece in liz1.transform) 
					piece.position = new Vector2(1000, 0);
				
				foreach (Transform piece in liz2.transform) 
					piece.position = new Vector2(1000, 0);

				StartCoroutine(trocarQuebraCabeca());
			}
		} 
		else
		{
			maeCount[int.Parse(dados[1])]=int.Parse(dados[2]);
			if (maeCount[0]==1 && maeCount[1]==1)
			{
                loc2.Stop();
                loc3.Play();

				foreach (Transform piece in mae1.transform) 
					piece.position = new Vector2(1000, 0);
				
				foreach (Transform piece in mae2.transform) 
					piece.position = new Vector2(1000, 0);
		
				
				StartCoroutine(fimJogo(4));

			}
		}
    }

    IEnumerator trocarQuebraCabeca()
	{		
		yield return new WaitForSeconds(4);
		
		liz1.enabled = false;
		liz2.enabled = false;
		sombra_liz.enabled = false;
		mae1.enabled = true;
		mae2.enabled = true;
		sombra_mae.enabled = true;

        Image[] objetos = new Image[2] { mae1, mae2 };
        sortearPosicoes(objetos, 4);
    }
}

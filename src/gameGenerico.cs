using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class gameGenerico : MonoBehaviour
{
    private static int[] posicoesSorteadas;
    private static int ultimoIndicePosicao;

    public int[,] posicoes;
    private static int ultimoNumeroSorteado=0;

    /// <summary>
    /// Finaliza o jogo, aguarda [tempo] segundos e retorna para o RA
    /// </summary>
    public IEnumerator fimJogo(int tempo=2)
    {
        yield return new WaitForSeconds(tempo);
        // Needs a scene object named "Monitor" with a monitorEventos component.
        GameObject.Find("Monitor").GetComponent<monitorEventos>().voltarRA();
    }

    /// <summary>  
    /// Sorteia [total] posições para o array, não repetindo as já sorteadas 
    /// </summary>
    /// <param name="objetos">array de objetos a serem sorteados</param>
    /// <param name="total">quantidade de objetos a serem sorteados</param>
    public void sortearPosicoes(Image[] objetos, int total)
    {
        // Values are stored as n+1 because zero marks an empty slot; the list resets per call, so
        // a later call may reuse positions.
        posicoesSorteadas = new int[objetos.Length];
        ultimoIndicePosicao = 0;
        for (int i = 0; i < objetos.Length; i++)
        {
            posicoesSorteadas[i]=0;
        }
        foreach (Image t in objetos)
        {
            // Needs total at least objetos.Length so each object gets a distinct row of posicoes.
            int sort = generateRandomNumber(0, total);
            t.transform.localPosition = new Vector2(posicoes[sort, 0], posicoes[sort, 1]);
        }
    }
    
    /// <summary>
    /// Gera um número aleatório dentro do espaço amostral [a,b].
    /// Armazena os números já sorteados em [posicoesSorteadas], para não repetir
    /// </summary>
    /// <param name="min">menor valor do espaço amostral</param>
    /// <param name="max">maios valor do espaço amostral</param>

    public static int generateRandomNumber(int min, int max)
    {
        // Random.Range with ints excludes max, so (0, 4) yields 0 to 3. A repeat draws again.
        int n = Random.Range(min, max);
        bool naoSorteado = true;
        for (int i = 0; i < posicoesSorteadas.Length; i++)
        {
            if (posicoesSorteadas[i] == n+1) naoSorteado = false;
        }
        if (!naoSorteado)
            return generateRandomNumber(min, max);
        posicoesSorteadas[ultimoIndicePosicao] = n+1;
        ultimoIndicePosicao++;
        return (n);
    }
}

/*
 * Plays whole games through typed command lines and checks what the scene then holds: positions,
 * shown images, playing sounds and the games' counters. Each test starts from a rebuilt book,
 * opens a game with carregar and steps the simulated clock with wait. Pairs of waits, such as 1.9
 * then 0.2 s, bracket the moment a game acts. Soltar and Encaixe hold the drag arithmetic the drag
 * tests share.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// Each test plays the book as the program does: example/'s scenes, typed commands, the frame loop.
public class LivroTests
{
	monitorEventos monitor;

	/// <summary>
	/// xUnit makes a new instance per test, and Iniciar resets the engine's clock, objects and
	/// scene register, so no test sees another's state.
	/// </summary>
	public LivroTests()
	{
		Livro.Iniciar();
		monitor = Livro.monitor;
	}

	/// Each line has to come back: a script that never yields would hold the frame loop.
	static void E(params string[] linhas)
	{
		// Running the line on a pool thread lets Wait give up after 10 000 ms and fail with the
		// line as message, instead of hanging.
		foreach (var linha in linhas) Assert.True(Task.Run(() => Livro.Executar(linha)).Wait(10000), linha);
	}

	static GameObject O(string nome) => GameObject.Find(nome);

	/// <summary>
	/// A tuple, so one Assert.Equal compares both axes.
	/// </summary>
	static (float, float) P(string nome) => (O(nome).transform.position.x, O(nome).transform.position.y);

	/// Where a piece sits when its area sits on that target.
	static (float, float) Encaixe(string alvo) => (P(alvo).Item1 - 10, P(alvo).Item2 + 5);

	static T Abrir<T>() where T : gameGenerico
	{
		// 1.7 s covers the opening traced in the first test, where the game is built between 1.52
		// and 1.64 s.
		E($"call carregar {typeof(T).Name}", "wait 1.7");
		return O("Game").GetComponent<T>();
	}

	/// Drags the piece so that its area ends (dx, dy) off the target.
	static void Soltar(string peca, string alvo, float dx = 3, float dy = 3)
	{
		// Livro puts the area child at (10, -5) from its piece, hence Encaixe's (-10, +5).
		var area = O(peca).transform.Cast<Transform>().First(t => t.name == "area").position;
		// One drag step of target minus area plus (dx, dy): by default the area ends 3 units off
		// on each axis.
		E($"drag {peca} {O(alvo).transform.position.x - area.x + dx} {O(alvo).transform.position.y - area.y + dy}");
	}

	/// <summary>
	/// Reads a public AudioSource field by name, so Theory rows can name the error sound.
	/// </summary>
	static bool Toca(gameGenerico jogo, string som) => ((AudioSource)jogo.GetType().GetField(som).GetValue(jogo)).isPlaying;

	/// Back at the camera view, as gameGenerico.fimJogo leaves it.
	void Fim()
	{
		Assert.Null(O("Game"));
		Assert.False(monitor.painel.enabled || monitor.botaoVoltar.enabled || monitor.estado());
	}

	/// <summary>
	/// At 1.4 s icon and back button are still hidden, by 1.52 s both show with no Game yet, by
	/// 1.64 s the icon hides and loc1 plays.
	/// </summary>
	[Fact]
	public void Carregar_MostraOPainelEConstroiOJogoDepoisDeEsconderOIcone()
	{
		E("call carregar game_03_003");
		var animacao = monitor.painel.GetComponent<Animator>();
		Assert.True(monitor.painel.enabled && monitor.painel.GetComponent<AudioSource>().isPlaying && monitor.estado());
		Assert.Equal(("anime_abre", 1f), (animacao.state, animacao.speed));
		E("wait 1.4");
		Assert.False(monitor.carregarIcon.enabled || monitor.botaoVoltar.enabled);
		E("wait 0.12");
		Assert.True(monitor.carregarIcon.enabled && monitor.botaoVoltar.enabled && monitor.estado());
		Assert.Null(O("Game"));
		E("wait 0.12");
		Assert.False(monitor.carregarIcon.enabled);
		Assert.True(O("Game").GetComponent<game_03_003>().loc1.isPlaying && monitor.estado());
	}

	[Fact]
	public void SobreViewEIntroView_AbremLogoSemPainel_VoltarRA2EVoltarRA3_Fecham()
	{
		// Livro registers sobreView and introView as bare objects, so only the monitor's side is
		// checked here.
		E("call carregar sobreView");
		Assert.NotNull(O("Game"));
		Assert.False(monitor.painel.enabled || monitor.botaoVoltar.enabled || monitor.painel.GetComponent<AudioSource>().isPlaying);
		E("call voltarRA2", "call carregar introView");
		Assert.Null(O("Game"));
		Assert.NotNull(O("telaInicio"));
		Assert.False(monitor.painel.enabled || monitor.botaoVoltar.enabled);
		E("call voltarRA3");
		Assert.Null(O("telaInicio"));
		Assert.False(monitor.estado());
	}

	[Fact]
	public void VoltarRA_EscondeOPainel_VoltarRA2_ODeixa()
	{
		Abrir<game_03_003>();
		// voltarRA2 removes the game but leaves the panel shown; voltarRA returns to the camera
		// view.
		E("call voltarRA2");
		Assert.Null(O("Game"));
		Assert.True(monitor.painel.enabled);
		Assert.False(monitor.estado());
		Abrir<game_03_003>();
		E("call voltarRA");
		Fim();
	}

	[Fact]
	public void Drag02_MoveAPeca_EncaixaNoAlvo_ENotificaOAcertoOuOErro()
	{
		var jogo = Abrir<game_04_004>();
		var (x, y) = P("peca1");
		// Two steps of (3, 4) move the piece by (6, 8) and raise it to last sibling.
		E("drag peca1 3 4 2");
		Assert.Equal((x + 6, y + 8), P("peca1"));
		Assert.Equal("peca1", O("Game").transform.Cast<Transform>().Last().name);
		Assert.True(jogo.loc1.isPlaying && !jogo.loc3.isPlaying);
		// alvo2 is among peca1's wrong targets from Quatro: the piece snaps there, loc3 plays and
		// the counter stays 0.
		Soltar("peca1", "alvo2");
		Assert.Equal(Encaixe("alvo2"), P("peca1"));
		Assert.True(jogo.loc3.isPlaying);
		Assert.Equal(0, jogo.pecaCount[0]);
		Soltar("peca1", "alvo1");
		Assert.Equal(Encaixe("alvo1"), P("peca1"));
		Assert.True(jogo.loc2.isPlaying);
		Assert.Equal(1, jogo.pecaCount[0]);
	}

	[Fact]
	public void Drag03_NoAlvoErradoNotifica0_ForaDeAlcance2()
	{
		var jogo = Abrir<game_02_004>();
		Soltar("peca1", "alvo1");
		// pecaCount[0] reads 1 on the right target, 0 after a 40-unit drag away, and 2 on a wrong
		// target.
		Assert.Equal((Encaixe("alvo1"), 1), (P("peca1"), jogo.pecaCount[0]));
		E("drag peca1 40 0");
		Assert.Equal("peca1", O("Game").transform.Cast<Transform>().Last().name);
		Assert.Equal(((Encaixe("alvo1").Item1 + 40, Encaixe("alvo1").Item2), 0), (P("peca1"), jogo.pecaCount[0]));
		Soltar("peca1", "alvo3");
		Assert.Equal((Encaixe("alvo3"), 2), (P("peca1"), jogo.pecaCount[0]));
	}

	[Fact]
	public void SortearPosicoes_AsPecasTomamLinhasDistintas_NumaOrdemNova()
	{
		var ordens = new HashSet<string>();
		for (int i = 0; i < 10; i++) {
			Livro.Iniciar();
			Abrir<game_02_002>();
			var lugares = new[] { "peca1", "peca2", "peca3" }.Select(P).ToList();
			// Sorted by x, the pieces always fill -285, 0 and 285 at y 3; ten books must show more
			// than one order.
			Assert.Equal(new[] { (-285f, 3f), (0f, 3f), (285f, 3f) }, lugares.OrderBy(l => l.Item1));
			ordens.Add(string.Join(" ", lugares));
		}
		Assert.True(ordens.Count > 1);
	}

	[Fact]
	public void Game_01_001_OSegundoQuebraCabecaVem4sDepoisDoPrimeiro()
	{
		var jogo = Abrir<game_01_001>();
		Soltar("liz1", "alvo1");
		Soltar("liz2", "alvo2");
		Assert.True(jogo.loc2.isPlaying);
		// mae1 is still hidden at 3.9 s and shown by 4.1 s.
		E("wait 3.9");
		Assert.False(jogo.mae1.enabled);
		E("wait 0.2");
		Assert.True(jogo.mae1.enabled && jogo.mae2.enabled && !jogo.liz1.enabled);
		Soltar("mae1", "alvo3");
		Soltar("mae2", "alvo4");
		Assert.True(jogo.loc3.isPlaying);
		E("wait 4.1");
		Fim();
	}

	[Fact]
	public void Game_01_002_ForaDeOrdemOErroMantemOProgresso()
	{
		var jogo = Abrir<game_01_002>();
		Soltar("peca1", "alvo1");
		// peca3 before peca2 plays loc5, yet peca1 stays counted.
		Soltar("peca3", "alvo1");
		Assert.True(jogo.loc5.isPlaying);
		Soltar("peca2", "alvo1");
		Assert.True(jogo.loc3.isPlaying);
		Soltar("peca3", "alvo1");
		Assert.True(jogo.loc4.isPlaying);
		E("wait 2.1");
		Fim();
	}

	[Theory]
	[InlineData("game_02_002", "loc5", "peca1 peca3 peca2")]
	[InlineData("game_02_003", "loc5", "peca1 peca2 peca4 peca2 peca5")]
	[InlineData("game_03_001", "loc8", "peca1 peca3 peca2 peca3")]
	[InlineData("game_03_003", "loc5", "peca1 peca3 peca2 peca3")]
	public void Click01_LevaOIdAoJogo_ForaDeOrdemOErroMantemOProgresso(string nome, string erro, string toques)
	{
		E($"call carregar {nome}", "wait 1.7");
		var jogo = O("Game").GetComponent<gameGenerico>();
		var t = toques.Split(' ');
		// The first two taps make the out-of-order error; the remaining taps must end the game
		// within 2.1 s.
		E($"click {t[0]}", $"click {t[1]}");
		Assert.True(Toca(jogo, erro));
		foreach (var toque in t.Skip(2)) E($"click {toque}");
		E("wait 2.1");
		Fim();
	}

	[Fact]
	public void Game_01_003_TresToques_IgnoradosComAAreaDesligada()
	{
		var jogo = Abrir<game_01_003>();
		E("click area_click");
		Assert.True(jogo.loc2.isPlaying && jogo.caixa_gato.enabled);
		// An immediate second tap starts no loc3; the same tap after 5.1 s does.
		E("click area_click");
		Assert.False(jogo.loc3.isPlaying);
		E("wait 5.1", "click area_click");
		Assert.True(jogo.loc3.isPlaying);
		E("wait 7.1", "click area_click");
		Assert.True(jogo.loc5.isPlaying);
		E("wait 7.1");
		Fim();
	}

	[Fact]
	public void Game_02_001_OCaminhoErradoNomeiaOLugarDoCaminho2()
	{
		var jogo = Abrir<game_02_001>();
		// caminho2's y is 170, 0 or -170; its index picks which of loc2, loc3 or loc4 plays 3 s
		// after loc6.
		int lugar = Array.IndexOf(new[] { 170f, 0f, -170f }, jogo.caminho2.transform.localPosition.y);
		E("click caminho1", "wait 9.1");
		Assert.True(jogo.loc6.isPlaying);
		E("wait 3");
		Assert.Equal(lugar, Array.FindIndex(new[] { jogo.loc2, jogo.loc3, jogo.loc4 }, l => l.isPlaying));
		E("wait 5");
		Fim();
	}

	[Theory]
	[InlineData("game_02_004")]
	[InlineData("game_04_001")]
	public void PecasErradas_VoltamAoSorteio2sDepoisDaUltima(string nome)
	{
		E($"call carregar {nome}", "wait 1.7");
		Soltar("peca1", "alvo1");
		Soltar("peca2", "alvo2");
		Soltar("peca3", "alvo4");
		Soltar("peca4", "alvo4");
		E("wait 1.9");
		// peca3, wrong on alvo4, stays until about 2 s after the last drop, then returns to (-370,
		// 156).
		Assert.Equal(Encaixe("alvo4"), P("peca3"));
		E("wait 0.2");
		Assert.Equal((-370f, 156f), P("peca3"));
		Assert.Equal(Encaixe("alvo1"), P("peca1"));
		Soltar("peca3", "alvo3");
		E("wait 2.1");
		Fim();
	}

	[Fact]
	public void Game_03_002_TresRespostas_IgnoradasComAAreaDesligada()
	{
		var jogo = Abrir<game_03_002>();
		// The immediate second click is not counted, so area_click goes off only after the third
		// answered one.
		E("click area_click", "click area_click", "wait 5.1", "click area_click", "wait 5.1");
		Assert.True(jogo.area_click.enabled);
		E("click area_click", "wait 5.1");
		Assert.False(jogo.area_click.enabled);
		E("wait 1.8");
		Assert.NotNull(O("Game"));
		E("wait 0.2");
		Fim();
	}

	[Fact]
	public void Click02_Game_03_004_ParesIguaisFicam_DiferentesSeEscondem()
	{
		// Face (i + 1) / 2 in integer division: peca1 and peca2 share "1", peca3 and peca4 "2", up
		// to "4".
		var jogo = Abrir<game_03_004>();
		Image Face(string peca) => O(peca).transform.Cast<Transform>().First(t => t.name == "interno").GetComponent<Image>();
		Assert.True(Face("peca1").enabled);
		E("wait 5.5");
		Assert.False(Face("peca1").enabled);
		// Different faces: loc3 plays and both hide after 1.6 s.
		E("click peca1", "click peca3");
		Assert.True(Face("peca1").enabled && Face("peca3").enabled && jogo.loc3.isPlaying);
		E("wait 1.6");
		Assert.False(Face("peca1").enabled || Face("peca3").enabled);
		E("click peca1", "click peca2");
		Assert.True(jogo.loc2.isPlaying);
		E("click peca1", "click peca3", "click peca4", "wait 1.6");
		Assert.True(Face("peca1").enabled && Face("peca3").enabled);
		E("click peca5", "click peca6", "click peca7", "click peca8", "wait 3.1");
		Fim();
	}

	[Fact]
	public void Game_04_002_TresVogaisCertasTerminam_UmaErradaTocaOErro()
	{
		var jogo = Abrir<game_04_002>();
		// peca4 holds "i", whose right target is "longe", so alvo1 plays the error loc3.
		Soltar("peca4", "alvo1");
		Assert.True(jogo.loc3.isPlaying);
		Soltar("peca1", "alvo1");
		Soltar("peca2", "alvo2");
		Assert.True(jogo.loc2.isPlaying);
		Soltar("peca3", "alvo3");
		E("wait 3.1");
		Fim();
	}

	[Fact]
	public void Swipe01_Game_04_003_CemDeslizesEAPausaPassamDeEtapa()
	{
		var jogo = Abrir<game_04_003>();
		// 99 steps are not enough; 104 in all pass the stage.
		E("drag cabelo1 1 0 99");
		Assert.False(jogo.loc2.isPlaying);
		E("drag cabelo1 1 0 5");
		Assert.True(jogo.loc2.isPlaying && !jogo.cabelo1.enabled && !jogo.mao1.enabled);
		E("wait 3.1");
		Assert.True(jogo.mao1.enabled);
		E("drag mao1 1 0 105", "wait 3.1", "drag dente1 1 0 105");
		Assert.True(jogo.loc4.isPlaying);
		E("wait 4.1");
		Fim();
	}

	[Fact]
	public void Game_04_004_TerminaSoComCadaPecaNoSeuLugar()
	{
		Abrir<game_04_004>();
		Soltar("peca1", "alvo1");
		Soltar("peca2", "alvo2");
		Soltar("peca3", "alvo3");
		// peca4 on alvo1 is wrong: the game stays open until peca4 sits on alvo4.
		Soltar("peca4", "alvo1");
		E("wait 2.1");
		Assert.NotNull(O("Game"));
		Soltar("peca4", "alvo4");
		E("wait 2.1");
		Fim();
	}
}

// The host's part, which the Unity engine and the AR camera play for the book: it builds the main
// scene (the camera view, with "Monitor") and each game's scene in code, with blank art, runs the
// frame loop of the stand-in in stubs/ and delivers typed taps and drags (see README.md).
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public static class Livro
{
	public static monitorEventos monitor;

	public static void Main()
	{
		Iniciar();
		string linha;
		while ((linha = Console.ReadLine()) != null)
			Executar(linha);
	}

	/// A cena principal, os registros das cenas e o primeiro quadro.
	public static void Iniciar()
	{
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Engine.Reset();
		monitor = new GameObject("Monitor").AddComponent<monitorEventos>();
		var m = monitor.transform;
		monitor.painel = Imagem("painel", m, false);
		monitor.painel.gameObject.AddComponent<AudioSource>();
		monitor.botaoVoltar = Imagem("botaoVoltar", m, false);
		monitor.carregarIcon = Imagem("carregarIcon", m, false);

		Cena<game_01_001>(g => {
			Arrastar<drag02>(g, "liz1", "lizCount", 0, "alvo1", "alvo2");
			Arrastar<drag02>(g, "liz2", "lizCount", 1, "alvo2", "alvo1");
			Arrastar<drag02>(g, "mae1", "maeCount", 0, "alvo3", "alvo4");
			Arrastar<drag02>(g, "mae2", "maeCount", 1, "alvo4", "alvo3");
		});
		Cena<game_01_002>(g => {
			Arrastar<drag02>(g, "peca1", "argolas", 0, "alvo1");
			Arrastar<drag02>(g, "peca2", "escorregador", 0, "alvo1");
			Arrastar<drag02>(g, "peca3", "cavalo", 0, "alvo1");
		});
		Cena<game_01_003>(g => Entrada<click01>(g, "area_click", "area_click"));
		Cena<game_02_001>(g => Cliques(g, "caminho", "caminho1", "caminho2", "caminho3"));
		Cena<game_02_002>(g => Cliques(g, "peca", "cachorro", "aviao", "peca3"));
		Cena<game_02_003>(g => Cliques(g, "peca", "maria", "joana", "peca3", "sombra_maria", "sombra_joana", "peca6"));
		Cena<game_02_004>(Quatro<drag03>);
		Cena<game_03_001>(g => Cliques(g, "peca", "gato", "cachorro", "sapo"));
		Cena<game_03_002>(g => Entrada<click01>(g, "area_click", "area_click"));
		Cena<game_03_003>(g => Cliques(g, "peca", "nu1", "nu6", "terra"));
		Cena<game_03_004>(g => {
			for (int i = 1; i <= 8; i++) {
				dynamic carta = Entrada<click02>(g, "peca" + i, ((i + 1) / 2).ToString());
				carta.interno = Imagem("interno", Filho(g, "peca" + i).transform, true);
			}
		});
		Cena<game_04_001>(Quatro<drag03>);
		Cena<game_04_002>(g => {
			string[] vogais = { "a", "e", "o", "i", "u" }, alvos = { "alvo1", "alvo2", "alvo3" };
			for (int i = 0; i < 5; i++)
				Arrastar<drag02>(g, "peca" + (i + 1), vogais[i], 0, i < 3 ? alvos[i] : "longe", alvos.Where((a, k) => k != i).ToArray());
		});
		Cena<game_04_003>(g => { foreach (var n in new[] { "cabelo1", "mao1", "dente1" }) Entrada<swipe01>(g, n, n); });
		Cena<game_04_004>(Quatro<drag02>);
		Engine.RegisterScene("sobreView", () => new GameObject("Game"));
		Engine.RegisterScene("introView", () => new GameObject("telaInicio"));

		Engine.Frame();
	}

	/// Registra a cena do jogo T: "Game" com o componente, e um filho por campo público de imagem ou
	/// som, com o nome do campo; depois, as entradas da cena.
	static void Cena<T>(Action<Transform> entradas) where T : gameGenerico
	{
		Engine.RegisterScene(typeof(T).Name, () => {
			var game = new GameObject("Game");
			var jogo = game.AddComponent<T>();
			foreach (var f in typeof(T).GetFields()) {
				if (f.FieldType == typeof(Image))
					f.SetValue(jogo, Imagem(f.Name, game.transform, true));
				else if (f.FieldType == typeof(AudioSource))
					f.SetValue(jogo, Filho(game.transform, f.Name, true).AddComponent<AudioSource>());
				else if (f.FieldType == typeof(Sprite))
					f.SetValue(jogo, new Sprite { name = f.Name });
			}
			entradas(game.transform);
		});
	}

	static Image Imagem(string nome, Transform pai, bool ativa)
	{
		var go = Filho(pai, nome, true);
		go.AddComponent<Animator>();
		var imagem = go.AddComponent<Image>();
		imagem.enabled = ativa;
		return imagem;
	}

	/// O filho de pai com esse nome; criado, se novo.
	static GameObject Filho(Transform pai, string nome, bool novo = false)
	{
		if (!novo) return pai.Cast<Transform>().First(t => t.name == nome).gameObject;
		var go = new GameObject(nome);
		go.transform.SetParent(pai);
		return go;
	}

	/// Uma entrada T no filho nome de "Game", com acoes = "Game".
	static dynamic Entrada<T>(Transform game, string nome, string objeto) where T : MonoBehaviour
	{
		dynamic entrada = Filho(game, nome).AddComponent<T>();
		entrada.acoes = game.gameObject;
		entrada.objeto = objeto;
		return entrada;
	}

	static void Cliques(Transform game, string prefixo, params string[] objetos)
	{
		for (int i = 0; i < objetos.Length; i++)
			Entrada<click01>(game, prefixo + (i + 1), objetos[i]);
	}

	/// peca1 … peca4, cada uma com o seu alvo certo e as outras três como erradas.
	static void Quatro<T>(Transform game) where T : MonoBehaviour
	{
		for (int i = 1; i <= 4; i++)
			Arrastar<T>(game, "peca" + i, "-", i - 1, "alvo" + i, Enumerable.Range(1, 4).Where(k => k != i).Select(k => "alvo" + k).ToArray());
	}

	/// drag02 ou drag03 na própria peça, com o filho "area" como área de colisão.
	static void Arrastar<T>(Transform game, string peca, string nomeArray, int indiceArray, string certo, params string[] errados) where T : MonoBehaviour
	{
		var go = Filho(game, peca);
		dynamic arraste = go.AddComponent<T>();
		var area = Filho(go.transform, "area", true);
		area.transform.localPosition = new Vector2(10, -5);
		arraste.Peca = go;
		arraste.areaColisao = area;
		arraste.acoes = game.gameObject;
		arraste.alvoCerto = Alvo(game, certo);
		arraste.alvosColisao = errados.Select(a => Alvo(game, a)).ToArray();
		arraste.nomeArray = nomeArray;
		arraste.indiceArray = indiceArray;
	}

	/// Alvos acima das posições iniciais das peças, longe umas das outras; "longe", fora do tabuleiro.
	static GameObject Alvo(Transform game, string nome)
	{
		if (game.Cast<Transform>().Any(t => t.name == nome)) return Filho(game, nome);
		var alvo = Filho(game, nome, true);
		alvo.transform.localPosition = nome == "longe" ? new Vector2(5000, 5000) : new Vector2(180 * (nome[^1] - '0') - 450, 400);
		return alvo;
	}

	/// Um comando: call METHOD [ARG], click NAME, drag NAME DX DY [N], wait SECONDS ou show.
	public static void Executar(string linha)
	{
		var p = linha.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (p.Length == 0) return;
		try {
			switch (p[0]) {
			case "call":
				var metodo = typeof(monitorEventos).GetMethod(p[1]);
				if (metodo == null) { Console.WriteLine($"unknown method: {p[1]}"); break; }
				var r = metodo.Invoke(monitor, p.Skip(2).ToArray<object>());
				if (metodo.ReturnType != typeof(void)) Console.WriteLine(r);
				Engine.Frame();
				break;
			case "click":
				Tocavel(p[1])?.OnPointerClick(new PointerEventData());
				Engine.Frame();
				break;
			case "drag":
				var t = Tocavel(p[1]);
				if (t == null) break;
				var delta = new Vector2(float.Parse(p[2]), float.Parse(p[3]));
				for (int i = p.Length > 4 ? int.Parse(p[4]) : 1; i > 0; i--) {
					t.OnDrag(new PointerEventData { delta = delta });
					Engine.Frame();
				}
				t.OnEndDrag(new PointerEventData());
				Engine.Frame();
				break;
			case "wait":
				Engine.Run(double.Parse(p[1]));
				break;
			case "show":
				foreach (var go in Engine.Objects()) Console.WriteLine(Descrever(go));
				break;
			default:
				Console.WriteLine($"unknown command: {p[0]}");
				break;
			}
		} catch (Exception e) {
			Console.WriteLine($"{linha}: {e.InnerException?.Message ?? e.Message}");
		}
	}

	/// O EventTrigger do objeto, se a sua imagem aparece: um objeto oculto não responde ao toque.
	static EventTrigger Tocavel(string nome)
	{
		var go = GameObject.Find(nome);
		var imagem = go?.GetComponent<Image>();
		var gatilho = go?.GetComponent<EventTrigger>();
		if (go == null) Console.WriteLine($"unknown object: {nome}");
		else if (imagem == null || !imagem.enabled) Console.WriteLine($"{nome} is hidden and does not answer");
		else if (gatilho == null) Console.WriteLine($"{nome} takes no input");
		else return gatilho;
		return null;
	}

	static string Descrever(GameObject go)
	{
		int nivel = 0;
		for (var t = go.transform.parent; t != null; t = t.parent) nivel++;
		var s = $"{new string(' ', 2 * nivel)}{go.name} ({go.transform.position.x}, {go.transform.position.y})";
		var imagem = go.GetComponent<Image>();
		if (imagem != null) s += imagem.enabled ? $" image shown, alpha {imagem.alpha:0.##}" : " image hidden";
		var som = go.GetComponent<AudioSource>();
		if (som != null) s += som.isPlaying ? " sound playing" : " sound stopped";
		var animacao = go.GetComponent<Animator>();
		if (animacao != null) s += $" animator {animacao.state ?? "-"} speed {animacao.speed}";
		return s;
	}
}

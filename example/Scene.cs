// The scene in code: what the editor's scene file would hold, objects created in this order and
// wired as the editor wires them. The start (Program.cs) and the tests build it here.
using System.Collections.Generic;
using System.Linq;
using CodeStage.AntiCheat.ObscuredTypes;
using PathologicalGames;
using UnityEngine;

public partial class Scene
{
	public Logic_Data Data;
	public Logic_Game Game;
	public Logic_Player Player;
	public Logic_Pro Procedural;
	public Manager_GUI Gui;
	public Logic_Init Init;
	public Transform Plataformas;
	public BoxCollider2D ZonaMuerte;
	public tk2dUIItem Tap4Fun;

	/// <summary>
	/// One entry per character, as name|Velocidad|Salto|Colision|Special, split at 296; index i is
	/// the same character in Characters, Scripts and Prices, in Player.Personajes and in the
	/// store's cards.
	/// </summary>
	static readonly string[] Characters =
	{
		"Box|5|11|0.46|none", "Afro|5|11|0.5|none", "Chip|5|11|0.25|double score", "Fat|5|9|0.93|none",
		"FatChip|5|11|0.63|score x1.5", "Creeper|9|11|0.73|jump in the air", "Flappy|5|11|1|flap in the air",
		"Smoke|7|11|0.64|none", "Turtle|5|11|0.46|saved from one fall", "Zombie|5|11|0.7|saved from falls, twice",
		"Manaba|7|11|0.72|new record sign",
	};
	static readonly System.Type[] Scripts =
	{
		typeof(Player_Box), typeof(Player_Afro), typeof(Player_Chip), typeof(Player_Fat), typeof(Player_FatChip),
		typeof(Player_Creeper), typeof(Player_Flappy), typeof(Player_Smoke), typeof(Player_Turtle), typeof(Player_Zombie),
		typeof(Player_Manaba),
	};
	static readonly int[] Prices = { 0, 50, 100, 150, 200, 300, 400, 500, 600, 800, 1000 };

	/// <summary>
	/// Obj and Text fill these in creation order; BuildGui hands them to the GUI, and State prints
	/// from them.
	/// </summary>
	readonly List<GameObject> objetos = new List<GameObject>();
	readonly List<TextMesh> textos = new List<TextMesh>();

	public Scene()
	{
		// Empties the engine's component and coroutine lists, so a second Scene, as in the tests,
		// does not run the first one's behaviours.
		Engine.Clear();
		New("Pool").AddComponent<SpawnPool>().poolName = "Pool";
		New("Audio").AddComponent<AudioController>();

		var data = New("Data");
		Data = data.AddComponent<Logic_Data>();
		Data.php = data.AddComponent<AppPHP>();
		Data.php.ObjetoRecividor = data;

		var game = New("Game");
		Game = game.AddComponent<Logic_Game>();
		// Only the first scenario starts active; SetRandomScenario later leaves one of the three
		// on.
		Game.Escenarios = new[] { New("Escenario 1", game), New("Escenario 2", game, false), New("Escenario 3", game, false) };

		var player = New("Player");
		// Logic_Game.Start records this position, and ToInit puts the player back on it.
		player.transform.position = new Vector3(0, 0.5f);
		Player = player.AddComponent<Logic_Player>();
		player.AddComponent<Rigidbody2D>();
		Player.ColliderPlayer = player.AddComponent<BoxCollider2D>();
		Player.Animacion = player.AddComponent<Animator>();
		Player.Game = Game;
		Player.Personajes = new GameObject[Scripts.Length];
		for (int i = 0; i < Scripts.Length; i++)
		{
			var personaje = Player.Personajes[i] = New(Characters[i].Split('|')[0], player);
			// dynamic because the scripts are of different types: fields are set by name, and a
			// script lacking one throws while the scene is built.
			dynamic script = personaje.AddComponent(Scripts[i]);
			script.Player = Player;
			script.Game = Game;
			// By Characters' order, 5 and 6 (Creeper, Flappy) get particles and a Fuerza of (3, 8)
			// and (0, 8), 8 and 9 (Turtle, Zombie) get (0, 12), and 10 (Manaba) gets a hidden
			// Cartel.
			if (i == 5 || i == 6)
				script.Humo = New("Humo", personaje).AddComponent<ParticleSystem>();
			if (i == 5) script.Fuerza = new Vector2(3, 8);
			if (i == 6) script.Fuerza = new Vector2(0, 8);
			if (i == 8 || i == 9) script.Fuerza = new Vector2(0, 12);
			if (i == 10) script.Cartel = New("Cartel", personaje, false);
		}
		// The camera moves with the player because its world position is the player's plus its
		// local one: from (0, 0.5) the target sits at (18, 0.5), Salida at (-8, 0.5) and the death
		// zone at (4, -5.5).
		var camara = New("Camera", player);
		camara.transform.localPosition = new Vector3(4, 0);
		var bloom = camara.AddComponent<PostEffectsBase>();
		var objetivo = At(New("Camera Target", camara), 14, 0);
		var salida = At(New("Salida", camara), -12, 0);
		ZonaMuerte = At(New("Zona Muerte", camara), 0, -6).gameObject.AddComponent<BoxCollider2D>();
		ZonaMuerte.isTrigger = true;

		var procedural = New("Procedural");
		Procedural = procedural.AddComponent<Logic_Pro>();
		// Inactive, so the prefab copies are outside the active hierarchy: their behaviours never
		// run and State never lists them.
		var prefabs = New("Prefabs", procedural, false);
		var iniciales = new List<GameObject>();
		Procedural.ProceduralBackground = new Logic_Pro.Procedentual[4];
		// Four background layers, each moving at 0.5 * (i + 1), from 0.5 to 2, and chained from
		// its own first Fondo.
		for (int i = 0; i < 4; i++)
		{
			var capa = New("Capa " + i, procedural);
			var primero = New("Fondo " + i, capa);
			iniciales.Add(primero);
			Procedural.ProceduralBackground[i] = new Logic_Pro.Procedentual
			{
				Target = capa.transform, CameraTarget = objetivo, TargetSalida = salida, Velocidad = 0.5f * (i + 1),
				MinDistance = 3, MaxDistance = 6, LastObjeto = primero.transform,
				Objetos = new[] { New("Fondo " + i + "A", prefabs).transform, New("Fondo " + i + "B", prefabs).transform },
			};
		}
		Plataformas = New("Plataformas", procedural).transform;
		var piso = New("0", Plataformas.gameObject);
		iniciales.Add(piso);
		Procedural.ProceduralPisos = new Logic_Pro.Procedentual[3];
		// The three platform lines share Plataformas, and MinDistance and MaxDistance grow by 1
		// per line from 2.5 and 4; only the first line chains from platform "0", while the others
		// start with no LastObjeto.
		for (int i = 0; i < 3; i++)
			Procedural.ProceduralPisos[i] = new Logic_Pro.Procedentual
			{
				Target = Plataformas, CameraTarget = objetivo, TargetSalida = salida, MinDistance = 2.5f + i, MaxDistance = 4 + i,
				LastObjeto = i == 0 ? piso.transform : null,
				Objetos = new[] { New("Plataforma " + i + "A", prefabs).transform, New("Plataforma " + i + "B", prefabs).transform },
			};
		Procedural.Dificultades = new[] { 10, 20 };
		// The four first backgrounds and platform "0", in that order.
		Procedural.InitObjects = iniciales.ToArray();

		// Built before Init, which takes Gui; creation order is also the order of Awake and Start
		// at Engine.Load.
		BuildGui(bloom);

		var init = New("Init");
		Init = init.AddComponent<Logic_Init>();
		Init.Data = Data;
		Init.Gui = Gui;
		Gui.Init = Init;

		New("Analytics").AddComponent<UnityAnalyticsIntegration>();

		// The links are set only after every component exists, since each refers to others, and
		// all before Engine.Load runs their Awake and Start.
		Data.init = Init;
		Data.game = Game;
		Data.gui = Gui;
		Game.Procedural = Procedural;
		Game.Player = Player;
		Game.Data = Data;
		Game.Init = Init;
		Game.Gui = Gui;
	}

	void BuildGui(PostEffectsBase bloom)
	{
		var gui = New("GUI");
		Gui = gui.AddComponent<Manager_GUI>();
		var server = Obj("Menu Server", gui);
		Text("Server Text", server, "");
		Obj("Boton Server", server);

		var inicio = Obj("Menu Inicio", gui);
		Obj("Sonido On", inicio);
		Obj("Sonido Off", inicio);
		Text("Calidad", inicio, "slow \ud83d\ude00");
		Text("Rec", inicio, "start rec");
		Obj("Ads1", inicio);
		Obj("New Label", inicio, false);
		var giftiz = Obj("Giftiz", inicio);
		Obj("Giftiz Vacio", giftiz);
		Obj("Giftiz Uno", giftiz);
		Obj("Giftiz Alerta", giftiz);

		var juego = Obj("Menu Juego", gui);
		Text("Value", juego, "0");
		Text("Extra Value", juego, "").gameObject.SetActive(false);
		Text("Dinero Play", juego, "0");
		Text("Tuto", juego, "Tap to jump");
		Obj("Sonido On 1", juego);
		Obj("Sonido Off 1", juego);

		var gameOver = Obj("Menu GameOver", gui);
		Text("Score Value", gameOver, "0");
		Text("High Score Value", gameOver, "0");
		Obj("Ads2", gameOver);

		var tienda = Obj("Menu Tienda", gui);
		Text("Select", tienda, "Select");
		Obj("Info Window", tienda, false);
		Obj("Info Back", tienda, false);
		Text("Info Text", tienda, "");
		// Hidden, and its item is the argument that the "click WhatIsThis" command sends.
		Tap4Fun = Obj("Tap 4 Fun", tienda, false).AddComponent<tk2dUIItem>();
		Obj("Not Enough", tienda, false);
		// Made with New, not Obj, so the scroll area, its content and the cards stay out of
		// Gui.Objetos and the printed state.
		var scroll = New("Scroll", tienda);
		Gui.Scroll = scroll.AddComponent<tk2dUIScrollableArea>();
		Gui.Scroll.contentContainer = New("Content", scroll);
		Gui.ScrollRefPoint = New("Ref Point", tienda).transform;
		// Card i sits at x = 2.3 * i in the content: card 0 at 0, card 10 at 23.
		Gui.Personajes = Characters.Select((c, i) => At(New("Carta " + c.Split('|')[0], Gui.Scroll.contentContainer), 2.3f * i, 0).gameObject).ToArray();
		Gui.InfoPersonajes = Characters.Select(c => c.Split('|')).Select((c, i) => new Manager_GUI.CartaInfo
			{ name = c[0], id = i, Velocidad = c[1], Salto = c[2], Colision = c[3], Special = c[4] }).ToArray();
		Gui.Precios = Prices.Select(p => (ObscuredInt)p).ToArray();
		// Only characters 5 and 10 get a link; the rest get an empty string.
		Gui.RefCharacters = Characters.Select((c, i) => i == 5 || i == 10 ? "https://www.gamestudio.example/characters/" + i : "").ToArray();

		Text("Id", Obj("Menu Contact", gui), "");
		Obj("Mensaje Exit", gui, false);
		Text("Advice Text", Obj("Menu Advice", gui, false), "");

		Gui.Objetos = objetos.ToArray();
		Gui.Textos = textos.ToArray();
		Gui.Luz = New("Luz", gui).AddComponent<Light>();
		Gui.BeautyLuz = new Color32(255, 244, 214, 255);
		Gui.UgluLuz = new Color32(150, 150, 190, 255);
		Gui.Luz.intensity = 0.6f;
		Gui.Luz.color = Gui.BeautyLuz;
		Gui.bloom = bloom;
		Gui.ColoresScore = new[] { new Color32(255, 255, 255, 255), new Color32(255, 200, 0, 255) };
		Gui.Game = Game;
		Gui.Player = Player;
		Gui.Data = Data;
	}

	/// <summary>
	/// A new object starts at the origin, and setting the parent keeps its world position, so its
	/// local position becomes minus the parent's: a character under the player at (0, 0.5) gets (0,
	/// -0.5). At then overrides it.
	/// </summary>
	static GameObject New(string name, GameObject parent = null, bool active = true)
	{
		var go = new GameObject(name);
		go.transform.parent = parent?.transform;
		go.SetActive(active);
		return go;
	}

	static Transform At(GameObject go, float x, float y)
	{
		go.transform.localPosition = new Vector3(x, y);
		return go.transform;
	}

	/// <summary>
	/// As New, and listed for Gui.Objetos and State.
	/// </summary>
	GameObject Obj(string name, GameObject parent, bool active = true)
	{
		var go = New(name, parent, active);
		objetos.Add(go);
		return go;
	}

	/// <summary>
	/// Always active, and listed for Gui.Textos and State.
	/// </summary>
	TextMesh Text(string name, GameObject parent, string text)
	{
		var mesh = New(name, parent).AddComponent<TextMesh>();
		mesh.text = text;
		textos.Add(mesh);
		return mesh;
	}
}

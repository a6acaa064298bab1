// The host's part of the start: typed commands turned into the input, button messages, physics
// events and scene objects that the engine would deliver and the gift service's state, each
// followed by one frame; and the state printed after it.
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;

public partial class Scene
{
	/// <summary>
	/// Length of the frame run after each command and the step of "wait": "wait 1" adds 1/30 to t
	/// until it reaches 1, which is about 30 frames, plus the closing one.
	/// </summary>
	public const float FrameTime = 1f / 30;
	/// <summary>
	/// Indexed by "unlock N" as N - 1; the component is added to a new object, so its Awake and
	/// Start run in the frame that follows the command.
	/// </summary>
	static readonly System.Type[] Achievements =
		{ typeof(GameCenterAch1Unlock), typeof(GameCenterAch2Unlock), typeof(GameCenterAch3Unlock), typeof(GameCenterAch4Unlock) };

	/// <summary>Runs one command and one frame after it; false for quit.</summary>
	public bool Run(string line)
	{
		// Splits at the first space only, so a name with spaces stays whole in the argument; an
		// empty line gives an empty command and the help text.
		string[] words = line.Trim().Split(' ', 2);
		string argument = words.Length > 1 ? words[1] : "";
		switch (words[0])
		{
			case "click":
				// WhatIsThis alone carries the Tap 4 Fun item as its argument; a name that no GUI
				// component answers is logged as an error by SendMessage.
				if (argument == "WhatIsThis")
					Gui.SendMessage(argument, Tap4Fun);
				else
					Gui.SendMessage(argument);
				break;
			case "scroll":
				Transform content = Gui.Scroll.contentContainer.transform;
				// Shifts the store's card container to x, keeping y, before the GUI's scroll
				// message; x is parsed in the invariant culture, and a non-number throws.
				content.localPosition = new Vector3(float.Parse(argument, CultureInfo.InvariantCulture), content.localPosition.y);
				Gui.SendMessage("OnScrooll");
				break;
			case "key" when argument == "escape":
				Input.PressKey(KeyCode.Escape);
				break;
			case "tap":
				Input.Tap();
				break;
			case "land":
				// Only active direct children of Plataformas are searched, by exact name, such as
				// the starting platform "0".
				Transform piso = Active(Plataformas).FirstOrDefault(p => p.name == argument);
				if (piso == null)
				{
					Console.WriteLine("no platform " + argument);
					return true;
				}
				// The stub computes no collisions, so the player is set half a unit above the
				// platform, stopped, and handed the collision message directly.
				Player.transform.position = piso.position + Vector3.up * 0.5f;
				Player.rigidbody2D.velocity = Vector2.zero;
				Player.SendMessage("OnCollisionEnter2D", new Collision2D(piso.gameObject));
				break;
			case "fall":
				// A downward velocity makes Logic_Player end the game, unless the character's
				// Muerte handler leaves it above zero.
				Player.rigidbody2D.velocity = new Vector2(0, -5);
				Player.SendMessage("OnTriggerEnter2D", ZonaMuerte);
				break;
			case "wait":
				for (float t = 0; t < float.Parse(argument, CultureInfo.InvariantCulture); t += FrameTime)
					Engine.Frame(FrameTime);
				break;
			// A non-number, or an N outside 1 to 4, fails the guard and reaches the help text,
			// with no frame.
			case "unlock" when int.TryParse(argument, out int n) && n >= 1 && n <= Achievements.Length:
				new GameObject("Achievement " + n).AddComponent(Achievements[n - 1]);
				break;
			case "gift" when Enum.GetNames<GiftizBinding.GiftizButtonState>().Contains(argument):
				GiftizBinding.giftizButtonState = Enum.Parse<GiftizBinding.GiftizButtonState>(argument);
				break;
			case "quit":
				return false;
			default:
				Console.WriteLine("commands: click NAME, scroll X, key escape, tap, land N, fall, wait S, unlock N, gift STATE, quit");
				return true;
		}
		Engine.Frame(FrameTime);
		return true;
	}

	/// <summary>
	/// Copies the children first and checks each one's own active flag, not its parents'.
	/// </summary>
	static System.Collections.Generic.IEnumerable<Transform> Active(Transform parent) => parent.Cast<Transform>().Where(t => t.gameObject.activeSelf);

	static string X(Transform t) => t.position.x.ToString("0.#", CultureInfo.InvariantCulture);

	public string State()
	{
		var state = new StringBuilder();
		state.AppendLine("shown: " + string.Join(", ", Gui.Objetos.Where(o => o.activeInHierarchy).Select(o => o.name)));
		foreach (TextMesh text in Gui.Textos.Where(t => t.gameObject.activeInHierarchy && t.text != ""))
			state.AppendLine("  " + text.name + ": " + text.text.Replace("\n", " "));
		// Active parts of the current character; empty when no character is chosen yet.
		string partes = Player.Personaje == null ? "" : string.Join(", ", Active(Player.Personaje.transform).Select(t => t.name));
		state.AppendLine("player: " + Player.Personaje?.name + (partes == "" ? "" : " (" + partes + ")") + " at " + Player.transform.position
			+ ", velocity " + Player.rigidbody2D.velocity + (Game.Jugando ? ", playing" : ""));
		float x = Player.transform.position.x;
		state.AppendLine("platforms ahead: " + string.Join(" ", Active(Plataformas).Where(p => p.position.x > x).OrderBy(p => p.position.x)
			.Select(p => p.name + "@" + X(p))));
		for (int i = 0; i < Procedural.ProceduralBackground.Length; i++)
			state.AppendLine("background " + i + ": " + string.Join(" ", Active(Procedural.ProceduralBackground[i].Target)
				.OrderBy(t => t.position.x).Select(X)));
		return state.ToString();
	}
}

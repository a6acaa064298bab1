// The host's part of the start: typed commands turned into the input, button messages and physics
// events that the engine would deliver, each followed by one frame; and the state printed after it.
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;

public partial class Scene
{
	public const float FrameTime = 1f / 30;

	/// <summary>Runs one command and one frame after it; false for quit.</summary>
	public bool Run(string line)
	{
		string[] words = line.Trim().Split(' ', 2);
		string argument = words.Length > 1 ? words[1] : "";
		switch (words[0])
		{
			case "click":
				if (argument == "WhatIsThis")
					Gui.SendMessage(argument, Tap4Fun);
				else
					Gui.SendMessage(argument);
				break;
			case "scroll":
				Transform content = Gui.Scroll.contentContainer.transform;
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
				Transform piso = Platforms().FirstOrDefault(p => p.name == argument);
				if (piso == null)
				{
					Console.WriteLine("no platform " + argument);
					return true;
				}
				Player.transform.position = piso.position + Vector3.up * 0.5f;
				Player.rigidbody2D.velocity = Vector2.zero;
				Player.SendMessage("OnCollisionEnter2D", new Collision2D(piso.gameObject));
				break;
			case "fall":
				Player.rigidbody2D.velocity = new Vector2(0, -5);
				Player.SendMessage("OnTriggerEnter2D", ZonaMuerte);
				break;
			case "wait":
				for (float t = 0; t < float.Parse(argument, CultureInfo.InvariantCulture); t += FrameTime)
					Engine.Frame(FrameTime);
				break;
			case "quit":
				return false;
			default:
				Console.WriteLine("commands: click NAME, scroll X, key escape, tap, land N, fall, wait S, quit");
				return true;
		}
		Engine.Frame(FrameTime);
		return true;
	}

	System.Collections.Generic.IEnumerable<Transform> Platforms() => Plataformas.Cast<Transform>().Where(p => p.gameObject.activeSelf);

	public string State()
	{
		var state = new StringBuilder();
		state.AppendLine("shown: " + string.Join(", ", Gui.Objetos.Where(o => o.activeInHierarchy).Select(o => o.name)));
		foreach (TextMesh text in Gui.Textos.Where(t => t.gameObject.activeInHierarchy && t.text != ""))
			state.AppendLine("  " + text.name + ": " + text.text.Replace("\n", " "));
		state.AppendLine("player: " + Player.Personaje?.name + " at " + Player.transform.position + ", velocity " + Player.rigidbody2D.velocity
			+ (Game.Jugando ? ", playing" : ""));
		float x = Player.transform.position.x;
		state.AppendLine("platforms ahead: " + string.Join(" ", Platforms().Where(p => p.position.x > x).OrderBy(p => p.position.x)
			.Select(p => p.name + "@" + p.position.x.ToString("0.#", CultureInfo.InvariantCulture))));
		return state.ToString();
	}
}

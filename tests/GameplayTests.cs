/*
 * Plays whole runs through scene commands ('tap', 'land n', 'fall', 'wait s', 'click name', 'key
 * escape') and checks jumping, scoring, game over, retries, character abilities, and the platforms
 * and background. Play saves the character index before the scene loads, waits for the start menu
 * and presses Play. Most checks read the HUD texts, Scene.Data and what reaches ObscuredPrefs.
 */
using System.Collections.Generic;
using System.Linq;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using Xunit;

public class GameplayTests : SceneTest
{
	/// <summary>
	/// Tests also write this velocity directly to feed a chosen speed into the next tap.
	/// </summary>
	Vector2 Velocity => Scene.Player.rigidbody2D.velocity;

	void Play(int character)
	{
		Save("IndexPersonaje", character);
		StartMenu();
		Run("click Play");
	}

	[Fact]
	public void Job8_TapJumpsAndVelocityHeldWithinLimits()
	{
		Play(1);
		// Character 1's tap gives (5, 11). Feeding in (-20, 30) then gives (-5, 12), so x is held
		// to within 5 and y to at most 12.
		Run("tap");
		Assert.Equal(new Vector2(5, 11), Velocity);
		Assert.Equal("CaidaAfro", Scene.Player.Animacion.state);
		Scene.Player.rigidbody2D.velocity = new Vector2(-20, 30);
		Run("tap");
		Assert.Equal(new Vector2(-5, 12), Velocity);
	}

	[Fact]
	public void Job9_LandingFurtherAheadScores()
	{
		Save("Dinero", 10);
		Play(0);
		// A one-step landing shows no Extra Value. The skip from 1 to 3 shows "+2", and the coin
		// text becomes the saved 10 plus the score of 3.
		Run("land 1");
		Assert.Equal("1", Text("Value"));
		Assert.False(Shown("Extra Value"));
		Run("land 3");
		Assert.Equal("3", Text("Value"));
		Assert.Equal("13", Text("Dinero Play"));
		Assert.Equal("+2", Text("Extra Value"));
		// With no saved high score, the score text takes ColoresScore[1]. The next test keeps
		// index 0 below a saved high score.
		Assert.Equal(Scene.Gui.ColoresScore[1], Scene.Gui.Textos.Single(t => t.name == "Value").color);
		// Landing back on 2 doesn't lower the score.
		Run("land 2");
		Assert.Equal("3", Text("Value"));
		// Extra Value rises above 0.5 within half a second and is hidden three seconds later.
		Run("wait 0.5");
		Assert.True(Scene.Gui.Textos.Single(t => t.name == "Extra Value").transform.localPosition.y > 0.5f);
		Run("wait 3");
		Assert.False(Shown("Extra Value"));
	}

	[Fact]
	public void Job9_ScoreMultiplierRoundsAndBelowHighScoreKeepsColour()
	{
		Save("Score", 10);
		// Character 4 turns one platform into 2 points. Below the saved high score of 10, the
		// colour stays ColoresScore[0].
		Play(4);
		Run("land 1");
		Assert.Equal("2", Text("Value"));
		Assert.Equal(Scene.Gui.ColoresScore[0], Scene.Gui.Textos.Single(t => t.name == "Value").color);
	}

	[Fact]
	public void Job10_GameOverAddsCoinsKeepsAndPostsHighScore()
	{
		Save("Score", 2);
		Save("Dinero", 10);
		Play(0);
		// A score of 3 beats the saved 2. Coins become 10 + 3 = 13, Jugadas counts 1, and the
		// score is reported through Social, which logs it even when nobody is signed in.
		Run("land 3", "fall");
		Assert.True(Shown("Menu GameOver"));
		Assert.False(Scene.Game.Jugando);
		Assert.Equal("3", Text("Score Value"));
		Assert.Equal("3", Text("High Score Value"));
		Assert.Equal(13, (int)Scene.Data.Dinero);
		Assert.Equal(3, ObscuredPrefs.GetInt("Score", 0));
		Assert.Equal(13, ObscuredPrefs.GetInt("Dinero", 0));
		Assert.Equal(1, ObscuredPrefs.GetInt("Jugadas", 0));
		Assert.Contains("Social: score 3 to exampleleaderboard", Log);
		// The second fall comes after game over and counts nothing more: Jugadas reaches 2, not 3.
		// Coins grow by only the 1 point, and the high score stays 3.
		Run("click Retry", "land 1", "fall", "fall");
		Assert.Equal("3", Text("High Score Value"));
		Assert.Equal(14, (int)Scene.Data.Dinero);
		Assert.Equal(2, ObscuredPrefs.GetInt("Jugadas", 0));
	}

	[Fact]
	public void Job10_VideoAdEveryThirdGameOverUnlessNoAds()
	{
		// Starting from 1, the first game over makes Jugadas 2 with no ad, and the second makes it
		// 3 and shows one.
		Save("Jugadas", 1);
		Play(0);
		int shown = VideoAds.Shown;
		Run("fall");
		Assert.Equal(shown, VideoAds.Shown);
		Run("click Retry", "fall");
		Assert.Equal(shown + 1, VideoAds.Shown);
		// Once Comprado is set, game overs 4 to 6 show no ad, including the sixth, which would be
		// a third.
		Scene.Data.Comprado = 1;
		Run("click Retry", "fall", "click Retry", "fall", "click Retry", "fall");
		Assert.Equal(shown + 1, VideoAds.Shown);
	}

	[Fact]
	public void Job10_TipOnAboutHalfOfGameOvers()
	{
		Play(0);
		int tips = 0;
		for (int i = 0; i < 100; i++)
		{
			Run("fall");
			tips += Shown("Menu Advice") ? 1 : 0;
			Run("wait 3.6", "click Retry");
		}
		// Tips are chosen by chance, so this wide band around 50 of 100 allows for that.
		Assert.InRange(tips, 35, 67);
	}

	[Fact]
	public void Job11_RetryStartsNewRunAndMenuGoesBack()
	{
		Play(0);
		// Retry puts the player back at (0, 0.5), with one active platform "1" at 2.5 to 4 ahead,
		// one active scenario, and the score restarting from the first landing.
		Run("wait 1", "land 2", "wait 1", "land 4", "fall", "click Retry");
		Assert.True(Shown("Menu Juego"));
		Assert.True(Scene.Game.Jugando);
		Assert.Equal(new Vector3(0, 0.5f), Scene.Player.transform.position);
		Transform first = Scene.Plataformas.Cast<Transform>().Single(p => p.name == "1" && p.gameObject.activeSelf);
		Assert.InRange(first.position.x, 2.5f, 4);
		Assert.Single(Scene.Game.Escenarios, e => e.activeSelf);
		Run("land 1");
		Assert.Equal("1", Text("Value"));
		Run("click Menu");
		Assert.True(Shown("Menu Inicio"));
		Assert.False(Scene.Game.Jugando);
		// Going back to the menu leaves only platform "0" active.
		Assert.DoesNotContain(Scene.Plataformas.Cast<Transform>(), p => p.name != "0" && p.gameObject.activeSelf);
	}

	[Fact]
	public void Job22_OneAirImpulsePerJump()
	{
		Play(6);
		// Character 6: the first tap jumps and the second, in the air, sets (0, 8).
		Run("tap", "tap");
		Assert.Equal(new Vector2(0, 8), Velocity);
		Scene.Player.rigidbody2D.velocity = new Vector2(1, -3);
		// A second air tap in the same jump leaves the velocity untouched.
		Run("tap");
		Assert.Equal(new Vector2(1, -3), Velocity);
		// Landing restores both the ground jump and the air impulse.
		Run("land 1", "tap");
		Assert.Equal(new Vector2(5, 11), Velocity);
		Run("tap");
		Assert.Equal(new Vector2(0, 8), Velocity);
	}

	[Fact]
	public void Job23_TurtleRescuedOncePerRun()
	{
		Play(8);
		// Character 8's first fall is turned into a (0, 12) bounce, and the run goes on. The
		// second fall ends the run, and Retry gives the rescue back.
		Run("fall");
		Assert.Equal(new Vector2(0, 12), Velocity);
		Assert.True(Scene.Game.Jugando);
		Run("fall");
		Assert.False(Scene.Game.Jugando);
		Run("click Retry", "fall");
		Assert.True(Scene.Game.Jugando);
	}

	[Fact]
	public void Job23_ZombieRescuedUntilTwoTriesUsed()
	{
		Play(9);
		// Character 9 survives two falls, a second apart, and the third ends the run.
		Run("fall", "wait 1", "fall");
		Assert.True(Scene.Game.Jugando);
		Run("wait 1", "fall");
		Assert.False(Scene.Game.Jugando);
	}

	[Fact]
	public void Job24_ManabaShowsNewRecordSign()
	{
		Save("Score", 1);
		Play(10);
		GameObject cartel = Scene.Player.Personaje.GetComponent<Player_Manaba>().Cartel;
		// Landing 1 only ties the saved score of 1, so no sign. Landing 2 beats it, and the sign
		// hides again within two seconds.
		Run("land 1");
		Assert.False(cartel.activeSelf);
		Run("land 2");
		Assert.True(cartel.activeSelf);
		Run("wait 2");
		Assert.False(cartel.activeSelf);
	}

	[Fact]
	public void Job25_BackgroundFilledScrolledAndDespawnedPastExit()
	{
		// Start only, with no wait for the menu, so the layer is checked as first filled.
		Start();
		var capa = Scene.Procedural.ProceduralBackground[3];
		Assert.InRange(Vector3.Distance(capa.LastObjeto.position, capa.CameraTarget.position), 0, capa.MaxDistance);
		// Ten seconds of scrolling carries the layer to about x = -20, past its starting objects,
		// which are then deactivated. No active child lags the exit by more than half a second of
		// movement.
		Run("wait 10");
		Assert.InRange(capa.Target.position.x, -20.2f, -19.8f);
		Assert.False(Scene.Procedural.InitObjects[3].activeSelf);
		var children = capa.Target.Cast<Transform>().ToList();
		Assert.All(children.Where(c => c.gameObject.activeSelf), c => Assert.True(c.position.x >= capa.TargetSalida.position.x - capa.Velocidad * 0.5f));
		Assert.InRange(Vector3.Distance(capa.LastObjeto.position, capa.CameraTarget.position), 0, capa.MaxDistance + 1);
		// Play then Menu puts the layer back near 0 with its starting objects active again.
		Run("click Play", "click Menu");
		Assert.True(Scene.Procedural.InitObjects[3].activeSelf);
		Assert.InRange(capa.Target.position.x, -0.2f, 0);
		Run("wait 5");
		Assert.False(Scene.Procedural.InitObjects[3].activeSelf);
	}

	[Fact]
	public void Job26_PlatformsByTierAndResetToFirstTier()
	{
		Play(0);
		// The start position x = 0 is the first entry, so gap n runs from platform n-1 to n.
		var x = new List<float> { 0 };
		for (int n = 1; n <= 24; n++)
		{
			Run("wait 1", "land " + n);
			x.Add(Scene.Player.transform.position.x);
		}
		var gaps = x.Zip(x.Skip(1), (a, b) => b - a).ToList();
		// Gaps 1 to 11 are 2.5 to 4, gaps 12 to 21 are 3.5 to 5, and later gaps are 4.5 to 6.
		Assert.All(gaps.Take(11), g => Assert.InRange(g, 2.5f, 4));
		Assert.All(gaps.Skip(11).Take(10), g => Assert.InRange(g, 3.5f, 5));
		Assert.All(gaps.Skip(21), g => Assert.InRange(g, 4.5f, 6));
		Run("click Menu", "click Play");
		// After a new run, platform n lies between 2.5n and 4n, which is first-tier spacing again.
		Assert.All(Scene.Plataformas.Cast<Transform>().Where(p => p.gameObject.activeSelf && p.name != "0"),
			p => Assert.InRange(p.position.x, 2.5f * int.Parse(p.name), 4 * int.Parse(p.name)));
	}
}

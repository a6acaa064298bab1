/*
 * Checks the menus from start-up onward: falling back to local data when sign-in fails, Play and
 * its tutorial, the Escape key, the sound and quality switches, the shop's snapping, buying and
 * selecting, the new-character label, and the contact screen. Most tests call StartMenu, which
 * waits two simulated seconds for the start menu.
 */
using System.Linq;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using Xunit;

public class MenuTests : SceneTest
{
	[Fact]
	public void Job3_NoSignInUsesLocalDataThenStartMenu()
	{
		// SceneTest clears SOCIAL_USER, so sign-in fails and the saved high score of 4 is used.
		Save("Score", 4);
		Start();
		Assert.Contains("problem\n connecting", Text("Server Text"));
		Assert.Equal(4, (int)Scene.Game.HighScore);
		// The server menu still shows at 1.3 seconds and gives way to the start menu by 1.5.
		Run("wait 1.3");
		Assert.True(Shown("Menu Server"));
		Run("wait 0.2");
		Assert.True(Shown("Menu Inicio"));
		Assert.False(Shown("Menu Server"));
	}

	[Fact]
	public void Job7_PlayShowsGameTutorialCoinsAndPlatforms()
	{
		Save("Dinero", 25);
		StartMenu();
		Run("click Play");
		Assert.True(Shown("Menu Juego"));
		Assert.False(Shown("Menu Inicio"));
		Assert.Equal("25", Text("Dinero Play"));
		Assert.True(Scene.Game.Jugando);
		Assert.True(Shown("Tuto"));
		// Platforms 1, 2 and 3 lie in order ahead of x = 0, and the tutorial hides within three
		// seconds.
		var ahead = Scene.Plataformas.Cast<Transform>().Where(p => p.name != "0").OrderBy(p => p.position.x).ToList();
		Assert.Equal(new[] { "1", "2", "3" }, ahead.Take(3).Select(p => p.name));
		Assert.True(ahead[0].position.x > 0);
		Run("wait 3");
		Assert.False(Shown("Tuto"));
	}

	[Fact]
	public void Job12_EscapeGoesBackAndShowsExitPrompt()
	{
		StartMenu();
		Run("click Play", "key escape");
		Assert.True(Shown("Menu Inicio"));
		Assert.False(Scene.Game.Jugando);
		// Escape from the shop with its info window open returns to the start menu, and reopening
		// the shop finds the window closed.
		Run("click Tienda", "click ShowInfo", "key escape");
		Assert.True(Shown("Menu Inicio"));
		Assert.False(Shown("Menu Tienda"));
		Run("click Tienda");
		Assert.False(Shown("Info Window"));
		// The first Escape leaves the shop. The second, on the start menu, shows the exit prompt
		// for under two seconds.
		Run("key escape");
		Run("key escape");
		Assert.True(Shown("Mensaje Exit"));
		Run("wait 2");
		Assert.False(Shown("Mensaje Exit"));
	}

	[Fact]
	public void Job5_SoundOffAndOn()
	{
		// With sound saved off, no background music plays and no "Pajaro" sound is logged over 15
		// seconds.
		Save("Sonido", 0);
		StartMenu();
		Assert.True(Shown("Sonido Off"));
		Assert.False(AudioController.IsPlaying("Fondo"));
		Run("wait 15");
		Assert.DoesNotContain("Pajaro", Log);
		Run("click Sonido");
		Assert.True(Shown("Sonido On"));
		Assert.False(Shown("Sonido Off"));
		Assert.Equal(1, AudioController.GetGlobalVolume());
		Assert.True(AudioController.IsPlaying("Fondo"));
		// Each read's default is the opposite of the expected value, so the assert proves the
		// write.
		Assert.Equal(1, ObscuredPrefs.GetInt("Sonido", 0));
		Run("wait 15");
		Assert.Contains("Pajaro", Log);
		Run("click Sonido");
		Assert.True(Shown("Sonido Off"));
		Assert.Equal(0, AudioController.GetGlobalVolume());
		Assert.Equal(0, ObscuredPrefs.GetInt("Sonido", 1));
	}

	[Fact]
	public void Job6_QualitySwitchedSavedAndAppliedAtStart()
	{
		StartMenu();
		// The first click goes to the ugly setting: bloom off, light 0.8 in UgluLuz, and 0 saved.
		Run("click CambiarCalidad");
		Assert.Equal("ugly \ud83d\ude13", Text("Calidad"));
		Assert.False(Scene.Gui.bloom.enabled);
		Assert.Equal(0.8f, Scene.Gui.Luz.intensity);
		Assert.Equal(Scene.Gui.UgluLuz, Scene.Gui.Luz.color);
		Assert.Equal(0, ObscuredPrefs.GetInt("Calidad", 1));
		Run("click CambiarCalidad");
		Assert.Equal("slow \ud83d\ude00", Text("Calidad"));
		Assert.True(Scene.Gui.bloom.enabled);
		Assert.Equal(0.6f, Scene.Gui.Luz.intensity);
		// Calidad is static and is set back to 1 by hand, so the ugly setting after the restart
		// can come only from what the third click saved.
		Run("click CambiarCalidad");
		Logic_Game.Calidad = 1;
		StartMenu();
		Assert.Equal("ugly \ud83d\ude13", Text("Calidad"));
		Assert.False(Scene.Gui.bloom.enabled);
		Assert.Equal(0.8f, Scene.Gui.Luz.intensity);
	}

	[Fact]
	public void Job13_ShopSnapsToNearestCardAndShowsItsInfo()
	{
		StartMenu();
		// Cards sit 2.3 apart: scrolling to -4 snaps to -4.6 (card 2, price 100), and -11 snaps to
		// -11.5 (card 5, with Tap 4 Fun and its own page).
		Run("click Tienda", "scroll -4", "wait 1");
		Assert.Equal(-4.6f, Scene.Gui.Scroll.contentContainer.transform.localPosition.x, 3);
		Assert.Contains("shoe size: 0.25", Text("Info Text"));
		Assert.Equal("100", Text("Select"));
		Assert.False(Shown("Tap 4 Fun"));
		Run("scroll -11", "wait 1");
		Assert.Equal("300", Text("Select"));
		Assert.True(Shown("Tap 4 Fun"));
		Run("click WhatIsThis");
		Assert.Contains("OpenURL: https://www.gamestudio.example/characters/5", Log);
		Run("click ShowInfo");
		Assert.True(Shown("Info Window"));
		Run("click ShowInfo");
		Assert.False(Shown("Info Window"));
		// Scrolling to 0.5 snaps to card 0, which is owned, so the button reads Select.
		Run("scroll 0.5", "wait 1");
		Assert.Equal("Select", Text("Select"));
		Run("click BackFromTienda");
		Assert.True(Shown("Menu Inicio"));
		Assert.False(Shown("Menu Tienda"));
	}

	[Fact]
	public void Job14_BuyWhenAffordableSelectOwned()
	{
		Save("Dinero", 120);
		StartMenu();
		// With 120 coins, -23 snaps to card 10, which is too dear and leaves coins unchanged.
		Run("click Tienda", "scroll -23", "wait 1", "click SelectCharacter");
		Assert.True(Shown("Not Enough"));
		Assert.Equal(120, (int)Scene.Data.Dinero);
		Run("wait 1");
		Assert.False(Shown("Not Enough"));
		// Card 2 costs 100: it is bought, leaving 20, then selected and saved, and the shop
		// closes.
		Run("scroll -4.6", "wait 1", "click SelectCharacter");
		Assert.Equal(1, (int)Scene.Data.Personajes[2]);
		Assert.Equal(20, (int)Scene.Data.Dinero);
		Assert.Equal("Chip", Scene.Player.Personaje.name);
		Assert.Equal(1, ObscuredPrefs.GetInt("Personaje 2", 0));
		Assert.Equal(20, ObscuredPrefs.GetInt("Dinero", 0));
		Assert.Equal(2, ObscuredPrefs.GetInt("IndexPersonaje", 0));
		Assert.True(Shown("Menu Inicio"));
		// Selecting owned card 0 costs nothing.
		Run("click Tienda", "scroll 0", "wait 1", "click SelectCharacter");
		Assert.Equal("Box", Scene.Player.Personaje.name);
		Assert.Equal(20, (int)Scene.Data.Dinero);
		Assert.Equal(0, ObscuredPrefs.GetInt("IndexPersonaje", 2));
	}

	[Fact]
	public void Job15_NewLabelWhenAnUnownedCharacterIsAffordable()
	{
		// At 50 coins an unowned character becomes affordable, but not at 49. Owning character 1
		// hides the label again at 50.
		Save("Dinero", 49);
		StartMenu();
		Assert.False(Shown("New Label"));
		Save("Dinero", 50);
		StartMenu();
		Assert.True(Shown("New Label"));
		Save("Personaje 1", 1);
		StartMenu();
		Assert.False(Shown("New Label"));
	}

	[Fact]
	public void Job16_ContactUsShowsAndMailsThePlayersId()
	{
		// These settings outlast SceneTest's constructor because they are made afterwards. The
		// closed loopback port makes any server call fail at once.
		System.Environment.SetEnvironmentVariable("SOCIAL_USER", "p42");
		System.Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:1");
		StartMenu();
		Run("click ShowContactUs");
		Assert.True(Shown("Menu Contact"));
		// The shown ID is the social id with an "A" in front.
		Assert.EndsWith("your ID which is : Ap42", Text("Id"));
		Run("click Email");
		Assert.Contains("OpenURL: mailto:support@gamestudio.example?subject=Dear Support&body=ID: Ap42", Log);
		Run("click BackFromContactUs");
		Assert.True(Shown("Menu Inicio"));
		Assert.False(Shown("Menu Contact"));
	}
}

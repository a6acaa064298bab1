using System.Linq;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using Xunit;

public class MenuTests : SceneTest
{
	[Fact]
	public void Job3_NoSignInUsesLocalDataThenStartMenu()
	{
		Save("Score", 4);
		Start();
		Assert.Contains("problem\n connecting", Text("Server Text"));
		Assert.Equal(4, (int)Scene.Game.HighScore);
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
		Run("click Tienda", "key escape");
		Assert.True(Shown("Menu Inicio"));
		Assert.False(Shown("Menu Tienda"));
		Run("key escape");
		Assert.True(Shown("Mensaje Exit"));
		Run("wait 2");
		Assert.False(Shown("Mensaje Exit"));
	}
}

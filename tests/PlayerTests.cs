/*
 * Checks ChangePersonaje: only the chosen body is active, and the name, jump animation, collider
 * width, jump and limit vectors and score multiplier follow the choice.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PlayerTests : SceneTest
{
	[Fact]
	public void Job21_ChosenCharacterSetUp()
	{
		Start();
		Scene.Player.ChangePersonaje(1);
		Assert.Equal(new[] { false, true, false }, new[] { 0, 1, 2 }.Select(i => Scene.Player.Personajes[i].activeSelf));
		Assert.Equal("Afro", Scene.Player.Personaje.name);
		Assert.Equal("CaidaAfro", Scene.Player.NombreAnimacionSalto);
		Assert.Equal(0.4966986f, Scene.Player.ColliderPlayer.size.x);
		// Switching from 1 to 5 deactivates body 1.
		Scene.Player.ChangePersonaje(5);
		Assert.False(Scene.Player.Personajes[1].activeSelf);
		Assert.Equal(new Vector3(9, 11, 0), Scene.Game.Salto);
		Assert.Equal(new Vector3(9, 12, 0), Scene.Game.Limites);
		Assert.Equal(0.72616f, Scene.Player.ColliderPlayer.size.x);
		Assert.Equal("Salto", Scene.Player.NombreAnimacionSalto);
		Scene.Player.ChangePersonaje(2);
		Assert.Equal(2f, Scene.Game.ScoreMultiplier);
	}
}

/*
 * Applies this character's setup on Iniciar: jump animation name, a collider sized for its sprite,
 * the game's jump and limit vectors, and a score multiplier of 1.
 */
using UnityEngine;

public class Player_Smoke : MonoBehaviour {

    public Logic_Player Player;
    public Logic_Game Game;

	// Use this for initialization
	public void Iniciar () {
        this.Player.NombreAnimacionSalto = "Salto";
        this.Player.ColliderPlayer.size = new Vector2(0.6369922f, 1.452111f);
        this.Player.ColliderPlayer.center = new Vector2(-0.04639077f, 0.7221591f);
        this.Game.Salto = new Vector3(7, 11, 0);
        this.Game.Limites = new Vector3(7, 12, 0);
        this.Game.ScoreMultiplier = 1.0f;
    }
}

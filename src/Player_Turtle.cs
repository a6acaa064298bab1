/*
 * Sets up player and game values for this character on Iniciar and resets a one-shot flag. Muerte
 * uses that flag so only the first call after each Iniciar launches the body with the Fuerza
 * impulse; later calls do nothing.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class Player_Turtle : MonoBehaviour {

    public Logic_Player Player;
    public Logic_Game Game;

    /// <summary>
    /// Cleared by Iniciar and set by the first Muerte call.
    /// </summary>
    private ObscuredBool Once = false;

    public Vector2 Fuerza;

	// Use this for initialization
	public void Iniciar () {
        this.Player.NombreAnimacionSalto = "Salto";
        this.Player.ColliderPlayer.size = new Vector2(0.4575317f, 1.452111f);
        this.Player.ColliderPlayer.center = new Vector2(-0.1361212f, 0.7221591f);
        this.Game.Salto = new Vector3(5, 11, 0);
        this.Game.Limites = new Vector3(5, 12, 0);

        this.Once = false;
        this.Game.ScoreMultiplier = 1.0f;
    }

    public void Muerte() {
        if (!this.Once) {
            this.Once = true;

            // Zeroing velocity before the impulse makes the launch start from rest instead of
            // adding to the fall.
            this.Player.rigidbody2D.velocity = Vector2.zero;
            this.Player.rigidbody2D.Sleep();

            this.Player.rigidbody2D.AddForce(this.Fuerza, ForceMode2D.Impulse);
        }
    }
}

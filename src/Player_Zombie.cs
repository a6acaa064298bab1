/*
 * Sets up player and game values for this character on Iniciar and resets an attempt counter.
 * Muerte launches the body with the Fuerza impulse while fewer than two attempts are counted, but
 * each attempt is counted only one second after its launch.
 */
using UnityEngine;
using System.Collections;
using CodeStage.AntiCheat.ObscuredTypes;

public class Player_Zombie : MonoBehaviour {

    public Logic_Player Player;
    public Logic_Game Game;

    private ObscuredInt Intentos = 0;

    public Vector2 Fuerza;

    // Use this for initialization
    public void Iniciar() {
        this.Player.NombreAnimacionSalto = "Salto";
        this.Player.ColliderPlayer.size = new Vector2(0.6980541f, 1.452111f);
        this.Player.ColliderPlayer.center = new Vector2(-0.01845491f, 0.7221591f);
        this.Game.Salto = new Vector3(5, 11, 0);
        this.Game.Limites = new Vector3(5, 12, 0);

        // Stops pending delayed increments so none lands after the counter is reset to 0.
        this.StopCoroutine("DelayIntentos");
        this.Intentos = 0;
        this.Game.ScoreMultiplier = 1.0f;
    }

    public void Muerte() {
        // The count rises only after a delay, so calls at 0 s and 0.5 s both launch; the counter
        // reaches 2 at 1.5 s and later calls do nothing.
        if (Intentos < 2) {

            this.Player.rigidbody2D.velocity = Vector2.zero;
            this.Player.rigidbody2D.Sleep();

            this.Player.rigidbody2D.AddForce(this.Fuerza, ForceMode2D.Impulse);
            this.StartCoroutine("DelayIntentos");
        }
    }

    IEnumerator DelayIntentos() {
        yield return new WaitForSeconds(1.0f);
        this.Intentos++;
    }
}

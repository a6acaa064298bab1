/*
 * Sets up the player and game for this character when Iniciar is called: jump animation, collider
 * size and offset, jump and limit vectors, and a score multiplier of 1. NewRecord shows the Cartel
 * object, and a coroutine hides it again two seconds later.
 */
using UnityEngine;
using System.Collections;

public class Player_Manaba : MonoBehaviour {

    public Logic_Player Player;
    public Logic_Game Game;
    public GameObject Cartel;

	// Use this for initialization
	public void Iniciar () {
        this.Player.NombreAnimacionSalto = "Salto";
        this.Player.ColliderPlayer.size = new Vector2(0.7181914f, 1.452111f);
        this.Player.ColliderPlayer.center = new Vector2(0.0287286f, 0.7221591f);
        this.Game.Salto = new Vector3(7, 11, 0);
        this.Game.Limites = new Vector3(6, 12, 0);

        // Stops a hide still pending from a previous NewRecord, so a restart leaves no timer that
        // fires later.
        this.StopCoroutine("HideCartel");
        this.Cartel.SetActive(false);
        this.Game.ScoreMultiplier = 1.0f;
    }

    public void NewRecord() {
        this.Cartel.SetActive(true);
        // Each call starts a separate timer; two calls one second apart leave two running, and the
        // first hides the banner one second after the second call.
        this.StartCoroutine("HideCartel");
    }

    IEnumerator HideCartel() {
        yield return new WaitForSeconds(2);
        this.Cartel.SetActive(false);
    }

}

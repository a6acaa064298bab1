/*
 * Uses the widest collider among these characters with the standard jump, and allows one mid-air
 * flap per landing. AirTap plays smoke at the player, zeroes the velocity and applies the fixed
 * Fuerza impulse; Piso re-arms it.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class Player_Flappy : MonoBehaviour
{
	public Logic_Player Player;
	public Logic_Game Game;

	private ObscuredBool Once = false;

	public Vector2 Fuerza;

	public ParticleSystem Humo;

	public void Iniciar()
	{
		Player.NombreAnimacionSalto = "Salto";
		Player.ColliderPlayer.size = new Vector2(1f,1.452111f);
		Player.ColliderPlayer.center = new Vector2(0.04f ,0.7221591f);
		Game.Salto = new Vector3(5.0f,11.0f,0);
		Game.Limites = new Vector3(5.0f,12.0f,0);
		Game.ScoreMultiplier =1.0f;

		Once = false;
	}
	
	public void AirTap()
	{
		if(!Once)
		{
			Once = true;

			Humo.transform.position = transform.position;
			Humo.Play();

			Player.rigidbody2D.velocity = Vector2.zero;
			Player.rigidbody2D.Sleep();

			Player.rigidbody2D.AddForce(Fuerza,ForceMode2D.Impulse);
		}
	}

	public void Piso()
	{
		Once = false;
	}
}

/*
 * Sets a wider horizontal jump (9, 11) with limits (9, 12) and allows one mid-air burst per
 * landing. AirTap works once until Piso clears the flag. It plays smoke at the player, stops the
 * body, then applies Fuerza as an impulse with x replaced by a random value from -Fuerza.x to
 * Fuerza.x.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class Player_Creeper : MonoBehaviour 
{
	public Logic_Player Player;
	public Logic_Game Game;

	private ObscuredBool Once = false;

	public Vector2 Fuerza;

	private Vector2 FinalFuerza = Vector2.zero;

	public ParticleSystem Humo;

	public void Iniciar()
	{
		Player.NombreAnimacionSalto = "Salto";
		Player.ColliderPlayer.size = new Vector2(0.72616f,1.452111f);
		Player.ColliderPlayer.center = new Vector2(0.02098346f ,0.7221591f);
		Game.Salto = new Vector3(9.0f,11.0f,0);
		Game.Limites = new Vector3(9.0f,12.0f,0);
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

			FinalFuerza = Fuerza;
			FinalFuerza.x = Random.Range(-Fuerza.x,Fuerza.x);

			Player.rigidbody2D.AddForce(FinalFuerza,ForceMode2D.Impulse);
		}
	}

	public void Piso()
	{
		Once = false;
	}
}

/*
 * Iniciar applies this character's setup: the "Salto" animation, its collider size and centre,
 * jump (5, 11), limits (5, 12) and score multiplier 1.
 */
using UnityEngine;

public class Player_Box : MonoBehaviour 
{
	public Logic_Player Player;
	public Logic_Game Game;
	
	public void Iniciar()
	{
		Player.NombreAnimacionSalto = "Salto";
		Player.ColliderPlayer.size = new Vector2(0.4575317f,1.452111f);
		Player.ColliderPlayer.center = new Vector2(-0.1361212f ,0.7221591f);
		Game.Salto = new Vector3(5.0f,11.0f,0);
		Game.Limites = new Vector3(5.0f,12.0f,0);
		Game.ScoreMultiplier =1f;
	}
}

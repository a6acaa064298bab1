/*
 * Iniciar applies a wide collider and a lower jump (5, 9) with limits (5, 10), while keeping score
 * multiplier 1.
 */
using UnityEngine;

public class Player_Fat : MonoBehaviour 
{
	public Logic_Player Player;
	public Logic_Game Game;
	
	public void Iniciar()
	{
		Player.NombreAnimacionSalto = "Salto";
		Player.ColliderPlayer.size = new Vector2(0.9255369f,1.452111f);
		Player.ColliderPlayer.center = new Vector2(0.1066785f ,0.7221591f);
		Game.Salto = new Vector3(5.0f,9.0f,0);
		Game.Limites = new Vector3(5.0f,10.0f,0);
		Game.ScoreMultiplier =1f;
	}
}

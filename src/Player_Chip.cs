/*
 * Iniciar applies this character's setup: the thinnest collider among these characters at 0.25
 * wide, jump (5, 11), limits (5, 12) and a doubled score multiplier of 2.
 */
using UnityEngine;

public class Player_Chip : MonoBehaviour 
{
	public Logic_Player Player;
	public Logic_Game Game;
	
	public void Iniciar()
	{
		Player.NombreAnimacionSalto = "Salto";
		Player.ColliderPlayer.size = new Vector2(0.25f,1.452111f);
		Player.ColliderPlayer.center = new Vector2(0.04950833f ,0.7221591f);
		Game.Salto = new Vector3(5.0f,11.0f,0);
		Game.Limites = new Vector3(5.0f,12.0f,0);
		Game.ScoreMultiplier =2f;
	}
}

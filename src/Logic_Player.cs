/*
 * Moves the player: during a run, a tap jumps from the ground or else sends AirTap to the
 * character, and each frame caps the velocity at Game.Limites. Landings report the platform number
 * to Logic_Game, and the death trigger ends the game when the player is not rising.
 */
using UnityEngine;

public class Logic_Player : MonoBehaviour {
	public Logic_Game Game;
	public BoxCollider2D ColliderPlayer;
	public Animator Animacion;
	public GameObject[] Personajes;
	public string NombreAnimacionSalto = "Salto";
	public GameObject Personaje;
	bool EnPiso = true;

	public void ChangePersonaje(int Index)
	{
		for(int i = 0; i < Personajes.Length; i++)
			Personajes[i].SetActive (i == Index);
		Personaje = Personajes[Index];
		Personaje.SendMessage ("Iniciar");
	}

	void Update () {
		if(!Game.Jugando)
			return;
		if(Input.GetMouseButtonDown (0))
		{
			if(EnPiso)
			{
				EnPiso = false;
				// Zeroing first makes each jump the same: with the stub's mass of 1, the velocity
				// becomes exactly Game.Salto.
				rigidbody2D.velocity = Vector2.zero;
				rigidbody2D.AddForce (Game.Salto, ForceMode2D.Impulse);
				Animacion.Play (NombreAnimacionSalto);
			}
			else
				Personaje.SendMessage ("AirTap", SendMessageOptions.DontRequireReceiver);
		}
		Vector2 Velocidad = rigidbody2D.velocity;
		Velocidad.x = Mathf.Clamp (Velocidad.x, -Game.Limites.x, Game.Limites.x);
		// Only upward speed is capped, so falls are not limited.
		Velocidad.y = Mathf.Min (Velocidad.y, Game.Limites.y);
		rigidbody2D.velocity = Velocidad;
	}

	void OnCollisionEnter2D(Collision2D Plataforma)
	{
		EnPiso = true;
		Personaje.SendMessage ("Piso", SendMessageOptions.DontRequireReceiver);
		// Las plataformas se llaman por su numero.
		Game.Aterrizar (int.Parse (Plataforma.gameObject.name));
	}

	void OnTriggerEnter2D(Collider2D Zona)
	{
		// Turtle y Zombie rebotan hacia arriba.
		Personaje.SendMessage ("Muerte", SendMessageOptions.DontRequireReceiver);
		if(rigidbody2D.velocity.y <= 0)
			Game.GameOver ();
	}
}

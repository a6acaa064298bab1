/*
 * Runs one game: Inicializar takes the high score and character from Logic_Data, and Inicio starts
 * a run and the procedural level. Aterrizar scores each landing by the platform numbers passed,
 * and GameOver, once per run, banks coins, saves, posts a record and shows the results. ToInit and
 * Reset put the player back at the position Start recorded.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class Logic_Game : MonoBehaviour {
	public Logic_Pro Procedural;
	public Logic_Player Player;
	public Logic_Data Data;
	public Logic_Init Init;
	public Manager_GUI Gui;
	public GameObject[] Escenarios;
	//Personaje
	public Vector3 Salto,Limites;
	public float ScoreMultiplier = 1f;
	//Juego
	public static int Calidad = 1;
	public ObscuredInt HighScore;
	public bool Jugando;
	ObscuredInt Score;
	int UltimoPiso;
	bool Record;
	Vector3 PosicionInicial;

	void Awake () {
		Calidad = ObscuredPrefs.GetInt ("Calidad", 1);
	}

	void Start () {
		PosicionInicial = Player.transform.position;
	}

	public void Inicializar()
	{
		HighScore = Data.Score;
		Player.ChangePersonaje (Data.IndexPersonaje);
	}
	public void Inicio()
	{
		Score = 0;
		UltimoPiso = 0;
		Record = false;
		Jugando = true;
		Player.Personaje.SendMessage ("Iniciar");
		Procedural.InicioJuego ();
	}
	public void ToInit()
	{
		Jugando = false;
		Procedural.Reset ();
		Player.transform.position = PosicionInicial;
		Player.rigidbody2D.velocity = Vector2.zero;
	}
	public void Reset()
	{
		ToInit ();
		Inicio ();
	}
	public void SetRandomScenario()
	{
		int Escenario = Random.Range (0, Escenarios.Length);
		for(int i = 0; i < Escenarios.Length; i++)
			Escenarios[i].SetActive (i == Escenario);
	}
	public void Aterrizar(int Piso)
	{
		// Only a platform higher than the last one scores, so landing twice on one gives nothing.
		if(!Jugando || Piso <= UltimoPiso)
			return;
		// Saltar dos plataformas de una vez da mas puntos.
		int Ganado = Mathf.RoundToInt ((Piso - UltimoPiso) * ScoreMultiplier);
		UltimoPiso = Piso;
		Score += Ganado;
		Gui.SetPuntaje (Score, HighScore, Ganado * 2);
		if(!Record && Score > HighScore)
		{
			Record = true;
			Player.Personaje.SendMessage ("NewRecord", SendMessageOptions.DontRequireReceiver);
		}
	}
	public void GameOver()
	{
		if(!Jugando)
			return;
		Jugando = false;
		// Una moneda por punto.
		Data.Dinero += Score;
		if(Score > HighScore)
		{
			HighScore = Score;
			Data.Score = Score;
			Init.PostScore (Score);
		}
		Data.JugadasIniciales++;
		ObscuredPrefs.SetInt ("Jugadas", Data.JugadasIniciales);
		Data.SaveUsuario (true);
		Gui.GameOver (Score, HighScore);
		// Every third game counted in JugadasIniciales shows a video ad, unless Comprado is 1.
		if(Data.JugadasIniciales % 3 == 0 && Data.Comprado != 1)
			Gui.ShowVideoAd ();
	}
}

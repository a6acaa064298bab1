/*
 * Holds the player's progress (score, money, 50 character slots, 50 item slots, purchase flag) and
 * reconciles the copy saved in ObscuredPrefs with the server's copy through AppPHP. Start loads
 * the saved values, copying each key over from PlayerPrefs when ObscuredPrefs lacks it. Login
 * stores the id and registers it. The callback names passed to AppPHP, "GetData" and "GetUsuario",
 * match methods here. GetData fetches the record, and GetUsuario merges it by keeping the larger
 * value of each field. Any failure falls back to the saved values through ErrorGetUsuario. The
 * Online flag gates every upload.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class Logic_Data : MonoBehaviour {
	public AppPHP php;
	public Logic_Init init;
	public Logic_Game game;
	public Manager_GUI gui;
	//Datos
	public ObscuredString id;
	/// <summary>
	/// The public fields are the values used in play. The Local fields keep what Start loaded and
	/// are not changed afterwards.
	/// </summary>
	public ObscuredInt Score,Dinero,Comprado,Calidad,Sonido,IndexPersonaje,JugadasIniciales;
	ObscuredInt LocalScore,LocalDinero,LocalComprado,LocalCalidad,LocalSonido;
	public ObscuredInt[] Personajes = new ObscuredInt[50],
						 Items = new ObscuredInt[50];
	ObscuredInt[] LocalPersonajes = new ObscuredInt[50],
				  LocalItems = new ObscuredInt[50];
	public ObscuredInt LocalMission;
	/// <summary>
	/// Set true only after a successful merge in GetUsuario. Until then, PostData sends nothing.
	/// </summary>
	bool Online;
	// Use this for initialization
	void Start () {
		// Character 0 is always marked owned (1) before loading, so LocalPersonajes[0] reads 1.
		ObscuredPrefs.SetInt ("Personaje 0", 1);

		for (int i = 0; i < 50; i++) {
			//personajes
			if(ObscuredPrefs.HasKey("Personaje "+i))
				LocalPersonajes[i] = ObscuredPrefs.GetInt ("Personaje "+i, 0);
			else
			{
				// Carries the value over: it is read from PlayerPrefs with a default of 0, then
				// written to ObscuredPrefs, so later starts read the obscured key.
				LocalPersonajes[i] = PlayerPrefs.GetInt ("Personaje "+i, 0);
				ObscuredPrefs.SetInt("Personaje "+i,LocalPersonajes[i]);
			}
			//Items
			if(ObscuredPrefs.HasKey("Item "+i))
				LocalItems[i] = ObscuredPrefs.GetInt ("Item "+i, 0);
			else
			{
				LocalItems[i] = PlayerPrefs.GetInt ("Item "+i, 0);
				ObscuredPrefs.SetInt("Item "+i,LocalItems[i]);
			}
		}
		if(ObscuredPrefs.HasKey("Score"))
			LocalScore = ObscuredPrefs.GetInt ("Score", 0);
		else
		{
			LocalScore = PlayerPrefs.GetInt ("Score", 0);
			ObscuredPrefs.SetInt("Score",LocalScore);
		}
		if(ObscuredPrefs.HasKey("Dinero"))
			LocalDinero = ObscuredPrefs.GetInt ("Dinero", 0);
		else
		{
			LocalDinero = PlayerPrefs.GetInt ("Dinero", 0);
			ObscuredPrefs.SetInt("Dinero",LocalDinero);
		}
		if(ObscuredPrefs.HasKey("Noads"))
			LocalComprado = ObscuredPrefs.GetInt ("Noads", 0);
		else
		{
			LocalComprado = PlayerPrefs.GetInt ("Noads", 0);
			ObscuredPrefs.SetInt("Noads",LocalComprado);
		}
		JugadasIniciales = ObscuredPrefs.GetInt ("Jugadas", 0);
		Calidad = ObscuredPrefs.GetInt ("Calidad", 1);
		Sonido = ObscuredPrefs.GetInt ("Sonido", 1);
		IndexPersonaje = ObscuredPrefs.GetInt ("IndexPersonaje", 0);
		LocalMission = ObscuredPrefs.GetInt ("CurrentMission_0", 0);
	}

	public void Login(ObscuredString Currentid)
	{
		id = Currentid;
		ObscuredPrefs.SetString("UserID",id);
		php.Login (id,"GetData");
	}
	public void GetData()
	{
		php.GetUsuario (id,"GetUsuario");
	}
	public void PostData()
	{
		if (Online)
						php.UpdateUsuario (id, Score, Dinero, Personajes, Items, Comprado);
	}
	/// <summary>
	/// Uses the saved values offline. It leaves Online false, initialises game and GUI and shows
	/// the connection error, exactly as ErrorGetUsuario does.
	/// </summary>
	public void SetLocal()
	{
		Score = LocalScore;
		Dinero = LocalDinero;
		for(int i = 0; i < 50; i++)
		{
			//personajes
			Personajes[i] = LocalPersonajes[i] ;
			//Items
			Items[i] = LocalItems[i];
		}
		Online = false;
		Comprado = LocalComprado;
		game.Inicializar ();
		gui.Inicializar ();
		gui.ErrorToConect ();
	}
	/// <summary>
	/// Persists the current values locally first, then uploads through PostData, which checks the
	/// Online field.
	/// </summary>
	public void SaveUsuario(bool Online)
	{

		ObscuredPrefs.SetInt("Score",Score);
		ObscuredPrefs.SetInt("Dinero",Dinero);
		for(int i = 0; i<50; i++)
		{
			ObscuredPrefs.SetInt("Personaje "+i,Personajes[i]);
			ObscuredPrefs.SetInt("Item "+i,Items[i]);
		}
		ObscuredPrefs.SetInt("Noads",Comprado);
		PostData ();
	}
	/// <summary>
	/// A failed upload changes nothing, and the values stay in ObscuredPrefs.
	/// </summary>
	void ErrorUpdateUsuario()
	{
	}
	void ErrorGetUsuario()
	{
		Score = LocalScore;
		Dinero = LocalDinero;
		for(int i = 0; i < 50; i++)
		{
			//personajes
			Personajes[i] = LocalPersonajes[i] ;
			//Items
			Items[i] = LocalItems[i];
		}
		Online = false;
		Comprado = LocalComprado;
		game.Inicializar ();
		gui.Inicializar ();
		gui.ErrorToConect ();
	}
	void GetUsuario(string[] valores)
	{
		
		Debug.Log("retorno: "+valores.Length);
		ObscuredInt ScoreRetorno, DineroRetorno, CompradoRetorno;
		ObscuredInt[] PersonajesRetorno = new ObscuredInt[50];
		ObscuredInt[] ItemsRetorno = new ObscuredInt[50];
		// Fields 2 and 3 need at least 50 characters, one digit per slot. A missing field, a
		// shorter string or a non-digit throws and lands in the catch. An empty field arrives as
		// "0", whose length is 1, so it fails at slot 1.
		try
		{
			ScoreRetorno  = int.Parse(valores[0]);
			DineroRetorno = int.Parse(valores[1]);
			for(int i = 0; i < 50; i++)
			{
				PersonajesRetorno[i] = int.Parse(valores[2].Substring (i,1));
				ItemsRetorno[i] = int.Parse(valores[3].Substring (i,1));
			}
			CompradoRetorno = int.Parse(valores[4]);
		}
		catch(System.Exception)
		{
			// Not a whole record: the game goes on with local data.
			ErrorGetUsuario();
			return;
		}
		// Set when any local value is greater than or equal to the server's, since the server may
		// then lack local progress. For example, server score 100 and local 150 give Score 150 and
		// PostIt true. Equal values also set it, so an identical record is still posted.
		ObscuredBool PostIt = false;
		
		//score
		if(ScoreRetorno>LocalScore)
		{
			// A higher server value is adopted and saved locally.
			Score = ScoreRetorno;
			ObscuredPrefs.SetInt ("Score", Score);
		}
		else
		{
			Score = LocalScore;
			PostIt = true;
		}
		
		//dinero
		if(DineroRetorno>LocalDinero)
		{
			Dinero = DineroRetorno;
			ObscuredPrefs.SetInt ("Dinero", Dinero);
		}
		else
		{
			Dinero = LocalDinero;
			PostIt = true;
		}
		
		//personajes-items
		for(int i = 0; i<50;i++)
		{
			if(PersonajesRetorno[i]>LocalPersonajes[i])
			{
				Personajes[i] = PersonajesRetorno[i] ;
				ObscuredPrefs.SetInt("Personaje "+i,Personajes[i]);
			}
			else
			{
				Personajes[i] = LocalPersonajes[i];
				PostIt = true;
			}
			
			
			if(ItemsRetorno[i]>LocalItems[i])
			{
				Items[i] = ItemsRetorno[i];
				ObscuredPrefs.SetInt("Item "+i,Items[i]);
			}
			else
			{
				Items[i] = LocalItems[i];
				PostIt = true;
			}
		}
		
		//Comprado
		if(CompradoRetorno>LocalComprado)
		{
			Comprado = CompradoRetorno;
			ObscuredPrefs.SetInt("Noads",Comprado);
			
		}
		else
		{
			Comprado = LocalComprado;
			PostIt = true;
		}
		
		//activar cosas
		
		game.Inicializar ();
		gui.Inicializar ();
		// Reports the merged score.
		init.PostScore (Score);
		gui.SuccesfullToConect ();
		Online = true;
		// Runs after Online is set, so PostData really sends.
		if(PostIt==true)
			PostData ();
			
	}
}

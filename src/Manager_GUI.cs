/*
 * Drives the menus and in-game HUD. Awake indexes every assigned GameObject and TextMesh by scene
 * name, and every other method reaches UI elements through those two dictionaries, so renaming a
 * scene object breaks its lookup. Screens switch by calling CloseAll and then activating one menu.
 * The Escape key, the server-connection callbacks, the button handlers and the game callbacks
 * GameOver and SetPuntaje all follow that pattern. In the shop, Update eases a scrollable
 * character list onto the entry nearest a reference point, and SelectCharacter buys or selects
 * that entry, writing to Logic_Data and ObscuredPrefs.
 */
using UnityEngine;
using System.Collections;
using System.Diagnostics;
using CodeStage.AntiCheat.ObscuredTypes;
using System.Collections.Generic;

public class Manager_GUI : MonoBehaviour 
{
	/// <summary>
	/// Indexed by object name in Awake; names must be unique, because Dictionary.Add throws on a
	/// duplicate key.
	/// </summary>
	public GameObject [] Objetos;
	public TextMesh [] Textos;

	public Logic_Game Game;
	public Logic_Init Init;
	public Logic_Player Player;
	public Logic_Data Data;

	/// <summary>
	/// Shop character objects; Find compares each one's position with ScrollRefPoint, and the
	/// InfoPersonajes entry at the same position supplies its id.
	/// </summary>
	public GameObject [] Personajes;
	/// <summary>
	/// Indexed by character id, in step with Data.Personajes, both here and in CheckNewLabel.
	/// </summary>
	public ObscuredInt [] Precios;
	public Transform ScrollRefPoint;
	public tk2dUIScrollableArea Scroll;

	/// <summary>
	/// Per-character link opened by WhatIsThis; an empty string keeps the "Tap 4 Fun" prompt hidden
	/// after snapping.
	/// </summary>
	public string[] RefCharacters;

	public CartaInfo[] InfoPersonajes;
	/// <summary>
	/// Id of the character last chosen by Find or SelectCharacter; SetInfo, WhatIsThis and the
	/// price text all read it.
	/// </summary>
	public int IndexPersonaje = 0;

	private Dictionary<string,GameObject> DictionaryObjetos = new Dictionary<string, GameObject>();
	private Dictionary<string,TextMesh> DictionaryTextos = new Dictionary<string, TextMesh>();

	/// <summary>
	/// PositionValue, AnimationValue and ColorValue drive the rising, fading "Extra Value" bonus
	/// text in Update.
	/// </summary>
	private Vector3 PositionValue = Vector3.zero;

	private bool AnimationValue = false;

	private Color32 ColorValue;

	public PostEffectsBase bloom;

	public  Light Luz;
	public Color32 UgluLuz;
	public Color32 BeautyLuz;

	/// <summary>
	/// Content holds the scroll container's local position, and TargetContent is the x it eases
	/// toward. Velocity is SmoothDamp's running state and is shared with the bonus-text animation.
	/// </summary>
	private Vector3 Content;
	private float TargetContent;
	private float Velocity;

	/// <summary>
	/// IsTienda enables shop handling in Update; FindNear means snapping is in progress; ScrollB
	/// means a scroll happened and is waiting for the mouse release.
	/// </summary>
	private bool IsTienda= false;
	private bool FindNear = false;

	private bool ScrollB= false;

	private int CurrentDinero=0;

	/// <summary>
	/// Index 0 colours a score below the high score; index 1 colours a score at or above it and is
	/// also the bonus text's base colour.
	/// </summary>
	public Color32[] ColoresScore;

	/// <summary>
	/// Awake runs before any Start, so the lookups exist before Start or the other handlers use
	/// them.
	/// </summary>
	void Awake()
	{
		for(int i=0;i<Objetos.Length;i++)
		{
			DictionaryObjetos.Add(Objetos[i].name,Objetos[i]);
		}

		for(int i=0;i<Textos.Length;i++)
		{
			DictionaryTextos.Add(Textos[i].name,Textos[i]);
		}

		DictionaryTextos["Server Text"].text = "Loading your data \nfrom the server...";
	}

	/// <summary>
	/// Hides every menu, shows the server screen, then restores sound and quality from saved
	/// values.
	/// </summary>
	void Start () 
	{
		ColorValue = ColoresScore[1];

		CloseAll();

		WaitToServer();

		// Only the value 1 counts as sound on; any other value mutes.
		if(Data.Sonido == 1)
		{
			DictionaryObjetos["Sonido On"].SetActive(true);
			DictionaryObjetos["Sonido Off"].SetActive(false);
			DictionaryObjetos["Sonido On 1"].SetActive(true);
			DictionaryObjetos["Sonido Off 1"].SetActive(false);
			AudioController.SetGlobalVolume(1);
			AudioController.Play("Fondo");
		}
		else
		{
			DictionaryObjetos["Sonido On"].SetActive(false);
			DictionaryObjetos["Sonido Off"].SetActive(true);
			DictionaryObjetos["Sonido On 1"].SetActive(false);
			DictionaryObjetos["Sonido Off 1"].SetActive(true);
			AudioController.SetGlobalVolume(0);
		}

		// The bird-sound loop runs for as long as this component lives.
		StartCoroutine("SonidoPajaros");	

		// Only quality 0 is applied here, with the same steps as the "ugly" branch of
		// CambiarCalidad.
		if(Logic_Game.Calidad==0)
		{
			DictionaryTextos["Calidad"].text = "ugly \ud83d\ude13";
			bloom.enabled = false;
			Game.Procedural.RefreshCalidad();

			Luz.intensity=.8f;
			Luz.color = UgluLuz;
		}
	}

	/// <summary>
	/// A recorded purchase (Comprado == 1) hides both ad objects; the coin label and the
	/// new-character badge are then refreshed.
	/// </summary>
	public void Inicializar()
	{
		if(Data.Comprado==1)
		{
			DictionaryObjetos["Ads1"].SetActive(false);
			DictionaryObjetos["Ads2"].SetActive(false);
		}

		DictionaryTextos["Dinero Play"].text = ""+Data.Dinero;

		CheckNewLabel();
	}

	/// <summary>
	/// Aux never changes, so the loop never ends. Random.Range with int arguments excludes the
	/// maximum, so a bird sound plays every 10 to 14 seconds while the sound-on icon is active.
	/// </summary>
	IEnumerator SonidoPajaros()
	{
		int Aux = 0;

		while(Aux == 0)
		{
			if(DictionaryObjetos["Sonido On"].activeSelf)
				AudioController.Play("Pajaro");

			yield return new WaitForSeconds(Random.Range(10,15));
		}
	}

	/// <summary>
	/// Any new top-level menu must be added here, or it will stay visible when screens switch.
	/// </summary>
	private void CloseAll()
	{
		DictionaryObjetos["Menu Inicio"].SetActive(false);
		DictionaryObjetos["Menu Juego"].SetActive(false);
		DictionaryObjetos["Menu GameOver"].SetActive(false);
		DictionaryObjetos["Menu Tienda"].SetActive(false);
		DictionaryObjetos["Menu Server"].SetActive(false);
		DictionaryObjetos["Mensaje Exit"].SetActive(false);
		DictionaryObjetos["Menu Contact"].SetActive(false); 
	}

	void Update () 
	{
		// Outside the start menu, Escape goes back: from the shop to the start menu, from anything
		// else through Menu. On the start menu, the first press shows the exit message for 2
		// seconds, and a second press while it is visible kills the process.
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			if(!DictionaryObjetos["Menu Inicio"].activeInHierarchy)
			{
				if(DictionaryObjetos["Menu Tienda"].activeInHierarchy)
				{
					BackFromTienda();
				}
				else
				{
					Menu();
				}
			}
			else
			{
				if(!DictionaryObjetos["Mensaje Exit"].activeInHierarchy)
				{
					DictionaryObjetos["Mensaje Exit"].SetActive(true);
					StartCoroutine("CloseExit");
				}
				else
				{
					Process.GetCurrentProcess().Kill();
				}
			}
		}

		if(IsTienda)
		{
			// Each frame eases x toward the target with a 0.1 s smoothing time; once within 0.15
			// units it snaps exactly, shows the character info and stops snapping.
			if(FindNear)
			{
				Content.x = Mathf.SmoothDamp(Content.x, TargetContent,  ref Velocity,0.1f);
				if(Mathf.Abs(Content.x - TargetContent) < 0.15f)
				{
					SetInfo(true);
					if(RefCharacters[IndexPersonaje] != "")
						DictionaryObjetos["Tap 4 Fun"].SetActive(true);
					Content.x = TargetContent;
					FindNear = false;
				}
				
				Scroll.contentContainer.transform.localPosition = Content;
			}
			else if(ScrollB && !Input.GetMouseButton(0))
			{
				Find();
			}
		}

		// The bonus text rises toward y 1.5. Once it is within 1 unit, its alpha becomes (1.5 - y)
		// * 255, so y 1.0 gives 127 after the byte cast. Within 0.1 it hides and its position and
		// colour reset.
		if(AnimationValue)
		{
			PositionValue.y = Mathf.SmoothDamp(PositionValue.y, 1.5f, ref Velocity, 0.75f);

			DictionaryTextos["Extra Value"].transform.localPosition = PositionValue;

			if((1.5f - PositionValue.y)<1)
			{
				ColorValue.a = (byte)((1.5f - PositionValue.y)*255);
				DictionaryTextos["Extra Value"].color = ColorValue;
			}

			if((1.5f - PositionValue.y)<.1f)
			{
				AnimationValue = false;
				DictionaryTextos["Extra Value"].gameObject.SetActive(false);
				PositionValue = Vector3.zero;
				DictionaryTextos["Extra Value"].transform.localPosition = PositionValue;

				ColorValue = ColoresScore[1];
				DictionaryTextos["Extra Value"].color = ColorValue;
			}
		}
	}

	/// <summary>
	/// Provides the 2-second window in which a second Escape exits.
	/// </summary>
	IEnumerator CloseExit()
	{
		yield return new WaitForSeconds(2f);
		DictionaryObjetos["Mensaje Exit"].SetActive(false);
	}

	/// <summary>
	/// Cancels any snapping, marks a pending scroll and clears the info text and prompt; Update
	/// calls Find after release.
	/// </summary>
	private void OnScrooll()
	{
		FindNear = false;
		ScrollB = true;
		SetInfo(false);
		DictionaryObjetos["Tap 4 Fun"].SetActive(false);

	}

	/// <summary>
	/// The label text itself serves as the state: the "slow" label switches to 0 and any other text
	/// switches to 1. The strings must therefore match those written here and in Start. Each branch
	/// updates the static setting, Data and ObscuredPrefs, then refreshes the procedural scene and
	/// the light.
	/// </summary>
	private void CambiarCalidad()
	{
		if(DictionaryTextos["Calidad"].text == "slow \ud83d\ude00")
		{
			Logic_Game.Calidad = 0;
			Data.Calidad = 0;
			ObscuredPrefs.SetInt("Calidad",0);
			DictionaryTextos["Calidad"].text = "ugly \ud83d\ude13";
			bloom.enabled = false;
			Game.Procedural.RefreshCalidad();

			Luz.intensity=.8f;
			Luz.color = UgluLuz;
		}
		else
		{
			Logic_Game.Calidad = 1;
			Data.Calidad = 1;
			ObscuredPrefs.SetInt("Calidad",1);
			DictionaryTextos["Calidad"].text = "slow \ud83d\ude00";
			bloom.enabled = true;
			Game.Procedural.RefreshCalidad();

			Luz.intensity=.6f;
			Luz.color = BeautyLuz;
		}
	}

	/// <summary>
	/// Picks the character closest to ScrollRefPoint and sets the x the list should snap to.
	/// </summary>
	private void Find()
	{
		ScrollB = false;
		FindNear = true;
		
		// 10000 is the initial bound; if every character is farther away, IndexPersonaje keeps its
		// previous value.
		float Medida = 10000f;
		for(int i=0; i<Personajes.Length; i++)
		{
			float Valor = Vector3.Distance(Personajes[i].transform.position,ScrollRefPoint.position);
			if(Valor < Medida)
			{
				Medida = Valor;
				IndexPersonaje = InfoPersonajes[i].id;
			}
		}
		
		// An unowned character (flag 0) shows its price instead of "Select".
		if(Data.Personajes[IndexPersonaje] == 0)
		{
			DictionaryTextos["Select"].text = ""+Precios[IndexPersonaje];
		}
		else
		{
			DictionaryTextos["Select"].text = "Select";
		}
		
		// The target is id * -2.3, so id 2 centres the list at x -4.6.
		TargetContent = InfoPersonajes[IndexPersonaje].id*-2.3f;
		Content = Scroll.contentContainer.transform.localPosition;
	}

	private void WhatIsThis(tk2dUIItem item)
	{
		AudioController.Play("Click Back");
		Application.OpenURL(RefCharacters[IndexPersonaje]);
	}

	/// <summary>
	/// Starts a run, shows the tutorial text for 3 seconds, and hides any exit prompt while
	/// stopping its timer.
	/// </summary>
	private void Play()
	{
		AudioController.Play("Click Back");
		CloseAll();
		DictionaryObjetos["Menu Juego"].SetActive(true);
		Game.Inicio();

		DictionaryTextos["Dinero Play"].text = ""+Data.Dinero;

		DictionaryTextos["Tuto"].gameObject.SetActive(true);
		StartCoroutine("DisableTuto");

		DictionaryTextos["Value"].color = ColoresScore[0];

		RefreshDinero();

		StopCoroutine("CloseExit");
		DictionaryObjetos["Mensaje Exit"].SetActive(false);
	}

	IEnumerator DisableTuto()
	{
		yield return new WaitForSeconds(3f);
		DictionaryTextos["Tuto"].gameObject.SetActive(false);
	}

	/// <summary>
	/// The active state of the "Sonido On" icon is the current setting. Both icon pairs, the global
	/// volume, Data.Sonido and ObscuredPrefs change together.
	/// </summary>
	private void Sonido()
	{
		AudioController.Play("Click Back");
		if(DictionaryObjetos["Sonido On"].activeSelf)
		{
			DictionaryObjetos["Sonido On"].SetActive(false);
			DictionaryObjetos["Sonido Off"].SetActive(true);
			DictionaryObjetos["Sonido On 1"].SetActive(false);
			DictionaryObjetos["Sonido Off 1"].SetActive(true);
			AudioController.SetGlobalVolume(0);
			Data.Sonido = 0;
			ObscuredPrefs.SetInt("Sonido",0);
		}
		else
		{
			DictionaryObjetos["Sonido On"].SetActive(true);
			DictionaryObjetos["Sonido Off"].SetActive(false);
			DictionaryObjetos["Sonido On 1"].SetActive(true);
			DictionaryObjetos["Sonido Off 1"].SetActive(false);
			AudioController.SetGlobalVolume(1);
			// The background music starts only if it is not already playing, so turning sound back
			// on does not restart it.
			if(!AudioController.IsPlaying("Fondo"))
			AudioController.Play("Fondo");	
			Data.Sonido = 1;
			ObscuredPrefs.SetInt("Sonido",1);
		}
	}

	/// <summary>
	/// The label drives this button. "start rec" switches to "stop rec" only if Init reports
	/// RecordingState 1. "stop rec" shows "Wait..." when the state becomes 3. While "Wait..."
	/// shows, presses do nothing until ResetRecButton restores the label.
	/// </summary>
	private void Grabar()
	{
		AudioController.Play("Click Back");
		if(DictionaryTextos["Rec"].text == "start rec")
		{
			Init.Grabar();

			if(Init.RecordingState==1)
			{
				DictionaryTextos["Rec"].text = "stop rec";
			}
		}
		else if(DictionaryTextos["Rec"].text == "stop rec")
		{
			Init.DetenerGrabacionMostrar();

			if(Init.RecordingState==3)
			{
				DictionaryTextos["Rec"].text = "Wait...";
			}
		}
	}

	public void ResetRecButton()
	{
		DictionaryTextos["Rec"].text = "start rec";
	}

	/// <summary>
	/// Each of these handlers plays the click sound and delegates to Init.
	/// </summary>
	private void Video()
	{
		AudioController.Play("Click Back");
		Init.ShowEveryPlay();
	}

	private void Leadboards()
	{
		AudioController.Play("Click Back");
		Init.ShowLeadBoard();
	}

	private void NoAds()
	{
		AudioController.Play("Click Back");
		Init.ComprarNoAd();
	}
	
	private void Rate()
	{
		AudioController.Play("Click Back");
		Init.ShowRate();
	}

	private void ShareFacebook()
	{
		AudioController.Play("Click Back");
		// Shares the game's stored high score, not the last run's score.
		Init.PostFacebookMessage(Game.HighScore);
	}

	/// <summary>
	/// Restarts straight from game over: it resets the game, picks a random scenario and restores
	/// the below-high-score colour.
	/// </summary>
	private void Retry()
	{
		AudioController.Play("Click Back");
		CloseAll();
		DictionaryObjetos["Menu Juego"].SetActive(true);
		Game.Reset();
		Game.SetRandomScenario();

		DictionaryTextos["Dinero Play"].text = ""+Data.Dinero;

		DictionaryTextos["Value"].color = ColoresScore[0];
	}

	/// <summary>
	/// Returning to the start menu zeroes the score label and refreshes the new-character badge and
	/// the gift button.
	/// </summary>
	private void Menu()
	{
		AudioController.Play("Click Back");
		CloseAll();
		DictionaryObjetos["Menu Inicio"].SetActive(true);
		DictionaryTextos["Value"].text = "0";
		Game.ToInit();
		CheckNewLabel();

		SetGiftButton();
	}

	private void ShowContactUs()
	{
		AudioController.Play("Click Back");
		// The user ID comes from ObscuredPrefs with an "A" prefix, or reads "Aerror" when none is
		// stored.
		DictionaryTextos["Id"].text = "Do not hesitate to contact us if\nyou encounter any problem or\nhave a suggestion. please mention\nyour ID which is : A" + ObscuredPrefs.GetString("UserID","error");
		CloseAll();

		if(DictionaryObjetos["Menu Contact"].activeInHierarchy)
			DictionaryObjetos["Menu Contact"].SetActive(false);
		else
			 DictionaryObjetos["Menu Contact"].SetActive(true);

	}

	private void BackFromContactUs()
	{
		CloseAll();
		DictionaryObjetos["Menu Inicio"].SetActive(true);
	}

	private void Email()
	{
		// Opens a mail draft whose body carries the same A-prefixed user ID.
		Application.OpenURL("mailto:support@gamestudio.example?subject=Dear Support&body=ID: A" + ObscuredPrefs.GetString("UserID","error") );
	}

	private void NotEnoughtCoins()
	{
		DictionaryObjetos["Not Enough"].SetActive(true);
		StartCoroutine("CloserNotEnought");
	}

	IEnumerator CloserNotEnought()
	{
		yield return new WaitForSeconds(1f);
		DictionaryObjetos["Not Enough"].SetActive(false);
	}

	/// <summary>
	/// Setting IsTienda turns on the scroll snapping in Update.
	/// </summary>
	private void Tienda()
	{
		AudioController.Play("Click Back");
		CloseAll();
		DictionaryObjetos["Menu Tienda"].SetActive(true);
		IsTienda = true;

		StopCoroutine("CloseExit");
		DictionaryObjetos["Mensaje Exit"].SetActive(false);
	}

	/// <summary>
	/// Leaves the shop, closes the info window and prompt, stops snapping and refreshes the
	/// start-menu badges.
	/// </summary>
	private void BackFromTienda()
	{
		CloseAll();	
		DictionaryObjetos["Menu Inicio"].SetActive(true);
		SetGiftButton();
		
		DictionaryObjetos["Info Window"].SetActive(false);
		DictionaryObjetos["Tap 4 Fun"].SetActive(false);
		IsTienda = false;

		CheckNewLabel();
	}

	/// <summary>
	/// Shows the badge when any character is both unowned and affordable. With 120 coins, prices 0,
	/// 100 and 250, and only the first owned, the second qualifies. Data.Personajes needs at least
	/// Precios.Length entries.
	/// </summary>
	private void CheckNewLabel()
	{
		bool State = false;

		for(int i =0;i<Precios.Length;i++)
		{
			if(Data.Dinero >= Precios[i] && Data.Personajes[i]==0)
			{
				State = true;
			}
		}

		if(State)
		{
			DictionaryObjetos["New Label"].SetActive(true);
		}
		else
		{
			DictionaryObjetos["New Label"].SetActive(false);
		}
	}

	private void ShowInfo()
	{
		AudioController.Play("Click Back");
		if(DictionaryObjetos["Info Window"].activeInHierarchy)
		{
			DictionaryObjetos["Info Window"].SetActive(false);
		}
		else
		{
			DictionaryObjetos["Info Window"].SetActive(true);
			DictionaryObjetos["Info Back"].SetActive(true);
			SetInfo(true);
		}
	}

	/// <summary>
	/// Passing true fills the text from the current character's stats and shows the backdrop;
	/// passing false clears both.
	/// </summary>
	private void SetInfo(bool State)
	{
		if(State)
		{
			DictionaryTextos["Info Text"].text = "speed: " + InfoPersonajes[IndexPersonaje].Velocidad + "\n"
				                               + "jump: " + InfoPersonajes[IndexPersonaje].Salto + "\n"
				                               + "shoe size: " + InfoPersonajes[IndexPersonaje].Colision + "\n"
				                               + "special:\n" + InfoPersonajes[IndexPersonaje].Special ;
			DictionaryObjetos["Info Back"].SetActive(true);
		}
		else
		{
			DictionaryTextos["Info Text"].text = "";
			DictionaryObjetos["Info Back"].SetActive(false);
		}
	}

	/// <summary>
	/// Recomputes the nearest character the same way Find does, so a press during a scroll uses the
	/// list's current position.
	/// </summary>
	private void SelectCharacter()
	{
		float Medida = 10000f;
		for(int i=0; i<Personajes.Length; i++)
		{
			float Valor = Vector3.Distance(Personajes[i].transform.position,ScrollRefPoint.position);
			if(Valor < Medida)
			{
				Medida = Valor;
				IndexPersonaje = InfoPersonajes[i].id;
			}
		}

		if(Data.Personajes[IndexPersonaje] == 0)
		{
			DictionaryTextos["Select"].text = ""+Precios[IndexPersonaje];

			// A purchase marks the character owned, deducts its price, equips it and saves through
			// SaveUsuario(true). When coins fall short, only the warning shows and nothing
			// changes.
			if(Data.Dinero >= Precios[IndexPersonaje])
			{
				Data.Personajes[IndexPersonaje] = 1;
				Data.Dinero -= Precios[IndexPersonaje];
				Player.ChangePersonaje(IndexPersonaje);
				DictionaryTextos["Dinero Play"].text = ""+CurrentDinero;
				DictionaryTextos["Select"].text = "Select";
				Data.IndexPersonaje = IndexPersonaje;
				ObscuredPrefs.SetInt("IndexPersonaje",IndexPersonaje);
				// Rewrites the coin label from the reduced Data.Dinero.
				RefreshDinero();
				Data.SaveUsuario(true);
				BackFromTienda();
			}
			else
			{
				NotEnoughtCoins();
			}
		}
		else
		{
			// An owned character is equipped and remembered without any charge.
			DictionaryTextos["Select"].text = "Select";
			Player.ChangePersonaje(IndexPersonaje);	
			Data.IndexPersonaje = IndexPersonaje;
			ObscuredPrefs.SetInt("IndexPersonaje",IndexPersonaje);	
			BackFromTienda();
		}
	}

	public void WaitToServer()
	{
		CloseAll();
		DictionaryObjetos["Menu Server"].SetActive(true);
	}

	/// <summary>
	/// Both connection outcomes show their message, then return to the start menu after 1.5 seconds
	/// through CloseServerYield.
	/// </summary>
	public void ErrorToConect()
	{
		DictionaryTextos["Server Text"].text = "Your device had a problem\n connecting to the server, the game\n will use local data";
		StartCoroutine("CloseServerYield");
	}

	public void SuccesfullToConect()
	{
		DictionaryTextos["Server Text"].text = "A connection was successfully \nestablished with the server";
		StartCoroutine("CloseServerYield");
	}

	IEnumerator CloseServerYield()
	{
		yield return new WaitForSeconds(1.5f);
		CloseServer();
	}

	public void CloseServer()
	{
		DictionaryObjetos["Boton Server"].SetActive(false);

		CloseAll();
		DictionaryObjetos["Menu Inicio"].SetActive(true);
		SetGiftButton();
	}

	public void ShowVideoAd()
	{
		Init.ShowVideoAd();
	}

	/// <summary>
	/// Shows the message for 3.5 seconds.
	/// </summary>
	public void ShowAdvice(string content)
	{
		DictionaryTextos["Advice Text"].text = content;
		DictionaryObjetos["Menu Advice"].SetActive(true);
		StartCoroutine("CloseAdvice");
	}

	IEnumerator CloseAdvice()
	{
		yield return new WaitForSeconds(3.5f);
		DictionaryObjetos["Menu Advice"].SetActive(false);
	}
	
	public void GameOver(int Score, int HighScore)
	{
		AudioController.Play("Lose");
		DictionaryTextos["High Score Value"].text = ""+HighScore;
		DictionaryTextos["Score Value"].text = ""+Score;
		DictionaryTextos["Value"].text = "0";
		DictionaryTextos["Value"].color = ColoresScore[0];
		CloseAll();
		DictionaryObjetos["Menu GameOver"].SetActive(true);

		// Random.Range(0,100) yields 0 to 99. Values 0 to 25 show the first tip and 26 to 50 the
		// second; the other 49 values show none.
		int Aux = Random.Range(0,100);

		if(Aux<=25)
			ShowAdvice("Earn more coins for buy a better\ncharacter and improve your high score");
		else if (Aux <= 50)
			ShowAdvice("Jump 2 platforms in one jump for\nget more coins and more score");
	}
	
	public void SetPuntaje(ObscuredInt value,ObscuredInt HighScore,ObscuredInt extra)
	{
		// Acts only when the score text differs from the label, so repeated calls with the same
		// score play no sound.
		if(value.ToString() != DictionaryTextos["Value"].text)
		{
			AudioController.Play("Click In");

			if(value < HighScore)
				DictionaryTextos["Value"].color = ColoresScore[0];
			else
				DictionaryTextos["Value"].color = ColoresScore[1];

			// A bonus of 4 or more shows half its value; extra 7 displays "+3" through integer
			// division.
			if(extra >= 4)
			{
				DictionaryTextos["Extra Value"].text = "+"+(int)extra/2;
				DictionaryTextos["Extra Value"].gameObject.SetActive(true);
				AnimationValue = true;
			}

			DictionaryTextos["Value"].text = ""+value;
			// The coin label shows stored coins plus the current score, so 40 stored with a score
			// of 12 shows 52.
			DictionaryTextos["Dinero Play"].text = ""+(Data.Dinero+(int)value);
		}
	}

	public void RefreshDinero()
	{
		DictionaryTextos["Dinero Play"].text = ""+Data.Dinero;
	}

	private void PressGift()
	{
		GiftizBinding.buttonClicked();
	}

	/// <summary>
	/// Maps the binding's button state onto four objects, with one icon shown in each visible
	/// state. A value not listed leaves the objects unchanged.
	/// </summary>
	private void SetGiftButton()
	{
		switch (GiftizBinding.giftizButtonState)
		{
		case GiftizBinding.GiftizButtonState.Invisible:
			DictionaryObjetos["Giftiz"].SetActive(false);
			break;
		case GiftizBinding.GiftizButtonState.Naked:
			DictionaryObjetos["Giftiz"].SetActive(true);
			DictionaryObjetos["Giftiz Vacio"].SetActive(true);
			DictionaryObjetos["Giftiz Uno"].SetActive(false);
			DictionaryObjetos["Giftiz Alerta"].SetActive(false);
			break;
		case GiftizBinding.GiftizButtonState.Badge:
			DictionaryObjetos["Giftiz"].SetActive(true);
			DictionaryObjetos["Giftiz Vacio"].SetActive(false);
			DictionaryObjetos["Giftiz Uno"].SetActive(true);
			DictionaryObjetos["Giftiz Alerta"].SetActive(false);
			break;
		case GiftizBinding.GiftizButtonState.Warning:
			DictionaryObjetos["Giftiz"].SetActive(true);
			DictionaryObjetos["Giftiz Vacio"].SetActive(false);
			DictionaryObjetos["Giftiz Uno"].SetActive(false);
			DictionaryObjetos["Giftiz Alerta"].SetActive(true);
			break;
		}
	} 

	/// <summary>
	/// Serializable per-character data. The stats are strings shown verbatim in the info text, and
	/// id links the entry to prices, ownership and scroll position.
	/// </summary>
	[System.Serializable]
	public class CartaInfo
	{
		public string name = "";
		public int id = 0;
		public string Velocidad ="5";
		public string Salto="5";
		public string Colision = "5";
		public string Special = "none";
	}
}

/*
 * Links the game to platform services: Start authenticates the local user and has Logic_Data log
 * in with its id, or use local data on failure. It also posts scores, opens the leaderboard, store
 * and share pages, buys the no-ads product, and drives the recorder through RecordingState.
 */
using UnityEngine;
using System.Collections;

public class Logic_Init : MonoBehaviour {
	public Logic_Data Data;
	public Manager_GUI Gui;
	//0 nada, 1 grabando, 3 detenido esperando mostrar
	public int RecordingState = 0;
	string Leaderboard = "exampleleaderboard";
	string Tienda = "market://details?id=com.gamestudio.example";
	string Pagina = "https://play.google.com/store/apps/details?id=com.gamestudio.example";

	void Start () {
		Social.localUser.Authenticate ((bool Exito) => {
			if(Exito)
				Data.Login (Social.localUser.id);
			else
				Data.SetLocal ();
		});
	}
	public void PostScore(int Score)
	{
		Social.ReportScore (Score, Leaderboard, (bool Exito) => {});
	}
	public void ShowLeadBoard()
	{
		Social.ShowLeaderboardUI ();
	}
	public void Grabar()
	{
		Everyplay.StartRecording ();
		// The state becomes 1 only if the recorder reports that it started.
		if(Everyplay.IsRecording ())
			RecordingState = 1;
	}
	public void DetenerGrabacionMostrar()
	{
		Everyplay.StopRecording ();
		RecordingState = 3;
		// After one second, Mostrar replays the recording, returns the state to 0 and resets the
		// GUI's record button.
		StartCoroutine (Mostrar ());
	}
	IEnumerator Mostrar()
	{
		yield return new WaitForSeconds (1f);
		Everyplay.PlayLastRecording ();
		RecordingState = 0;
		Gui.ResetRecButton ();
	}
	public void ShowEveryPlay()
	{
		Everyplay.Show ();
	}
	public void ComprarNoAd()
	{
		// An unpaid answer changes nothing.
		Billing.Purchase ("noads", (bool Pagado) => {
			if(Pagado)
			{
				Data.Comprado = 1;
				Data.SaveUsuario (true);
				Gui.Inicializar ();
			}
		});
	}
	public void ShowRate()
	{
		Application.OpenURL (Tienda);
	}
	public void PostFacebookMessage(int HighScore)
	{
		Application.OpenURL ("https://www.facebook.com/sharer/sharer.php?u=" + System.Uri.EscapeDataString (Pagina)
		                     + "&quote=" + System.Uri.EscapeDataString ("My high score is " + HighScore + "!"));
	}
	public void ShowVideoAd()
	{
		VideoAds.Show ();
	}
}

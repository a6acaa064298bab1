/*
 * Sends player records to a remote PHP endpoint as Unity WWW form posts inside coroutines, and
 * reports each outcome to ObjetoRecividor with SendMessage. Login registers an id and, on a
 * recognised reply, fires the caller's callback name with no argument. GetUsuario fetches a
 * pipe-separated record and sends it to the named callback as one string array. UpdateUsuario
 * posts score, money, digit-string arrays and the purchase flag. Failures go to ErrorGetUsuario or
 * ErrorUpdateUsuario with DontRequireReceiver, so a receiver without those methods raises nothing.
 */
using UnityEngine;
using System.Collections;
using CodeStage.AntiCheat.ObscuredTypes;
public class AppPHP : MonoBehaviour {

	/// <summary>
	/// Every reply of every request is delivered to this object, so it must be assigned before any
	/// request finishes.
	/// </summary>
	public GameObject ObjetoRecividor;
	/// <summary>
	/// Appended to the "tabla" field of every request, so the server table is, for example,
	/// "usuarios_android".
	/// </summary>
	string Plataforma = "android";
	private string PostUserUrl = "http://game-server.example/PHP_NinjaBox/Insert.php?";
	private string GetUserUrl = "http://game-server.example/PHP_NinjaBox/Get.php?";
	
	/// <summary>
	/// Returns at once; the result arrives later as a message to ObjetoRecividor.
	/// </summary>
	public void Login (string id,string CallBack) {
		Debug.Log ("retorno login: " + id);
		StartCoroutine (Registrar (id,CallBack));
	}
	public void UpdateUsuario(ObscuredString id,ObscuredInt score,ObscuredInt dinero,ObscuredInt[] personajes,ObscuredInt[] items,ObscuredInt comprado)
	{
		StartCoroutine (Actualizar (id,score,dinero,personajes,items,comprado));
	}
	public void GetUsuario(string id,string Callback)
	{
		StartCoroutine (Get (id, Callback));
	}
	IEnumerator Registrar (string id,string Callback){
		WWWForm form = new WWWForm ();
		form.AddField ("id", "" + id);
		form.AddField ("function", "RegistrarUsuario");
		form.AddField ("tabla", "usuarios_" + Plataforma);
		WWW www = new WWW (PostUserUrl, form); 
		yield return www;
		
		if (www.error == null) {
			
			// Only these two exact reply texts count as success; any other text, even with no
			// transport error, is treated as a failure.
			if(www.text == "usuario registrado exitosamente"||www.text == "usuario ya registrado")
			{
				Debug.Log("retorno registro: "+www.text);
				ObjetoRecividor.SendMessage(Callback);
			}
			else
			{
				ObjetoRecividor.SendMessage("ErrorGetUsuario",SendMessageOptions.DontRequireReceiver);
			}
			
		} else {
			Debug.Log("Error al registrar o validar usuario");
			ObjetoRecividor.SendMessage("ErrorGetUsuario",SendMessageOptions.DontRequireReceiver);
		}
		
	}
	IEnumerator Actualizar (ObscuredString id,ObscuredInt score,ObscuredInt dinero,ObscuredInt[] personajes,ObscuredInt[] items,ObscuredInt comprado){
		WWWForm form = new WWWForm ();
		form.AddField ("id", "" + (string)id);
		form.AddField ("function", "UpdateUsuario");
		form.AddField ("tabla", "usuarios_" + Plataforma);
		form.AddField ("score", "" + score);
		form.AddField ("dinero", "" + dinero);
		form.AddField ("personajes", "" + (string)ArrayToString(personajes));
		form.AddField ("items", "" + (string)ArrayToString(items));
		form.AddField ("comprado", "" + comprado);
		WWW www = new WWW (PostUserUrl, form); 
		yield return www;
		bool error = false;
		if (www.error == null) {
			
			Debug.Log(www.text);
			
			// Only this exact reply counts as success; other text, or a transport error, sends
			// ErrorUpdateUsuario.
			if(www.text == "Update exitoso")
			{
				Debug.Log("Retorno PHP: "+www.text);
			}
			else
			{
				error = true;
			}
		} else {
			error = true;
		}
		if(error)
		{
			Debug.Log("ERROR UPDATE: UpdateUsuario");
			ObjetoRecividor.SendMessage("ErrorUpdateUsuario",SendMessageOptions.DontRequireReceiver);
		}
		
	}
	/// <summary>
	/// Values are joined with no separator, so each slot should hold one digit for the reader to
	/// split back by position; {1,0,2} becomes "102".
	/// </summary>
	ObscuredString ArrayToString(ObscuredInt[] Array)
	{
		ObscuredString Retorno = "";
		for(int i = 0; i < Array.Length; i++)
		{
			Retorno = Retorno + "" + Array[i];
		}
		return Retorno;
	}
	IEnumerator Get (string id,string callBack){
		WWWForm form = new WWWForm ();
		form.AddField ("id", id);
		form.AddField ("function", "GetUsuario");
		form.AddField ("tabla", "usuarios_" + Plataforma);
		WWW www = new WWW (GetUserUrl, form); 
		yield return www;
		
		if (www.error == null) {
			// "|"[0] is the char '|'. Empty fields become "0", so "120||1" yields {"120","0","1"}.
			string[] cantidades = www.text.Split("|"[0]);
			string[] valores = new string[cantidades.Length];
			for(int i = 0; i<cantidades.Length;i++)
			{
				if(cantidades[i]!="")
					valores[i] = cantidades[i];
				else
					valores[i] = "0";
			}
			// SendMessage passes the whole array as the single argument of the callback.
			ObjetoRecividor.SendMessage(callBack,valores);
		} else {
			Debug.Log("no se puede acceder a la info de la funcion: "+callBack);
			ObjetoRecividor.SendMessage("ErrorGetUsuario",SendMessageOptions.DontRequireReceiver);
		}
	}
	
}

/*
 * Generates endless scrolling scenery and platforms by spawning pooled prefabs to the right of
 * each lane's latest piece and removing pieces that pass an exit marker. Each Procedentual entry
 * is one lane. Update slides the background lane parents left, and Setup and SetupPlataformas fill
 * lanes within one frame. The Check and CheckPlataformas coroutines then top lanes up and trim
 * them every half second. Platforms use one lane at a time, chosen by CurretDificultad, which
 * CheckDificultad advances as platforms spawn; Start must run before Reset, since Reset uses the
 * pool and start state Start records.
 */
using UnityEngine;
using System.Collections;

public class Logic_Pro : MonoBehaviour {

	[System.Serializable]
	public class Procedentual
	{
		public Transform Target;
		public Transform CameraTarget;
		public Transform TargetSalida;
		public Transform[] Objetos;
		public float Velocidad;
		public float MinDistance;
		public float MaxDistance;
		[HideInInspector]
		public float CurrentDistance;
		public Transform LastObjeto;
		[HideInInspector]
		public bool First;
		[HideInInspector]
		public Transform InitObject;
		/// <summary>
		/// Upper bound in degrees of the random Y rotation given to background pieces; platforms
		/// ignore it.
		/// </summary>
		public float Rotacion = 360f;
		[HideInInspector]
		public Vector3 InitPos = Vector3.zero;
		/// <summary>
		/// Background pieces, oldest first; Check only ever removes index 0.
		/// </summary>
		public System.Collections.Generic.List<Transform> ListObjetos = new System.Collections.Generic.List<Transform>();
	}

	public Procedentual[] ProceduralBackground;
	public Procedentual[] ProceduralPisos;
	PathologicalGames.SpawnPool Pool;
	/// <summary>
	/// Cumulative spawn counts per tier, so ProceduralPisos needs one more entry than this array.
	/// </summary>
	public int[] Dificultades;
	public GameObject[] InitObjects;

	private int CurretDificultad;
	/// <summary>
	/// Platforms spawned since the last Reset across all tiers; also used as their names.
	/// </summary>
	private int ContadorDificultad;

	/// <summary>
	/// Platforms oldest first, possibly from several tiers, trimmed against the current tier's exit
	/// marker.
	/// </summary>
	private System.Collections.Generic.List<Transform> Obstaculos = new System.Collections.Generic.List<Transform>();

	void Start(){
		Pool = PathologicalGames.PoolManager.Pools["Pool"];
		for (int i = 0; i < ProceduralBackground.Length; i++)
		{
			ProceduralBackground[i].InitPos = ProceduralBackground[i].Target.position;
			ProceduralBackground[i].InitObject = ProceduralBackground[i].LastObjeto;
		}
		// Only platform tier 0 records a start state, because CurretDificultad is still zero here.
		ProceduralPisos[CurretDificultad].InitPos = ProceduralPisos[CurretDificultad].Target.position;
		ProceduralPisos[CurretDificultad].InitObject = ProceduralPisos[CurretDificultad].LastObjeto;
		Inicio();
	}

	public void Inicio(){
		Setup();
		StartCoroutine("Check");
	}

	public void InicioJuego(){
		SetupPlataformas();
		StartCoroutine("CheckPlataformas");
	}

	/// <summary>
	/// Returns to tier 0 with the counter at zero and each background lane holding only its start
	/// piece; the background Check coroutine keeps running, while platform spawning stays stopped
	/// until InicioJuego.
	/// </summary>
	public void Reset(){
		StopCoroutine("CheckPlataformas");
		Pool.DespawnAll();
		CurretDificultad = 0;
		ContadorDificultad = 0;

		for (int i = 0; i < InitObjects.Length; i++)
		{
			InitObjects[i].SetActive(true);
		}

		for (int i = 0; i < ProceduralBackground.Length; i++)
		{
			ProceduralBackground[i].Target.position = ProceduralBackground[i].InitPos;
			ProceduralBackground[i].LastObjeto = ProceduralBackground[i].InitObject;
			ProceduralBackground[i].First = false;
			ProceduralBackground[i].ListObjetos.Clear();
			ProceduralBackground[i].ListObjetos.Add(ProceduralBackground[i].InitObject);
		}
		ProceduralPisos[CurretDificultad].LastObjeto = ProceduralPisos[CurretDificultad].InitObject;
		ProceduralPisos[CurretDificultad].Target.position = ProceduralPisos[CurretDificultad].InitPos;
		ProceduralPisos[CurretDificultad].First = false;
		Obstaculos.Clear();
	}

	public void RefreshCalidad(){
		// Assumes at least four background lanes and sends Refresh to every live piece of the
		// fourth and to their children.
		for (int i = 0; i < ProceduralBackground[3].ListObjetos.Count; i++)
		{
			ProceduralBackground[3].ListObjetos[i].BroadcastMessage("Refresh", SendMessageOptions.DontRequireReceiver);
		}
	}

	void Setup(){

		int Aux = 0;

		// Repeats whole passes until one spawns nothing. A piece spawned in one pass joins
		// ListObjetos at the start of the next pass through the LastObjeto check, and because the
		// final pass spawns nothing, every piece ends up listed.
		while(Aux == 0){

			Aux = 1;

			for (int i = 0; i < ProceduralBackground.Length; i++)
			{
				// The gap is rerolled on every pass, even when nothing spawns.
				ProceduralBackground[i].CurrentDistance = Random.Range(ProceduralBackground[i].MinDistance, ProceduralBackground[i].MaxDistance);
				if(!ProceduralBackground[i].ListObjetos.Contains(ProceduralBackground[i].LastObjeto)){
					ProceduralBackground[i].ListObjetos.Add(ProceduralBackground[i].LastObjeto);
				}

				if(ProceduralBackground[i].CurrentDistance < Vector3.Distance(ProceduralBackground[i].LastObjeto.position, ProceduralBackground[i].CameraTarget.position)){

					Transform CurrenObject = Pool.Spawn(ProceduralBackground[i].Objetos[random(0, ProceduralBackground[i].Objetos.Length)],
					                                    ProceduralBackground[i].LastObjeto.position + Vector3.right * ProceduralBackground[i].CurrentDistance,
					                                    Quaternion.identity,
					                                    ProceduralBackground[i].Target);
					CurrenObject.localEulerAngles = new Vector3(0, Random.Range(0, ProceduralBackground[i].Rotacion), 0);
					ProceduralBackground[i].LastObjeto = CurrenObject;
					Aux = 0;

				}

			}

		}

	}

	void SetupPlataformas(){

		int Aux = 0;
		
		// Same fill loop as Setup for the current tier, collecting into Obstaculos and counting
		// spawns; tier changes are not checked here.
		while(Aux == 0){
			
			Aux = 1;

			ProceduralPisos[CurretDificultad].CurrentDistance = Random.Range(ProceduralPisos[CurretDificultad].MinDistance, ProceduralPisos[CurretDificultad].MaxDistance);
			if(!Obstaculos.Contains(ProceduralPisos[CurretDificultad].LastObjeto)){
				Obstaculos.Add(ProceduralPisos[CurretDificultad].LastObjeto);
			}
			
			if(ProceduralPisos[CurretDificultad].CurrentDistance < Vector3.Distance(ProceduralPisos[CurretDificultad].LastObjeto.position, ProceduralPisos[CurretDificultad].CameraTarget.position)){
				
				Transform CurrenObject = Pool.Spawn(ProceduralPisos[CurretDificultad].Objetos[random(0, ProceduralPisos[CurretDificultad].Objetos.Length)],
				                                    ProceduralPisos[CurretDificultad].LastObjeto.position + Vector3.right * ProceduralPisos[CurretDificultad].CurrentDistance,
				                                    Quaternion.identity,
				                                    ProceduralPisos[CurretDificultad].Target);
				// Names run 1, 2, 3 and so on from the last Reset.
				CurrenObject.name = (ContadorDificultad+1).ToString();
				ProceduralPisos[CurretDificultad].LastObjeto = CurrenObject;
				ContadorDificultad++;
				Aux = 0;
				
			}
			
		}

	}

	IEnumerator Check(){

		int Aux = 0;

		while(Aux == 0){

			for (int i = 0; i < ProceduralBackground.Length; i++)
			{

				// At most one spawn per lane per tick, so catching up after a large jump takes
				// several ticks.
				if(ProceduralBackground[i].CurrentDistance < Vector3.Distance(ProceduralBackground[i].LastObjeto.position, ProceduralBackground[i].CameraTarget.position)){

					Transform CurrenObject = Pool.Spawn(ProceduralBackground[i].Objetos[random(0, ProceduralBackground[i].Objetos.Length)],
					                                    				   ProceduralBackground[i].LastObjeto.position + Vector3.right * ProceduralBackground[i].CurrentDistance,
					                                   					   Quaternion.identity, 
					                                                       ProceduralBackground[i].Target);
					CurrenObject.localEulerAngles = new Vector3(0, Random.Range(0, ProceduralBackground[i].Rotacion), 0);
					ProceduralBackground[i].LastObjeto = CurrenObject;
					ProceduralBackground[i].ListObjetos.Add(CurrenObject);
					ProceduralBackground[i].CurrentDistance = Random.Range(ProceduralBackground[i].MinDistance, ProceduralBackground[i].MaxDistance);
				}

				// At most one piece leaves per lane per tick; the first piece to leave is the
				// start piece recorded in Start, which is deactivated rather than handed back to
				// the pool.
				if(ProceduralBackground[i].ListObjetos[0].position.x < ProceduralBackground[i].TargetSalida.position.x){
					if(!ProceduralBackground[i].First){
						ProceduralBackground[i].First = true;
						ProceduralBackground[i].ListObjetos[0].gameObject.SetActive(false);
						ProceduralBackground[i].ListObjetos.RemoveAt(0);
					}else{
						Pool.Despawn(ProceduralBackground[i].ListObjetos[0]);
						ProceduralBackground[i].ListObjetos.RemoveAt(0);
					}
				}
			}
			yield return new WaitForSeconds(0.5f);
		}
	}

	IEnumerator CheckPlataformas(){
		
		int Aux = 0;
		
		while(Aux == 0){

			if(ProceduralPisos[CurretDificultad].CurrentDistance < Vector3.Distance(ProceduralPisos[CurretDificultad].LastObjeto.position, ProceduralPisos[CurretDificultad].CameraTarget.position)){
				
				// Unlike Check, the gap is rerolled before placing the piece, so the distance that
				// triggers this spawn is not the distance used to place it.
				ProceduralPisos[CurretDificultad].CurrentDistance = Random.Range(ProceduralPisos[CurretDificultad].MinDistance, ProceduralPisos[CurretDificultad].MaxDistance);
				Transform CurrenObject = Pool.Spawn(ProceduralPisos[CurretDificultad].Objetos[random(0, ProceduralPisos[CurretDificultad].Objetos.Length)],
				                                    ProceduralPisos[CurretDificultad].LastObjeto.position + Vector3.right * ProceduralPisos[CurretDificultad].CurrentDistance,
				                                    Quaternion.identity, 
				                                    ProceduralPisos[CurretDificultad].Target);
				CurrenObject.name = (ContadorDificultad+1).ToString();
				ProceduralPisos[CurretDificultad].LastObjeto = CurrenObject;
				Obstaculos.Add(CurrenObject);
				ContadorDificultad++;

			}
			if(Obstaculos[0].position.x < ProceduralPisos[CurretDificultad].TargetSalida.position.x){
				if(!ProceduralPisos[CurretDificultad].First){
					ProceduralPisos[CurretDificultad].First = true;
					Obstaculos[0].gameObject.SetActive(false);
					Obstaculos.RemoveAt(0);
				}else{
					Pool.Despawn(Obstaculos[0]);
					Obstaculos.RemoveAt(0);
				}
			}

			// Runs after the spawn, so the count includes this tick's platform.
			CheckDificultad();

			yield return new WaitForSeconds(0.5f);
		}
	}

	void CheckDificultad(){

		// With Dificultades {10, 25}, the 11th platform moves play to tier 1 and the 26th to tier
		// 2; the length check stops further steps after the last entry, and at most one step
		// happens per tick.
		if(CurretDificultad < Dificultades.Length && ContadorDificultad > Dificultades[CurretDificultad]){
			// Hands over the last platform and the pending gap so the new tier continues the
			// spacing from the same point, and whether the start piece is already out.
			ProceduralPisos[CurretDificultad+1].LastObjeto = ProceduralPisos[CurretDificultad].LastObjeto;
			ProceduralPisos[CurretDificultad+1].CurrentDistance = ProceduralPisos[CurretDificultad].CurrentDistance;
			ProceduralPisos[CurretDificultad+1].First = ProceduralPisos[CurretDificultad].First;
			CurretDificultad++;
		}
	}

	void Update () {

		for (int i = 0; i < ProceduralBackground.Length; i++)
		{
			// Only background lanes scroll here, at Velocidad units per second.
			ProceduralBackground[i].Target.position += Vector3.left * ProceduralBackground[i].Velocidad * Time.deltaTime; 
		}
	}

	int random (int min, int max)
	{
		// Returns an int in [min, max): it splits 0..999 into buckets of 1000/(max-min) and
		// returns the highest bucket index whose start rnd exceeds. For a width of 3, aux is 333:
		// rnd 0..333 gives 0, 334..666 gives 1, and 667..999 gives 2. An empty Objetos array makes
		// the width zero, and the division throws.
		int valorPrueba = max - min;
		int aux = 1000 / valorPrueba;
		int rnd = Random.Range(0, 1000);
		int empate = 0;


		for (int i = 0; i < valorPrueba; i ++) 
		{	
			if(rnd > i * aux)
				empate = i;
		}

		return min + empate; 
	}
}

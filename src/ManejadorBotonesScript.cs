/*
 * Holds the button handlers for the game scene. Choice buttons are forwarded to the DatosScript on
 * the same object. The intro, exit and leaderboard panels open and close with a scale tween. The
 * game scene can be reloaded, and the banner and interstitial are hidden or shown around the exit
 * panel.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

using UnityEngine.SceneManagement;

public class ManejadorBotonesScript : MonoBehaviour {

	DatosScript datos;

	public RectTransform inicioPanel;
	public RectTransform salirJuegoPanel;
	public RectTransform leaderBoardPanel;

	public RectTransform loginLeaderBoard;
	public RectTransform puntajesLeaderBoard;

	// Use this for initialization
	void Start () {
		// DatosScript must be on the same GameObject; otherwise datos is null and the choice
		// handlers throw.
		datos=GetComponent<DatosScript>();

		AbrirInicioJuego();
	}

	public void elegirGanadorEleccion1(string palGanador){
		datos.ElegirGanadorEleccion1(palGanador);
	}

	public void elegirGanadorEleccion2(string palGanador){
		datos.ElegirGanadorEleccion2(palGanador);
	}

	public void AbrirInicioJuego(){
		// The flag lives on the persistent global object, so the intro panel appears only once per
		// app run, even after ReiniciarJuego reloads the scene.
		if(VariablesGlobalesScript.variablesGlobales.PrimerInicioJuego){
			VariablesGlobalesScript.variablesGlobales.PrimerInicioJuego=false;

			inicioPanel.gameObject.SetActive(true);
		}
	}

	public void CerrarInicioJuego(){		
		GoOut(inicioPanel.gameObject,0.2f,0);
	}

	public void SalirJuego(){
		Application.Quit();
	}

	public void ReiniciarJuego(){
		SceneManager.LoadScene("juego");
	}


	public void MostrarSalirJuego(){
		// Hides the banner and shows the interstitial before the exit panel grows in.
		// CerrarSalirJuego reverses this by restoring the banner and requesting a new
		// interstitial.
		AdmobScript.admob.HideBanner();
		AdmobScript.admob.ShowInterstitial();
		GoIn(salirJuegoPanel.gameObject,0.2f,0.2f);
	}

	public void CerrarSalirJuego(){

		AdmobScript.admob.ShowBanner();
		AdmobScript.admob.RequestInterstitial();
		GoOut(salirJuegoPanel.gameObject,0.2f,0);


	}

	public void MostrarLeaderBoard(){
		GoIn(leaderBoardPanel.gameObject,0.2f,0.2f);
	}

	public void CerrarLeaderBoard(){
		GoOut(leaderBoardPanel.gameObject,0.2f,0);
	}

	public void MostrarloginLeaderBoard(){
		GoIn(loginLeaderBoard.gameObject,0.2f,0.2f);
	}

	public void CerrarloginLeaderBoard(){
		GoOut(loginLeaderBoard.gameObject,0.2f,0);
	}

	public void MostrarpuntajesLeaderBoard(){
		GoIn(puntajesLeaderBoard.gameObject,0.2f,0.2f);
	}

	public void CerrarpuntajesLeaderBoard(){
		GoOut(puntajesLeaderBoard.gameObject,0.2f,0);
	}


	public void PresionoAdPropio(){
		Application.OpenURL("market://details?id=YOUR_APP_PACKAGE_ID");
	}

	#region GoIn, GoOut centrados en la escena

	/// <summary>
	/// Shrinks the object from full scale to zero after the delay, then deactivates it.
	/// </summary>
	void GoOut(GameObject obj, float time, float delay){

		obj.transform.localScale=Vector3.one;

		StartCoroutine(GoInOrOutCorout(obj, 0, time, delay, 
			() => 
			{
				obj.transform.localScale=Vector3.zero;
				obj.SetActive(false);
			}));
	}

	///------------------

	void GoIn(GameObject obj, float time, float delay){

		// Grows the object from zero to full scale after the delay and leaves it active.
		obj.transform.localScale=Vector3.zero;

		StartCoroutine(GoInOrOutCorout(obj, 1, time, delay, 
			() => { obj.transform.localScale=Vector3.one;
				obj.SetActive(true);
			}));
	}

	/// <summary>
	/// El GO viene dado y el scale por el que queremos hacer el truco 0 para GOOut o 1 para GOIN
	/// </summary>
	IEnumerator GoInOrOutCorout(GameObject obj, float scale, float time, float delay, System.Action callback){
		obj.SetActive(true);
		yield return new WaitForSeconds(delay);

		Vector3 originalScale=obj.transform.localScale;
		Vector3 targetScale=Vector3.one*scale;

		float originalTime=time;

		while(time>0){
			time-= Time.deltaTime;
			obj.transform.localScale=Vector3.Lerp(targetScale, originalScale, (time/originalTime));
			yield return null;
		}

		if(callback!=null) callback();
	}
	#endregion
}

/*
 * A persistent singleton that keeps the scores and the first-start flag across scene loads. Its
 * Start loads the game scene unless testing is set.
 */
using UnityEngine;

using UnityEngine.SceneManagement;

public class VariablesGlobalesScript : MonoBehaviour {

	public static VariablesGlobalesScript variablesGlobales;

	public bool testing;

	public int puntajeFinal;
	public int puntajeMasAlto;

	void Awake(){

		// A later copy destroys its own object, so the first instance stays as the shared one.
		if(variablesGlobales!=null){
			Destroy(gameObject);
		}
		else{
			variablesGlobales=this;
		}
		DontDestroyOnLoad(this);
	}

	public bool PrimerInicioJuego=true;

	// Use this for initialization
	void Start () {
		if(!testing){
			SceneManager.LoadScene("juego");
		}
	}
}

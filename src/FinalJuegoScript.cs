/*
 * On start it copies the round's score into the global holder and displays it. It then picks a
 * random background and enables the matching message.
 */
using UnityEngine;
using UnityEngine.UI;

public class FinalJuegoScript : MonoBehaviour {

	public DatosScript datos;

	public Sprite[] imagenesSalidaPos;
	public Sprite[] imagenesSalidaNeg;

	public Image imagenFondo;

	public Text felicitacion, derrota;
	public Text puntaje;
	// Use this for initialization
	void Start () {
		VariablesGlobalesScript.variablesGlobales.puntajeFinal=datos.puntajeActual;
		puntaje.text=datos.puntajeActual.ToString();
		int numEscogido=0;

		// A score of 4 or more uses the positive set; 3 or less uses the negative one.
		if(datos.puntajeActual>3){
			numEscogido=Random.Range(0,imagenesSalidaPos.Length);
			imagenFondo.sprite=imagenesSalidaPos[numEscogido];
			felicitacion.gameObject.SetActive(true);
		}
		else{
			numEscogido=Random.Range(0,imagenesSalidaNeg.Length);
			imagenFondo.sprite=imagenesSalidaNeg[numEscogido];
			derrota.gameObject.SetActive(true);
		}
	}
	

}

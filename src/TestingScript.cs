/*
 * Debug hook: ticking cambiar in the inspector writes puntaje into the score label once, then
 * clears the tick.
 */
using UnityEngine;

public class TestingScript : MonoBehaviour {

	public DatosScript datos;

	public bool cambiar;

	public int numEleccion1, numEleccion2;

	public bool mostrarBotones1, mostrarBotones2;

	public int puntaje;

	// Update is called once per frame
	void Update () {
		if(cambiar){
			datos.txtScore.text=puntaje.ToString();
			cambiar=false;
		}
	}
}

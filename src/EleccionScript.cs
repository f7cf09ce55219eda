/*
 * Holds the data for one choice: texts, search count, sprite and licence.
 */
using UnityEngine;

public class EleccionScript : MonoBehaviour {

	public int lugar;

	public string texto=string.Empty,textoESP=string.Empty;

	public int numBusquedas;

	public Sprite imagen;

	public string licencia;
}

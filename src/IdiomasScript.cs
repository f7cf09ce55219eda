/*
 * When the system language is Spanish or Catalan, it replaces the UI labels with Spanish text,
 * swaps the house-ad button image and sets espanol. For any other language the scene's existing
 * texts stay as they are.
 */
using UnityEngine;
using UnityEngine.UI;

public class IdiomasScript : MonoBehaviour {

	public Button AdPropio;

	/// <summary>
	/// Set to true only in Start, and only for Spanish or Catalan; otherwise it keeps its inspector
	/// value.
	/// </summary>
	public bool espanol;

	public Text texto1;
	public Text texto2;
	public Text texto3;
	public Text texto4;

	public Text textoTiene1;
	public Text textoBusquedas1;

	public Text textoTiene2;
	public Text textoBusquedas2;

	public Text textoScore;

	public Text textoFelicitacion;
	public Text textoDerrota;

	public Sprite AdEspanol;

	public Text txtMasAltoE1, txtMasBajoE1, txtMasAltoE2, txtMasBajoE2;

	// Use this for initialization
	void Start () {
		if(Application.systemLanguage==SystemLanguage.Spanish || Application.systemLanguage==SystemLanguage.Catalan){
			espanol=true;
			texto1.text="¿Cuál es más buscado?";
			texto2.text="Como Jugar";
			texto3.text="Solo decide cual termino es el más buscado para la mayoría de personas seleccionando +Alto o +Bajo";
			texto4.text="El objetivo es acertar la mayoría sin perder";

			textoScore.text="Tu Puntaje:";
			textoFelicitacion.text="¡Bien por ti!";
			textoDerrota.text="¡Ese no es un buen puntaje!";

			AdPropio.image.sprite=AdEspanol;

			textoTiene1.text="tiene";
			textoBusquedas1.text="de busquedas mensuales";

			textoTiene2.text="tiene";
			textoBusquedas2.text="de busquedas mensuales";

			// Both choice panels get the same pair of answer button labels.
			txtMasAltoE1.text="+Alto";
			txtMasBajoE1.text="+Bajo";

			txtMasAltoE2.text="+Alto";
			txtMasBajoE2.text="+Bajo";
		}
	}
}

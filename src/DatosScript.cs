/*
 * Runs a higher-or-lower loop over two choice slots, each filled from dataJuego with a random
 * entry that does not repeat within a cycle. One slot shows its search count and the player
 * answers on the other. ElegirGanadorEleccion1 or 2 stores the answered slot in eleccionNumero and
 * the outcome in pasoPreguntas. MostrarResultados then starts a count-up that Update drives frame
 * by frame through LlenarNumeros, and when it ends Update sets the gano or perdio Animator bool.
 * SgtePregunta then either refills the other slot or opens the end panel. The best score is kept
 * in PlayerPrefs as an encoded number.
 */
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public class DatosScript : MonoBehaviour {

	public DataScript dataJuego;

	public EleccionScript eleccion1, eleccion2;

	public Text txtScore;
	public Text txtScoreBest;

	public int puntajeActual;
	int puntajeMasAlto;

	public RectTransform eleccion1Ventana;
	public RectTransform eleccion2Ventana;

	public RectTransform eleccion1Respuestas;
	public RectTransform eleccion1MayorMenor;
	public RectTransform eleccion2Respuestas;
	public RectTransform eleccion2MayorMenor;

	public Text eleccion1Numero;
	public Text eleccion2Numero;

	public Text eleccion1Texto;
	public Text eleccion2Texto;
	public Text eleccion1TextoSombra;
	public Text eleccion2TextoSombra;
	public Image eleccion1Imagen;
	public Image eleccion2Imagen;
	public Image eleccion1ImagenTemp;
	public Image eleccion2ImagenTemp;

	public Animator vsBoton;

	bool llenandoNumeros;
	/// <summary>
	/// Holds 1 or 2 for the slot just answered. LlenarNumeros animates that slot, and SgtePregunta
	/// keeps it while refilling the other one.
	/// </summary>
	int eleccionNumero;

	bool pasoPreguntas;

	/// <summary>
	/// Holds the indices already dealt in the current cycle and is cleared once every entry has
	/// been used.
	/// </summary>
	List<int> eleccionesElegidas;

	/// <summary>
	/// Holds the value the count-up is currently showing; MostrarResultados resets it to 0.
	/// </summary>
	int numAvance;

	public RectTransform finalJuegoPanel;

	/// <summary>
	/// A score s is stored as s*15+13, and FigurarNumeros reverses this.
	/// </summary>
	float codigoEncrip1=15;
	int codigoEncrip2=13;


	// Use this for initialization
	void Start () {
		eleccionesElegidas=new List<int>();	
		LlenarEleccion1();
		LlenarEleccion2();
		eleccionNumero=1;
		// Slot 1 starts revealed, with its answer buttons hidden and its count shown at once
		// without the count-up, so the first guess is made on slot 2.
		eleccion1MayorMenor.gameObject.SetActive(false);
		eleccion1Respuestas.gameObject.SetActive(true);
		eleccion1Numero.text=string.Format("{0:n0}",eleccion1.numBusquedas);
		eleccion1Imagen.sprite=eleccion1.imagen;
		eleccion1ImagenTemp.sprite=eleccion1.imagen;
		txtScore.text="0";

		// A missing key reads as an empty string, which FigurarNumeros turns into null, so the
		// best score defaults to 0.
		int[] numerosDesencriptados=FigurarNumeros(PlayerPrefs.GetString("NamTrap"));

		if(numerosDesencriptados!=null){
			puntajeMasAlto=numerosDesencriptados[0];
		}
		else{
			puntajeMasAlto=0;
		}
			
		txtScoreBest.text="Best: "+puntajeMasAlto.ToString();
		VariablesGlobalesScript.variablesGlobales.puntajeMasAlto=puntajeMasAlto;
	}

	void Update(){
		// While the count-up is running it advances once per frame. On completion it sets gano or
		// perdio on the VS animator and clears Regresar.
		if(llenandoNumeros){
			if(LlenarNumeros()){
				llenandoNumeros=false;
				if(pasoPreguntas){
					vsBoton.SetBool("gano",true);
					vsBoton.SetBool("Regresar",false);
				}
				else{
					vsBoton.SetBool("perdio",true);
					vsBoton.SetBool("Regresar",false);
				}
			}
		}
	}

	/// <summary>
	/// Redraws until it finds an index not used in this cycle; for example, with 3 entries and {0,
	/// 2} used, only 1 is accepted. Once every index is used the list restarts, so the new pick may
	/// repeat one just shown. The chosen index is recorded before it is returned.
	/// </summary>
	int BuscarNuevaEleccion(){
		int numElecciones=dataJuego.numElecciones;
		int eleccionNueva=0;
		if(numElecciones==eleccionesElegidas.Count){
			eleccionesElegidas=new List<int>();
			eleccionNueva=Random.Range(0,numElecciones);
		}
		else{
			bool random=false;

			while(!random){
				eleccionNueva=Random.Range(0,numElecciones);
				if(!eleccionesElegidas.Contains(eleccionNueva)){
					random=true;
				}
			}
		}

		eleccionesElegidas.Add(eleccionNueva);
		return eleccionNueva;
	}

	void LlenarEleccion1(){
		int ele1=BuscarNuevaEleccion();
		eleccion1.texto=dataJuego.BuscarNombre(ele1);
		eleccion1.imagen=dataJuego.BuscarImagen(ele1);
		eleccion1.licencia=dataJuego.BuscarLicencia(ele1);
		// The count text must parse as an integer, because int.Parse throws otherwise.
		eleccion1.numBusquedas=int.Parse(dataJuego.BuscarBusquedas(ele1));
		eleccion1Texto.text=eleccion1.texto;
		eleccion1TextoSombra.text=eleccion1.texto;
		eleccion1Imagen.sprite=eleccion1.imagen;
	}

	void LlenarEleccion2(){
		int ele2=BuscarNuevaEleccion();
		eleccion2.texto=dataJuego.BuscarNombre(ele2);
		eleccion2.imagen=dataJuego.BuscarImagen(ele2);
		eleccion2.licencia=dataJuego.BuscarLicencia(ele2);
		eleccion2.numBusquedas=int.Parse(dataJuego.BuscarBusquedas(ele2));
		eleccion2Texto.text=eleccion2.texto;
		eleccion2TextoSombra.text=eleccion2.texto;
		eleccion2Imagen.sprite=eleccion2.imagen;
	}

	public void ElegirGanadorEleccion1(string palGanador){
		eleccionNumero=1;
		string palMayor=string.Empty;

		MostrarResultados();

		if(eleccion1.numBusquedas>eleccion2.numBusquedas){
			palMayor="Mayor";
		}
		else{
			palMayor="Menor";
		}

		// Equal counts win whichever answer was given. The score itself is raised only through
		// Gano, not here.
		if(palGanador==palMayor || eleccion1.numBusquedas==eleccion2.numBusquedas){
			///Gano
			pasoPreguntas=true;
		}
		else{
			///Perdio
			Perdio();
		}

		eleccion1ImagenTemp.sprite=eleccion1.imagen;

	}

	public void ElegirGanadorEleccion2(string palGanador){		
		eleccionNumero=2;
		string palMayor=string.Empty;

		MostrarResultados();

		if(eleccion2.numBusquedas>eleccion1.numBusquedas){
			palMayor="Mayor";
		}
		else{
			palMayor="Menor";
		}

		if(palGanador==palMayor || eleccion1.numBusquedas==eleccion2.numBusquedas){
			///Gano
			pasoPreguntas=true;
		}
		else{
			///Perdio
			Perdio();
		}

		eleccion2ImagenTemp.sprite=eleccion2.imagen;
	}

	/// <summary>
	/// Swaps the answer buttons for the result view and starts the count-up, which Update picks up
	/// on the next frame.
	/// </summary>
	void MostrarResultados(){
		if(eleccionNumero==1){
			GoOut(eleccion1MayorMenor.gameObject,0.2f,0);			
			GoIn (eleccion1Respuestas.gameObject, 0.2f,0.2f);
		}
		else{
			GoOut(eleccion2MayorMenor.gameObject,0.2f,0);	
			GoIn (eleccion2Respuestas.gameObject, 0.2f,0.2f);
		}
		numAvance=0;
		llenandoNumeros=true;
	}

	public void Gano(){
		puntajeActual+=1;
		txtScore.text=puntajeActual.ToString();
	}

	public void SgtePregunta(){
		// After a correct guess it refills and animates the slot that was not just answered, so
		// the revealed one stays for the next comparison. After a miss it opens the end panel.
		if(pasoPreguntas){
			if(eleccionNumero==2){
				LlenarEleccion1();
				GoIn(eleccion1Ventana.gameObject,0.2f,0.2f);
				GoOut(eleccion1ImagenTemp.transform.parent.gameObject,0.2f,0);
				GoIn(eleccion1MayorMenor.gameObject,0.2f,0.2f);										
				GoOut(eleccion1Respuestas.gameObject,0.2f,0);
			}
			else{

				LlenarEleccion2();
				GoIn(eleccion2Ventana.gameObject,0.2f,0.2f);
				GoOut(eleccion2ImagenTemp.transform.parent.gameObject,0.2f,0);
				GoIn(eleccion2MayorMenor.gameObject,0.2f,0.2f);
				GoOut(eleccion2Respuestas.gameObject,0.2f,0);
			}
		}
		else{
			FinalJuego();
		}
	}

	void Perdio(){
		// The best score is saved here, at the moment of the miss, using the score reached so far.
		GuardarPuntajeMasAlto();
		pasoPreguntas=false;
	}

	void FinalJuego(){
		GoIn(finalJuegoPanel.gameObject,0.2f,0.2f);
	}


	/// <summary>
	/// Each call adds one hundredth of the target, at least 1, and clamps the last step. For
	/// example, with 12,345 the step is 123, so 100 frames reach 12,300 and the remaining 45
	/// finishes it. A target of 0 finishes on the first call.
	/// </summary>
	bool LlenarNumeros(){
		bool termino=false;
		if(eleccionNumero==1){

			///definir en cuanto se aumentara en 1 segundo el numero

			int porcentajeDelSegundo=Mathf.Max(1,eleccion1.numBusquedas/100);

			///definir si al aumentar el porcentaje restante se pasa
			int restante=eleccion1.numBusquedas-numAvance;

			if(restante>porcentajeDelSegundo){
				numAvance+=porcentajeDelSegundo;
			}
			else{
				numAvance+=restante;
				termino=true;
			}

			eleccion1Numero.text=string.Format("{0:n0}",numAvance);				
		}
		else{

			///definir en cuanto se aumentara en 1 segundo el numero

			int porcentajeDelSegundo=Mathf.Max(1,eleccion2.numBusquedas/100);

			///definir si al aumentar el porcentaje restante se pasa
			int restante=eleccion2.numBusquedas-numAvance;

			if(restante>porcentajeDelSegundo){
				numAvance+=porcentajeDelSegundo;
			}
			else{
				numAvance+=restante;
				termino=true;
			}

			eleccion2Numero.text=string.Format("{0:n0}",numAvance);

		}

		return termino;
	}

	/// <summary>
	/// Writes only when the current score beats the best, and caps puntajeActual itself at 9999
	/// first. For example, a score of 7 is stored as 7*15+13 = 118.
	/// </summary>
	public void GuardarPuntajeMasAlto(){

		string codigoFinal="0";

		if(puntajeActual>puntajeMasAlto){
			if(puntajeActual>9999){
				puntajeActual=9999;
			}


			puntajeMasAlto=puntajeActual;

			codigoFinal=((puntajeActual*codigoEncrip1)+codigoEncrip2).ToString();

			PlayerPrefs.SetString("NamTrap",codigoFinal);
		}//New Highscore
	}

	/// <summary>
	/// Decodes each comma-separated part. For example, 118 gives (118-13)%15 = 0 and 105/15 = 7. A
	/// part with a non-zero remainder decodes to 0. Empty input returns null, and Start reads only
	/// the first element.
	/// </summary>
	int[] FigurarNumeros(string frase)
	{
		if(frase==string.Empty){
			return null;
		}

		///Separar el numero en un vector
		string[] partes=frase.Split(new string[] { ","},System.StringSplitOptions.None);

		int[] numerosSeparados=new int[partes.Length];

		List<int> numerosFinales=new List<int>();

		///Colocar los numeros de cada slot de partes en numerosSeparados
		for(int i=0;i<partes.Length;i++){
			numerosSeparados[i]=int.Parse(partes[i]);
		}

		///Descifrar los numeros separados
		for(int i=0;i<numerosSeparados.Length;i++){
			
			///Encontrar la regla restandole un numero a "numerosSeparados[i]" y luego preguntar el residuo de una division dividiendolo por un numero
			float residuo=(numerosSeparados[i]-codigoEncrip2)%codigoEncrip1;
			///Encontrar el numero original dividiendo el numeroSeparados en menos "numerosSeparados[i]" y luego preguntar el residuo de una division dividiendolo por un numero

			int numeroOriginal=(int)Mathf.Abs((numerosSeparados[i]-codigoEncrip2)/codigoEncrip1);

			if(residuo==0){
			
				numerosFinales.Add(numeroOriginal);
			}
			else{

				///Si no cumple la regla es que no es un numero del juego

				numerosFinales.Add(0);
			}

		}

		return numerosFinales.ToArray();
	}

	#region GoIn, GoOut centrados en la escena

	void GoOut(GameObject obj, float time, float delay){

		// Starts from full scale and shrinks to zero, and the callback deactivates the object at
		// the end.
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

		// Starts from zero scale and grows to full, and the callback leaves the object active.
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

// The host's part of the game: the two Unity scenes, built in code and wired as the Inspector
// would, the VS animator's animation events, and the button presses.
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public static class Escenas {

	public const string Arranque="arranque";

	/// <summary>Registers both scenes, loads the boot scene and runs it until "juego" stands.</summary>
	public static void Iniciar(){
		Host.AddScene(Arranque, CrearArranque);
		Host.AddScene("juego", CrearJuego);
		SceneManager.LoadScene(Arranque);
		Correr();
	}

	/// <summary>Runs frames until the animations, the count and any request are over: 150 frames
	/// (3 s of game time) after the last one that still had a coroutine running.</summary>
	public static void Correr(){
		// libres counts idle frames and goes back to 0 whenever Host.Busy holds, so the loop ends
		// only after 150 frames in a row with no pending scene and no coroutine. For example, a
		// coroutine that runs for 40 frames makes about 190 frames in all.
		for(int libres=0;libres<150;libres++){
			if(Host.Busy){
				libres=0;
			}
			Host.Frame();
		}
	}

	public static T Buscar<T>() where T : Component {
		// Takes the first match; with none, indexing the empty array throws
		// IndexOutOfRangeException.
		return UnityEngine.Object.FindObjectsOfType<T>()[0];
	}

	/// <summary>One line of input: a button's handler with its argument, or "nick NAME".</summary>
	public static void Presionar(string linea){
		// A count of 2 keeps everything after the first space as one argument: "nick Ana Maria"
		// gives ["nick","Ana Maria"]. A blank line gives [""], which matches no method.
		string[] partes=linea.Trim().Split(new char[]{' '},2);
		if(partes[0]=="nick"){
			// With no name given, the field is cleared.
			Buscar<LeaderBoardScript>().nickUsuario.text=partes.Length>1 ? partes[1] : "";
			return;
		}
		// The button handler is tried before the leaderboard, and the first match wins.
		foreach(MonoBehaviour script in new MonoBehaviour[]{Buscar<ManejadorBotonesScript>(), Buscar<LeaderBoardScript>()}){
			MethodInfo metodo=script.GetType().GetMethod(partes[0]);
			// DeclaringType must be the script's own class, so inherited members such as
			// GetComponent can't be called from input. The parameter count must equal the number
			// of argument words: "X" needs none, and "X 5" needs one.
			if(metodo!=null && metodo.DeclaringType==script.GetType() && metodo.GetParameters().Length==partes.Length-1){
				// The argument is always passed as a string, so a one-parameter method that takes
				// another type makes Invoke throw.
				metodo.Invoke(script, partes.Length>1 ? new object[]{partes[1]} : null);
				// Runs the frames that follow the press before Program prints the screen.
				Correr();
				return;
			}
		}
		Console.WriteLine("Unknown command: "+linea);
	}

	static void CrearArranque(){
		GameObject globales=new GameObject("VariablesGlobales");
		globales.AddComponent<VariablesGlobalesScript>();
		globales.AddComponent<AdmobScript>();
	}

	static void CrearJuego(){
		// The host builds the scene in Frame before it runs any Awake, so every field set here is
		// already in place when the scripts start.
		GameObject canvas=Objeto("Canvas",null,true);
		GameObject juego=Objeto("Juego",canvas,true);
		DatosScript datos=juego.AddComponent<DatosScript>();
		ManejadorBotonesScript manejador=juego.AddComponent<ManejadorBotonesScript>();
		datos.dataJuego=juego.AddComponent<DataScript>();
		// Makes 250 blank sprites, the same number the test expects for numElecciones.
		datos.dataJuego.imagenes=Sprites("tema",250);
		IdiomasScript idiomas=juego.AddComponent<IdiomasScript>();
		LeaderBoardScript leaderBoard=juego.AddComponent<LeaderBoardScript>();
		leaderBoard.php=juego.AddComponent<PHPScript>();
		juego.AddComponent<TestingScript>().datos=datos;

		idiomas.texto1=Texto("texto1",canvas,"Which is searched more?");
		CrearLado(1,datos,idiomas,canvas);
		CrearLado(2,datos,idiomas,canvas);
		GameObject vs=Objeto("VS",canvas,true);
		// AnimacionVS reads this Animator through GetComponent, so both must be on the same
		// object.
		datos.vsBoton=vs.AddComponent<Animator>();
		vs.AddComponent<AnimacionVS>().datos=datos;
		datos.txtScore=Texto("txtScore",canvas,"0");
		datos.txtScoreBest=Texto("txtScoreBest",canvas,"Best: 0");

		GameObject adPropio=Objeto("AdPropio",canvas,true);
		// Button.image looks up the Image on its own object, so the Image must be added here.
		adPropio.AddComponent<Image>().sprite=new Sprite{name="adPropio"};
		idiomas.AdPropio=adPropio.AddComponent<Button>();
		idiomas.AdEspanol=new Sprite{name="adEspanol"};

		// Panels made inactive stay hidden until a script activates them.
		GameObject inicio=Objeto("inicioPanel",canvas,false);
		manejador.inicioPanel=(RectTransform)inicio.transform;
		idiomas.texto2=Texto("texto2",inicio,"How to Play");
		idiomas.texto3=Texto("texto3",inicio,"Just decide which term most people search for more by choosing +Higher or +Lower");
		idiomas.texto4=Texto("texto4",inicio,"The goal is to get most of them right without losing");

		manejador.salirJuegoPanel=(RectTransform)Objeto("salirJuegoPanel",canvas,false).transform;

		GameObject panelLeaderBoard=Objeto("leaderBoardPanel",canvas,false);
		manejador.leaderBoardPanel=(RectTransform)panelLeaderBoard.transform;
		GameObject login=Objeto("loginLeaderBoard",panelLeaderBoard,false);
		manejador.loginLeaderBoard=(RectTransform)login.transform;
		leaderBoard.nickUsuario=Objeto("nickUsuario",login,true).AddComponent<InputField>();
		GameObject puntajes=Objeto("puntajesLeaderBoard",panelLeaderBoard,false);
		manejador.puntajesLeaderBoard=(RectTransform)puntajes.transform;
		leaderBoard.logins=new Text[10];
		leaderBoard.puntajes=new Text[10];
		// The ten rows, named login1 to login10 and puntaje1 to puntaje10, match the ten scores
		// the leaderboard server returns at most.
		for(int i=0;i<10;i++){
			leaderBoard.logins[i]=Texto("login"+(i+1),puntajes,"");
			leaderBoard.puntajes[i]=Texto("puntaje"+(i+1),puntajes,"");
		}
		GameObject cargando=Objeto("cargando",panelLeaderBoard,false);
		leaderBoard.cargando=(RectTransform)cargando.transform;
		Texto("textoCargando",cargando,"Loading...");

		GameObject final=Objeto("finalJuegoPanel",canvas,false);
		datos.finalJuegoPanel=(RectTransform)final.transform;
		FinalJuegoScript finalJuego=final.AddComponent<FinalJuegoScript>();
		finalJuego.datos=datos;
		finalJuego.imagenesSalidaPos=Sprites("salidaPositiva",3);
		finalJuego.imagenesSalidaNeg=Sprites("salidaNegativa",3);
		finalJuego.imagenFondo=Objeto("imagenFondo",final,true).AddComponent<Image>();
		idiomas.textoScore=Texto("textoScore",final,"Your Score:");
		finalJuego.puntaje=Texto("puntaje",final,"0");
		finalJuego.felicitacion=Texto("felicitacion",final,"Good for you!");
		finalJuego.derrota=Texto("derrota",final,"That is not a good score!");
		finalJuego.felicitacion.gameObject.SetActive(false);
		finalJuego.derrota.gameObject.SetActive(false);
		// The IdiomasScript gets the same Text objects that FinalJuegoScript holds, so a
		// translation reaches the texts that end-of-game code shows or hides.
		idiomas.textoFelicitacion=finalJuego.felicitacion;
		idiomas.textoDerrota=finalJuego.derrota;
	}

	/// <summary>One side: its window, picture, name, answer (count) and +Higher/+Lower panel, wired
	/// to the fields whose names end in its number, as the Inspector stores them.</summary>
	static void CrearLado(int n, DatosScript datos, IdiomasScript idiomas, GameObject canvas){
		// For n=1, e is "eleccion1", and the fields set are eleccion1, eleccion1Ventana,
		// eleccion1Imagen and so on.
		string e="eleccion"+n;
		GameObject ventana=Objeto(e+"Ventana",canvas,true);
		Asignar(datos,e,ventana.AddComponent<EleccionScript>());
		Asignar(datos,e+"Ventana",ventana.transform);
		Asignar(datos,e+"Imagen",Objeto(e+"Imagen",ventana,true).AddComponent<Image>());
		Asignar(datos,e+"Texto",Texto(e+"Texto",ventana,""));
		Asignar(datos,e+"TextoSombra",Texto(e+"TextoSombra",ventana,""));
		GameObject respuestas=Objeto(e+"Respuestas",ventana,false);
		Asignar(datos,e+"Respuestas",respuestas.transform);
		// The "has" and "monthly searches" labels go to idiomas, while the count goes to datos.
		Asignar(idiomas,"textoTiene"+n,Texto("textoTiene"+n,respuestas,"has"));
		Asignar(datos,e+"Numero",Texto(e+"Numero",respuestas,""));
		Asignar(idiomas,"textoBusquedas"+n,Texto("textoBusquedas"+n,respuestas,"monthly searches"));
		GameObject mayorMenor=Objeto(e+"MayorMenor",ventana,true);
		Asignar(datos,e+"MayorMenor",mayorMenor.transform);
		Asignar(idiomas,"txtMasAltoE"+n,Texto("txtMasAltoE"+n,mayorMenor,"+Higher"));
		Asignar(idiomas,"txtMasBajoE"+n,Texto("txtMasBajoE"+n,mayorMenor,"+Lower"));
		// ImagenTemp sits in its own object, eleccionNTemp, directly under the canvas rather than
		// inside the window.
		Asignar(datos,e+"ImagenTemp",Objeto(e+"ImagenTemp",Objeto(e+"Temp",canvas,true),true).AddComponent<Image>());
	}

	static void Asignar(object script, string campo, object valor){
		// GetField finds only public fields; an unknown name makes SetValue throw
		// NullReferenceException, and a value of the wrong type throws ArgumentException.
		script.GetType().GetField(campo).SetValue(script,valor);
	}

	static GameObject Objeto(string nombre, GameObject padre, bool activo){
		GameObject obj=new GameObject(nombre);
		if(padre!=null){
			obj.transform.parent=padre.transform;
		}
		// The object is parented before SetActive, so inactive ones are already in place in the
		// hierarchy.
		obj.SetActive(activo);
		return obj;
	}

	static Text Texto(string nombre, GameObject padre, string texto){
		Text t=Objeto(nombre,padre,true).AddComponent<Text>();
		t.text=texto;
		return t;
	}

	/// <summary>Blank placeholders for the art.</summary>
	static Sprite[] Sprites(string nombre, int cantidad){
		Sprite[] sprites=new Sprite[cantidad];
		for(int i=0;i<cantidad;i++){
			// Names run from nombre0 to nombre(cantidad-1), for example salidaPositiva0 to
			// salidaPositiva2.
			sprites[i]=new Sprite{name=nombre+i};
		}
		return sprites;
	}
}

/// <summary>What the VS button's animations do when they end: a win scores and brings the next
/// topic, a loss goes on to the end of the game; then the animator goes back.</summary>
public class AnimacionVS : MonoBehaviour {

	public DatosScript datos;

	/// <summary>
	/// Polls the animator's flags every frame. If both are set, gano wins.
	/// </summary>
	void Update () {
		Animator vs=GetComponent<Animator>();
		if(vs.GetBool("gano")){
			datos.Gano();
			datos.SgtePregunta();
		}
		else if(vs.GetBool("perdio")){
			datos.SgtePregunta();
		}
		else{
			// Neither flag is set, so Regresar is left untouched.
			return;
		}
		// Clearing both flags keeps the next frame from scoring or advancing again.
		vs.SetBool("gano",false);
		vs.SetBool("perdio",false);
		vs.SetBool("Regresar",true);
	}
}

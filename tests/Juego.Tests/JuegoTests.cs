/*
 * Plays the example's scenes one press at a time and checks what the game shows after each press:
 * the two topics and their counts, scoring and ties, game over, the saved best, the language, the
 * ads, quitting and the testing hook. Arrancar gives each test a new run: it sets LANG, clears the
 * host's objects, PlayerPrefs and quit flag, forgets the static variablesGlobales, and rebuilds
 * the scenes. Adivinar finds the hidden side from which +Higher/+Lower group is active, and the
 * other tests build on it and on the ad stub's last banner and interstitial.
 */
using System;
using System.IO;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>The game's jobs, played on the scenes that the example builds, press by press.</summary>
public class JuegoTests {

	/// <summary>A new run of the game on a system with the given language.</summary>
	public static DatosScript Arrancar(string lang="en_US.UTF-8"){
		// Set first, so that anything reading Application.systemLanguage while the scenes start
		// sees this language.
		Environment.SetEnvironmentVariable("LANG",lang);
		Host.Reset();
		// Host.Reset leaves this static field alone. Without clearing it here, it would still
		// point at the previous run's object.
		VariablesGlobalesScript.variablesGlobales=null;
		Escenas.Iniciar();
		return Escenas.Buscar<DatosScript>();
	}

	/// <summary>Presses +Higher or +Lower on the hidden side, rightly or not.</summary>
	public static void Adivinar(DatosScript datos, bool acertar){
		// The buttons sit on the hidden side, so an active group 2 means side 2 is hidden and an
		// inactive one means side 1.
		int lado=datos.eleccion2MayorMenor.gameObject.activeSelf ? 2 : 1;
		EleccionScript oculta=lado==2 ? datos.eleccion2 : datos.eleccion1;
		EleccionScript vista=lado==2 ? datos.eleccion1 : datos.eleccion2;
		if(!acertar){
			// Makes a wrong guess certain by putting the hidden count one above the shown one. For
			// example, shown 500 becomes hidden 501, so only +Higher would be right.
			oculta.numBusquedas=vista.numBusquedas+1;
		}
		// Ties count as higher here, which matches EqualCountsWin. With hidden 501 and shown 500,
		// acertar true gives Mayor and false gives Menor.
		bool mayor=(oculta.numBusquedas>=vista.numBusquedas)==acertar;
		Escenas.Presionar("elegirGanadorEleccion"+lado+(mayor ? " Mayor" : " Menor"));
	}

	[Fact]
	public void StartShowsBothTopicsTheCountBestAndHowToPlayOnTheFirstStartOnly () {
		DatosScript datos=Arrancar();

		Assert.NotEqual("", datos.eleccion1Texto.text);
		Assert.NotEqual("", datos.eleccion2Texto.text);
		// The count uses n0 grouping under the current culture; in an English culture, 1234567
		// shows as 1,234,567.
		Assert.Equal(string.Format("{0:n0}",datos.eleccion1.numBusquedas), datos.eleccion1Numero.text);
		Assert.False(datos.eleccion2Respuestas.gameObject.activeSelf);
		Assert.Equal("Best: 0", datos.txtScoreBest.text);
		// BannerView.last is the banner that AdmobScript's Start made.
		Assert.True(BannerView.last.showing);
		ManejadorBotonesScript manejador=Escenas.Buscar<ManejadorBotonesScript>();
		Assert.True(manejador.inicioPanel.gameObject.activeSelf);
		Escenas.Presionar("CerrarInicioJuego");
		Assert.False(manejador.inicioPanel.gameObject.activeSelf);
		// After a restart the how-to-play panel stays closed, because it opens only on the first
		// start of the run.
		Escenas.Presionar("ReiniciarJuego");
		Assert.False(Escenas.Buscar<ManejadorBotonesScript>().inicioPanel.gameObject.activeSelf);

		// Loading the start scene again must leave the static field naming the same
		// VariablesGlobalesScript that Buscar finds, not a destroyed one or a second copy.
		SceneManager.LoadScene(Escenas.Arranque);
		Escenas.Correr();
		Assert.Same(VariablesGlobalesScript.variablesGlobales, Escenas.Buscar<VariablesGlobalesScript>());
	}

	[Fact]
	public void RightGuessScoresAndBringsANewTopicOntoTheOtherSide () {
		DatosScript datos=Arrancar();
		// Side 1's topic is kept so the test can check that it is replaced after the right guess
		// on side 2.
		string antes=datos.eleccion1.texto;

		Adivinar(datos,true);

		Assert.Equal("1", datos.txtScore.text);
		Assert.Equal(string.Format("{0:n0}",datos.eleccion2.numBusquedas), datos.eleccion2Numero.text);
		Assert.NotEqual(antes, datos.eleccion1.texto);
		Assert.Equal(datos.eleccion1.texto, datos.eleccion1Texto.text);
		// The buttons move to side 1, which now holds the new hidden topic.
		Assert.True(datos.eleccion1MayorMenor.gameObject.activeSelf);
		Assert.False(datos.finalJuegoPanel.gameObject.activeSelf);
	}

	[Fact]
	public void ACountUnderAHundredRunsUpOnEitherSide () {
		DatosScript datos=Arrancar();
		foreach(bool lado2 in new bool[]{true,false}){
			(lado2 ? datos.eleccion2 : datos.eleccion1).numBusquedas=50;
			Adivinar(datos,true);
			Assert.Equal("50", (lado2 ? datos.eleccion2Numero : datos.eleccion1Numero).text);
		}
		Assert.Equal(2, datos.puntajeActual);
	}

	[Fact]
	public void EqualCountsWin () {
		DatosScript datos=Arrancar();
		// With equal counts, even +Lower scores, so a tie counts as right.
		datos.eleccion2.numBusquedas=datos.eleccion1.numBusquedas;

		Escenas.Presionar("elegirGanadorEleccion2 Menor");

		Assert.Equal(1, datos.puntajeActual);
	}

	/// <summary>
	/// Three right guesses give the defeat text and four give the congratulation, so the praise
	/// starts at four.
	/// </summary>
	[Theory]
	[InlineData(3,false)]
	[InlineData(4,true)]
	public void WrongGuessOpensGameOverWithTheScoreAndCongratulatesAboveThree (int aciertos, bool felicita) {
		DatosScript datos=Arrancar();
		for(int i=0;i<aciertos;i++){
			Adivinar(datos,true);
		}
		Adivinar(datos,false);

		FinalJuegoScript final=Escenas.Buscar<FinalJuegoScript>();
		Assert.True(datos.finalJuegoPanel.gameObject.activeSelf);
		Assert.Equal(aciertos.ToString(), final.puntaje.text);
		Assert.Equal(felicita, final.felicitacion.gameObject.activeSelf);
		Assert.Equal(!felicita, final.derrota.gameObject.activeSelf);
		// The background sprite comes from the positive set after a congratulation and from the
		// negative set otherwise.
		Assert.Contains(final.imagenFondo.sprite, felicita ? final.imagenesSalidaPos : final.imagenesSalidaNeg);
	}

	[Fact]
	public void BestScoreIsSavedAndShownAfterRestartAndAForeignValueReadsAsZero () {
		DatosScript datos=Arrancar();
		Adivinar(datos,true);
		Adivinar(datos,true);
		Adivinar(datos,false);

		Escenas.Presionar("ReiniciarJuego");
		datos=Escenas.Buscar<DatosScript>();
		Assert.Equal("Best: 2", datos.txtScoreBest.text);
		Assert.Equal("0", datos.txtScore.text);

		// A plain "100" is stored under NamTrap, yet after the restart the best reads 0 rather
		// than 100 or the earlier 2.
		PlayerPrefs.SetString("NamTrap","100");
		Escenas.Presionar("ReiniciarJuego");
		Assert.Equal("Best: 0", Escenas.Buscar<DatosScript>().txtScoreBest.text);
	}

	[Theory]
	[InlineData("es_ES.UTF-8")]
	[InlineData("ca_ES.UTF-8")]
	public void SpanishOrCatalanSystemGivesTheSpanishGame (string lang) {
		DatosScript datos=Arrancar(lang);

		IdiomasScript idiomas=Escenas.Buscar<IdiomasScript>();
		Assert.Equal("¿Cuál es más buscado?", idiomas.texto1.text);
		Assert.Equal("+Alto", idiomas.txtMasAltoE2.text);
		Assert.Equal("Tu Puntaje:", idiomas.textoScore.text);
		Assert.Same(idiomas.AdEspanol, idiomas.AdPropio.image.sprite);
		Assert.True(datos.dataJuego.espanol);
		Assert.Equal("Gimnasio", datos.dataJuego.BuscarNombre(14));
	}

	[Fact]
	public void ExitDialogSwapsTheBannerForAnInterstitialAndQuits () {
		Arrancar();
		ManejadorBotonesScript manejador=Escenas.Buscar<ManejadorBotonesScript>();

		Escenas.Presionar("MostrarSalirJuego");
		Assert.True(manejador.salirJuegoPanel.gameObject.activeSelf);
		Assert.False(BannerView.last.showing);
		Assert.True(InterstitialAd.last.shown);

		// Closing the panel brings the banner back. InterstitialAd.last is now a freshly loaded
		// ad, since the shown one had shown set to true.
		Escenas.Presionar("CerrarSalirJuego");
		Assert.False(manejador.salirJuegoPanel.gameObject.activeSelf);
		Assert.True(BannerView.last.showing);
		Assert.True(InterstitialAd.last.IsLoaded());
		Assert.False(InterstitialAd.last.shown);

		Escenas.Presionar("SalirJuego");
		Assert.True(Application.quitCalled);
	}

	[Fact]
	public void OwnAdOpensTheStorePage () {
		Arrancar();
		// The stub's OpenURL only prints the address, so the console is captured for the press.
		// The finally block restores it even if the press throws.
		StringWriter salida=new StringWriter();
		TextWriter consola=Console.Out;
		Console.SetOut(salida);
		try {
			Escenas.Presionar("PresionoAdPropio");
		} finally {
			Console.SetOut(consola);
		}
		Assert.Contains("OpenURL: market://details?id=", salida.ToString());
	}

	[Fact]
	public void TestingScriptWritesItsScoreWhenCambiarIsTicked () {
		DatosScript datos=Arrancar();
		TestingScript testing=Escenas.Buscar<TestingScript>();
		// While the scene runs on, the ticked flag writes 42 into the score and is then cleared.
		testing.puntaje=42;
		testing.cambiar=true;

		Escenas.Correr();

		Assert.Equal("42", datos.txtScore.text);
		Assert.False(testing.cambiar);
	}
}

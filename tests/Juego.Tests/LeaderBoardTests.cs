/*
 * Plays games up to a given score and drives the leaderboard panels and requests, giving each test
 * that needs one its own in-memory server from Servidor.Crear. IniciarServidor binds port 0 so
 * that the system picks a free port, and then routes HttpClient through that server as a proxy.
 * Dispose stops the server only if one was started.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using Microsoft.AspNetCore.Builder;
using UnityEngine;
using Xunit;

/// <summary>The leaderboard, played on the example's scenes against the server's stand-in, which
/// each test starts on a loopback port of its own and points the game at, as http_proxy would.</summary>
public class LeaderBoardTests : IDisposable {

	WebApplication servidor;

	void IniciarServidor(){
		// Port 0 lets the system choose a free port. servidor.Urls then gives the real address
		// once the server has started.
		servidor=Servidor.Crear(new string[]{"--urls","http://127.0.0.1:0"});
		servidor.StartAsync().Wait();
		// DefaultProxy is process-wide, so the game's WWW requests reach this server whatever host
		// they name, and the server maps them by path.
		HttpClient.DefaultProxy=new WebProxy(servidor.Urls.First());
	}

	public void Dispose(){
		if(servidor!=null) servidor.StopAsync().Wait();
	}

	/// <summary>
	/// Makes puntaje right guesses and then one wrong one, which ends the game with exactly that
	/// score.
	/// </summary>
	static LeaderBoardScript JugarHasta(int puntaje){
		DatosScript datos=JuegoTests.Arrancar();
		for(int i=0;i<puntaje;i++){
			JuegoTests.Adivinar(datos,true);
		}
		JuegoTests.Adivinar(datos,false);
		return Escenas.Buscar<LeaderBoardScript>();
	}

	[Fact]
	public void PanelsOpenAndClose () {
		JuegoTests.Arrancar();
		ManejadorBotonesScript manejador=Escenas.Buscar<ManejadorBotonesScript>();
		string[] paneles={"LeaderBoard","loginLeaderBoard","puntajesLeaderBoard"};
		RectTransform[] objetos={manejador.leaderBoardPanel,manejador.loginLeaderBoard,manejador.puntajesLeaderBoard};
		for(int i=0;i<paneles.Length;i++){
			Escenas.Presionar("Mostrar"+paneles[i]);
			Assert.True(objetos[i].gameObject.activeSelf);
			Escenas.Presionar("Cerrar"+paneles[i]);
			Assert.False(objetos[i].gameObject.activeSelf);
		}
	}

	[Fact]
	public void ScoreAboveTheBestIsSentUnderTheNickElseTheTableOnlyLoads () {
		IniciarServidor();
		LeaderBoardScript leaderBoard=JugarHasta(1);

		// With no nick typed, inserting sends nothing: the loading panel ends closed and the first
		// row stays empty.
		Escenas.Presionar("InsertarLeaderBoard");
		Assert.False(leaderBoard.cargando.gameObject.activeSelf);
		Assert.Equal("", leaderBoard.logins[0].text);

		// With the nick Ana, the score 1 is sent, the reloaded table lists it first, and the nick
		// is saved under User.
		Escenas.Presionar("nick Ana");
		Escenas.Presionar("InsertarLeaderBoard");
		Assert.Equal("Ana", leaderBoard.logins[0].text);
		Assert.Equal("1", leaderBoard.puntajes[0].text);
		Assert.Equal("Ana", PlayerPrefs.GetString("User"));

		// The same score is no longer above the best, so it is not sent again and the second row
		// stays empty.
		Escenas.Presionar("InsertarLeaderBoard");
		Assert.Equal("", leaderBoard.logins[1].text);

		Escenas.Presionar("ReiniciarJuego");
		Assert.Equal("Ana", Escenas.Buscar<LeaderBoardScript>().nickUsuario.text);
	}

	[Fact]
	public void WithNoServerTheLoadingClosesAndTheScoreCanBeSentAgain () {
		// Nothing is expected to listen on loopback port 1, so the send fails.
		HttpClient.DefaultProxy=new WebProxy("http://127.0.0.1:1");
		LeaderBoardScript leaderBoard=JugarHasta(1);
		Escenas.Presionar("nick Ana");

		Escenas.Presionar("InsertarLeaderBoard");
		Assert.False(leaderBoard.cargando.gameObject.activeSelf);

		IniciarServidor();
		// The failed send did not count as the best, so the same score goes out once a server
		// runs, and it then shows as the best after a restart.
		Escenas.Presionar("InsertarLeaderBoard");
		Assert.Equal("Ana", leaderBoard.logins[0].text);
		Escenas.Presionar("ReiniciarJuego");
		Assert.Equal("Best: 1", Escenas.Buscar<DatosScript>().txtScoreBest.text);
	}
}

/*
 * Talks to the leaderboard server with form POSTs sent from WWW coroutines, each carrying the form
 * hash. Results are reported through public flags rather than callbacks. A load fills textoCargado
 * and raises terminoCargarLeaderBoard. A successful insert raises terminoInsertarLeaderBoard,
 * while a failed insert falls back to a load. The caller polls these flags and resets them.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Security.Cryptography;

public class PHPScript : MonoBehaviour {

	public bool terminoCargarLeaderBoard, terminoInsertarLeaderBoard;

	public string textoCargado;

	private string highscore_url="http://leaderboard.example/HL/HigherLowerCargarLeaderBoard.php";
	private string hash = "YOUR_FORM_HASH";

	public void CargarLeaderBoard(){
		StartCoroutine(CargarLeaderBoards());
	}

	IEnumerator CargarLeaderBoards(){

		highscore_url="http://leaderboard.example/HL/HigherLowerCargarLeaderBoard.php";

		WWWForm form = new WWWForm();
		form.AddField ("myform_hash",hash);
		WWW download = new WWW (highscore_url,form);

		yield return download;

		if(!string.IsNullOrEmpty(download.error)){
			print("Error downloading: "+download.error);
			// On error the text is emptied but the flag is still raised, so the caller gets a
			// completion with zero rows.
			textoCargado=string.Empty;
		}
		else {

			textoCargado=download.text;
		}
		terminoCargarLeaderBoard=true;

		download.Dispose();
	}

	public void InsertarLeaderBoard(string nick,int puntaje){
		StartCoroutine(InsertarLeaderBoards(nick,puntaje));
	}

	IEnumerator InsertarLeaderBoards(string nick,int puntaje){

		string pregunta_url="http://leaderboard.example/HL/HigherLowerInsertarLeaderBoard.php";
		WWWForm form = new WWWForm();
		form.AddField("myform_hash",hash);
		form.AddField("nickusuario",nick);
		form.AddField("puntaje",puntaje.ToString());

		WWW download = new WWW (pregunta_url,form);


		yield return download;


		if(!string.IsNullOrEmpty(download.error)){
			print("Error downloading: "+download.error);
			// Reloading after a failed insert still produces a load completion, which lets the
			// panel hide its spinner.
			CargarLeaderBoard();
		}
		else {
			terminoInsertarLeaderBoard=true;
		}
		download.Dispose();
	}


}

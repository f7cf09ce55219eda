/*
 * Drives the leaderboard panel by polling the PHPScript completion flags every frame. It submits
 * the final score when it beats the stored best, then reloads the list. It spreads the downloaded
 * list into the login and score text arrays.
 */
using UnityEngine;
using UnityEngine.UI;

public class LeaderBoardScript : MonoBehaviour {

	string nomUsuario;
	public InputField nickUsuario;
	public Text[] logins;
	public Text[] puntajes;

	public PHPScript php;

	public RectTransform cargando;

	// Use this for initialization
	void Start () {
		nomUsuario=PlayerPrefs.GetString("User");
		nickUsuario.text=nomUsuario;
	}

	void Update(){
		if(php.terminoCargarLeaderBoard){
			DistribuirData(php.textoCargado);
			// Each flag is cleared after it is handled, so each completion is processed once.
			php.terminoCargarLeaderBoard=false;
		}

		if(php.terminoInsertarLeaderBoard){
			// After a successful insert, the submitted score becomes the best, so submitting the
			// same score again only reloads the list.
			VariablesGlobalesScript.variablesGlobales.puntajeMasAlto=VariablesGlobalesScript.variablesGlobales.puntajeFinal;
			CargarLeaderBoard();
			php.terminoInsertarLeaderBoard=false;
		}
	}

	void CargarLeaderBoard(){		
		php.CargarLeaderBoard();
	}

	public void InsertarLeaderBoard(){
		cargando.gameObject.SetActive(true);
		nomUsuario=nickUsuario.text;
		// Submits only with a non-empty nick and a positive final score above the best. Otherwise
		// it just reloads, which still hides the spinner.
		if(nomUsuario!=string.Empty && VariablesGlobalesScript.variablesGlobales.puntajeFinal>0 && 
			VariablesGlobalesScript.variablesGlobales.puntajeFinal>VariablesGlobalesScript.variablesGlobales.puntajeMasAlto){
			PlayerPrefs.SetString("User",nomUsuario);
			php.InsertarLeaderBoard(nomUsuario,VariablesGlobalesScript.variablesGlobales.puntajeFinal);
		}
		else{
			CargarLeaderBoard();
		}
	}

	void DistribuirData(string data){

		// Records are split on Ç and fields on *, and the piece after the last Ç is skipped, so
		// "x*5Çy*3Ç" fills two rows. Empty data after an error fills no rows but still hides the
		// spinner.
		string[] logsPuntajes=data.Split(new string[]{"Ç"},System.StringSplitOptions.None);

		for(int i=0;i<logsPuntajes.Length-1;i++){
			string[] partes=logsPuntajes[i].Split(new string[]{"*"},System.StringSplitOptions.None);

			logins[i].text=partes[0];
			puntajes[i].text=partes[1];
		}

		cargando.gameObject.SetActive(false);
	}
}

// Stand-in for Unity's WWW and WWWForm: a real HTTP POST of the form's fields through HttpClient,
// which follows the machine's proxy setting (http_proxy) or HttpClient.DefaultProxy.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine {

	public class WWWForm {
		internal List<KeyValuePair<string, string>> campos=new List<KeyValuePair<string, string>>();

		public void AddField (string fieldName, string value){
			campos.Add(new KeyValuePair<string, string>(fieldName, value));
		}
	}

	/// <summary>Starts the request at once and does not block the frame; a coroutine that yields it
	/// goes on when it is done.</summary>
	public class WWW : IDisposable {
		Task envio;

		public string text="";
		/// <summary>Empty on success; else what failed.</summary>
		public string error="";

		public WWW (string url, WWWForm form){
			envio=Enviar(url, form);
		}

		public bool isDone { get { return envio.IsCompleted; } }

		async Task Enviar (string url, WWWForm form){
			try {
				using(HttpClient cliente=new HttpClient()){
					HttpResponseMessage respuesta=await cliente.PostAsync(url, new FormUrlEncodedContent(form.campos));
					text=await respuesta.Content.ReadAsStringAsync();
					if(!respuesta.IsSuccessStatusCode) error=(int)respuesta.StatusCode+" "+respuesta.ReasonPhrase;
				}
			} catch(Exception e){
				error=e.Message;
			}
		}

		public void Dispose (){
		}
	}
}

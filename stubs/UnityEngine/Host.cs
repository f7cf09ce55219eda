// Stand-in for the Unity engine's player loop and scene loading. Scenes are code: a host registers
// each scene by name with the code that builds its objects, then runs frames. Each frame: a scene
// asked for by LoadScene replaces every object not kept by DontDestroyOnLoad, then Awake, Start and
// Update run on the behaviours of active objects, then coroutines go on.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

	public static class Host {
		internal class Rutina {
			internal IEnumerator pasos;
			internal float hasta;
			internal WWW www;
		}

		static Dictionary<string, Action> escenas=new Dictionary<string, Action>();
		internal static string escenaPendiente;

		public static void AddScene (string name, Action build){
			escenas[name]=build;
		}

		/// <summary>True while a scene waits to load or any coroutine still runs.</summary>
		public static bool Busy {
			get {
				if(escenaPendiente!=null) return true;
				foreach(MonoBehaviour script in Object.FindObjectsOfType<MonoBehaviour>()){
					if(script.coroutines.Count>0) return true;
				}
				return false;
			}
		}

		public static void Frame (){
			if(escenaPendiente!=null){
				string nombre=escenaPendiente;
				escenaPendiente=null;
				foreach(GameObject objeto in GameObject.all.ToArray()){
					if(!objeto.Raiz().kept) Object.Destroy(objeto);
				}
				escenas[nombre]();
			}
			Time.time+=Time.deltaTime;
			foreach(MonoBehaviour script in Object.FindObjectsOfType<MonoBehaviour>()){
				if(!script.awoken){
					script.awoken=true;
					Llamar(script, "Awake");
				}
			}
			foreach(MonoBehaviour script in Object.FindObjectsOfType<MonoBehaviour>()){
				if(!script.started){
					script.started=true;
					Llamar(script, "Start");
				}
			}
			foreach(MonoBehaviour script in Object.FindObjectsOfType<MonoBehaviour>()){
				if(script.started) Llamar(script, "Update");
			}
			foreach(MonoBehaviour script in Object.FindObjectsOfType<MonoBehaviour>()){
				foreach(Rutina rutina in script.coroutines.ToArray()){
					if(script.destroyed || rutina.hasta>Time.time || (rutina.www!=null && !rutina.www.isDone)) continue;
					Avanzar(script, rutina);
				}
			}
		}

		/// <summary>Destroys every object and forgets PlayerPrefs and Quit, as a new run of the player.</summary>
		public static void Reset (){
			foreach(GameObject objeto in GameObject.all.ToArray()){
				Object.Destroy(objeto);
			}
			escenaPendiente=null;
			PlayerPrefs.DeleteAll();
			Application.quitCalled=false;
		}

		internal static void Avanzar (MonoBehaviour script, Rutina rutina){
			if(!rutina.pasos.MoveNext()){
				script.coroutines.Remove(rutina);
				return;
			}
			rutina.www=rutina.pasos.Current as WWW;
			rutina.hasta=rutina.pasos.Current is WaitForSeconds espera ? Time.time+espera.seconds : 0;
		}

		/// <summary>Awake, Start and Update are found by name, as Unity does; what one throws is
		/// printed and the frame goes on.</summary>
		static void Llamar (MonoBehaviour script, string metodo){
			if(script.destroyed) return;
			MethodInfo info=script.GetType().GetMethod(metodo, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			try {
				if(info!=null) info.Invoke(script, null);
			} catch(TargetInvocationException e){
				Console.WriteLine(e.InnerException);
			}
		}
	}
}

namespace UnityEngine.SceneManagement {

	public static class SceneManager {
		/// <summary>Takes effect at the next frame of the host.</summary>
		public static void LoadScene (string sceneName){
			Host.escenaPendiente=sceneName;
		}
	}
}

// Stand-in for the Unity engine (UnityEngine): a plain replacement of the members that the game's
// scripts call, so that they build and run outside Unity. Host.cs runs the frames.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {

	public class Object {
		/// <summary>
		/// Takes effect at once here, whereas Unity destroys at the end of the frame. Destroying a
		/// GameObject marks the components of it and of every descendant as destroyed, and drops
		/// those objects from the list.
		/// </summary>
		public static void Destroy (Object obj){
			if(obj is Component componente){
				componente.destroyed=true;
				componente.gameObject.components.Remove(componente);
			} else if(obj is GameObject objeto){
				foreach(GameObject hijo in GameObject.all.ToArray()){
					if(hijo.EsHijoDe(objeto)){
						hijo.components.ForEach(c => c.destroyed=true);
						GameObject.all.Remove(hijo);
					}
				}
			}
		}

		public static void DontDestroyOnLoad (Object target){
			GameObject objeto=target as GameObject ?? ((Component)target).gameObject;
			objeto.Raiz().kept=true;
		}

		/// <summary>Every live T on an active object, in the order the objects were made.</summary>
		public static T[] FindObjectsOfType<T> () where T : Component {
			List<T> encontrados=new List<T>();
			foreach(GameObject objeto in GameObject.all){
				if(objeto.activeInHierarchy){
					foreach(Component componente in objeto.components){
						if(componente is T t) encontrados.Add(t);
					}
				}
			}
			return encontrados.ToArray();
		}
	}

	public class GameObject : Object {
		internal static List<GameObject> all=new List<GameObject>();
		internal List<Component> components=new List<Component>();
		internal bool kept;
		bool active=true;

		public string name;
		public Transform transform;

		public GameObject (string name){
			this.name=name;
			// Every object gets a RectTransform here, whereas Unity gives an object made by this
			// constructor a plain Transform.
			transform=AddComponent<RectTransform>();
			all.Add(this);
		}

		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent==null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive (bool value){
			active=value;
		}

		public T AddComponent<T> () where T : Component, new() {
			T componente=new T();
			componente.gameObject=this;
			components.Add(componente);
			return componente;
		}

		public T GetComponent<T> () where T : class {
			foreach(Component componente in components){
				if(componente is T t) return t;
			}
			return null;
		}

		internal GameObject Raiz (){
			return transform.parent==null ? this : transform.parent.gameObject.Raiz();
		}

		internal bool EsHijoDe (GameObject padre){
			return this==padre || (transform.parent!=null && transform.parent.gameObject.EsHijoDe(padre));
		}
	}

	public class Component : Object {
		internal bool destroyed;
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T> () where T : class {
			return gameObject.GetComponent<T>();
		}
	}

	public class Transform : Component {
		public Transform parent;
		public Vector3 localScale=Vector3.one;
	}

	public class RectTransform : Transform {
	}

	public class MonoBehaviour : Component {
		internal bool awoken, started;
		internal List<Host.Rutina> coroutines=new List<Host.Rutina>();

		public void StartCoroutine (IEnumerator routine){
			Host.Rutina rutina=new Host.Rutina { pasos=routine };
			coroutines.Add(rutina);
			Host.Avanzar(this, rutina);
		}

		public static void print (object message){
			Console.WriteLine(message);
		}
	}

	public class Sprite : Object {
		public string name;
	}

	public class Animator : Component {
		Dictionary<string, bool> valores=new Dictionary<string, bool>();

		public void SetBool (string name, bool value){
			valores[name]=value;
		}

		public bool GetBool (string name){
			return valores.TryGetValue(name, out bool valor) && valor;
		}
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z){
			this.x=x; this.y=y; this.z=z;
		}

		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 one { get { return new Vector3(1, 1, 1); } }

		public static Vector3 Lerp (Vector3 a, Vector3 b, float t){
			t=Math.Clamp(t, 0f, 1f);
			return new Vector3(a.x+(b.x-a.x)*t, a.y+(b.y-a.y)*t, a.z+(b.z-a.z)*t);
		}

		public static Vector3 operator * (Vector3 a, float d){
			return new Vector3(a.x*d, a.y*d, a.z*d);
		}
	}

	public static class Time {
		/// <summary>A fixed step: each frame of the host is this much game time.</summary>
		public static float deltaTime=0.02f;
		public static float time;
	}

	public class WaitForSeconds {
		internal float seconds;

		public WaitForSeconds (float seconds){
			this.seconds=seconds;
		}
	}

	public static class Mathf {
		public static float Abs (float f){
			return Math.Abs(f);
		}

		public static int Max (int a, int b){
			return Math.Max(a, b);
		}
	}

	public static class Random {
		static System.Random generador=new System.Random();

		/// <summary>An int from min up to max, max left out.</summary>
		public static int Range (int min, int max){
			return generador.Next(min, max);
		}
	}

	/// <summary>Kept in memory for as long as the program runs.</summary>
	public static class PlayerPrefs {
		static Dictionary<string, string> valores=new Dictionary<string, string>();

		public static string GetString (string key){
			return valores.TryGetValue(key, out string valor) ? valor : "";
		}

		public static void SetString (string key, string value){
			valores[key]=value;
		}

		public static void DeleteAll (){
			valores.Clear();
		}
	}

	public enum SystemLanguage { Catalan, English, Spanish }

	public static class Application {
		/// <summary>Set by Quit, for the host to see.</summary>
		public static bool quitCalled;

		/// <summary>Read from the LANG setting: es is Spanish, ca Catalan, anything else English.</summary>
		public static SystemLanguage systemLanguage {
			get {
				string lang=Environment.GetEnvironmentVariable("LANG") ?? "";
				if(lang.StartsWith("es")) return SystemLanguage.Spanish;
				if(lang.StartsWith("ca")) return SystemLanguage.Catalan;
				return SystemLanguage.English;
			}
		}

		public static void Quit (){
			quitCalled=true;
		}

		/// <summary>
		/// Only prints the address, whereas Unity opens it on the device.
		/// </summary>
		public static void OpenURL (string url){
			Console.WriteLine("OpenURL: "+url);
		}
	}
}

// The game's start, in Unity's place: it loads the scenes, turns each line of input into a press,
// and after each one prints the text that the screen shows.
using System;
using UnityEngine;
using UnityEngine.UI;

public static class Program {

	public static void Main(){
		Escenas.Iniciar();
		Mostrar();
		string linea;
		while(!Application.quitCalled && (linea=Console.ReadLine())!=null){
			Escenas.Presionar(linea);
			Mostrar();
		}
	}

	static void Mostrar(){
		Console.WriteLine("----");
		foreach(Text texto in UnityEngine.Object.FindObjectsOfType<Text>()){
			Console.WriteLine(texto.gameObject.name+": "+texto.text);
		}
	}
}

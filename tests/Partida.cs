using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Plays the start's scenes as the program does, with the game's statics as a new process has them.
static class Partida
{
	public static List<string> Salida = new List<string> ();

	public static void Empezar (string escena = null)
	{
		foreach (var campo in typeof (Vidas).Assembly.GetTypes ().SelectMany (t => t.GetFields (BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)).Where (c => !c.IsLiteral && !c.IsInitOnly))
			campo.SetValue (null, campo.FieldType.IsValueType ? Activator.CreateInstance (campo.FieldType) : null);
		Vidas.vidas = 3;
		Pelota.PorDisparar = true;
		Salida = new List<string> ();
		Motor.Salida = Salida.Add;
		Inicio.Empezar (escena);
	}

	public static void Orden (params string[] ordenes)
	{
		foreach (var orden in ordenes) Inicio.Orden (orden);
	}

	public static T De<T> (string nombre) { return GameObject.Find (nombre).GetComponent<T> (); }
	public static Vector3 Donde (string nombre) { return GameObject.Find (nombre).transform.position; }
	public static string Escena { get { return UnityEngine.SceneManagement.SceneManager.GetActiveScene ().name; } }
	public static bool Dijo (string linea) { return Salida.Contains (linea); }
	// Sends the ball straight up into an object from just below it.
	public static void Golpear (string nombre)
	{
		var pelota = De<Rigidbody> ("Pelota");
		pelota.isKinematic = false;
		pelota.transform.SetParent (null);
		pelota.position = Donde (nombre) - new Vector3 (0, 1.05f, 0);
		pelota.velocity = new Vector3 (0, 16, 0);
		Orden ("esperar 3");
	}

	// Moves the paddle each frame under the named object, desvio to its left, until hecho holds.
	public static void Seguir (string nombre, Func<bool> hecho, float desvio = 0)
	{
		for (int i = 0; i < 500 && !hecho (); i++) {
			var objeto = GameObject.Find (nombre);
			Orden (Hacia (objeto == null ? 0 : objeto.transform.position.x - desvio - Donde ("Barra").x, 0.3f));
		}
		Assert.True (hecho ());
	}

	// Carries the waiting ball to x and launches it with the key.
	public static void Lanzar (float x, string tecla)
	{
		for (float dx; Math.Abs (dx = x - Donde ("Barra").x) > 0.2f; )
			Orden (Hacia (dx, 0.2f));
		Orden ("esperar 1 " + tecla);
	}

	// One frame with the arrow toward dx held, or none held within margen.
	static string Hacia (float dx, float margen)
	{
		return dx > margen ? "esperar 1 RightArrow" : dx < -margen ? "esperar 1 LeftArrow" : "esperar 1";
	}

	public static void SinExcepciones () { Assert.DoesNotContain (Salida, l => l.StartsWith ("excepcion")); }
}

/*
 * Plays a point, bounce or death sound when the ball hits a block, an Estructura or the Suelo;
 * other tags stay silent.
 */
using UnityEngine;
public class SonidosPelota : MonoBehaviour {
	public AudioSource[] audiosources;
	public AudioSource muerte;
	public AudioSource punto;
	public AudioSource rebote;
	void Awake () {
		audiosources = gameObject.GetComponents<AudioSource>();
		// Needs at least three AudioSources on this object, taken in component order.
		muerte = audiosources [0];
		punto = audiosources [1];
		rebote = audiosources [2];
	}
	void OnCollisionEnter(Collision otro){
		if (otro.gameObject.CompareTag ("Bloque") || otro.gameObject.CompareTag("Bloque2golpes")) {
			punto.Play ();
		} else {
			switch (otro.gameObject.tag) {
			case "Estructura":
				SonidoRebote ();
				break;
			case "Suelo":
				SonidoSuelo ();
				break;
			}
		}
	}
	void SonidoRebote(){
		rebote.Play ();
	}
	void SonidoSuelo(){
		muerte.Play ();
	}
}

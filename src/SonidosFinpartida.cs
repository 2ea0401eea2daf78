/*
 * Plays the level-complete or game-over clip once on a single shared AudioSource, replacing
 * whichever clip it last held.
 */
using UnityEngine;
public class SonidosFinpartida : MonoBehaviour {
	public AudioSource audiosource;
	public AudioClip completado;
	public AudioClip perdido;
	public void GameOver(){
		ReproduceSonido (perdido);
	}
	public void NivelCompletado(){
		ReproduceSonido (completado);
	}
	private void ReproduceSonido(AudioClip sonido){
		audiosource.clip = sonido;
		audiosource.loop = false;
		audiosource.Play ();
	}
}

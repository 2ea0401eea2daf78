/*
 * Keeps one live instance that changes its AudioSource pitch. Each CambiarVelocidad multiplies the
 * pitch by 1.5, so two calls from 1 give 2.25, and VolveraVelocidadNormal returns it to 1.
 */
using UnityEngine;
public class VelocidadMusica : MonoBehaviour {
	public static VelocidadMusica instance;
	float pitch;
	public GameObject gestordeljuego;
	AudioSource audiosource;
	void Start () {
		if (instance == null) {
			instance = this;
		} else if ( instance != this) {
			Destroy (gameObject);
			Debug.LogWarning("Velocidad musica instanciado 2 veces");
		}
		audiosource = GetComponent<AudioSource>();
	}
	public void CambiarVelocidad(){
		audiosource.pitch = audiosource.pitch * 1.5f;
	}
	public void VolveraVelocidadNormal(){
		audiosource.pitch = 1f;
	}
	void OnDestroy(){
		if (instance == this) {
			instance = null;
		}
	}
}

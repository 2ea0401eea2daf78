/*
 * Tracks lives in a static counter that survives scene loads and handles losing one. PerderVida
 * either resets the ball and bar for another try or, when no lives remain, ends the game. Ending
 * the game shows textoMuerte, destroys the ball, disables the bar, sets the next scene to Portada,
 * stops enemy fire and turns power-up and block colliders into triggers. Reiniciar restarts the
 * current scene, charging a life and removing the points earned in it.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class Vidas: MonoBehaviour {
	public static int vidas = 3;
	Text textoVidas;
	public GameObject textoMuerte;
	Barra barrascript;
	GameObject pelotaobjeto;
	Pelota pelotascript;
	AudioSource sonidomuerte;
	public Siguientenivel siguientenivel;
	GameObject[] Toretes;
	GameObject[] potenciadores;
	GameObject[] bloques;
	ToreteEnemigo toreteenemigo;
	public SonidosFinpartida sonidosfinpartida;
	void Awake(){
		pelotaobjeto = GameObject.Find("Pelota");
		pelotascript = pelotaobjeto.GetComponent<Pelota>();
		barrascript = GameObject.Find("Barra").GetComponent<Barra>();
		textoVidas = GameObject.Find ("Vidas").GetComponent<Text> ();
	}
	public void Start(){
		textoVidas.text = "Vidas: " + vidas;
		marcadorVidas ();
	}
	public void GanarVida(){
		vidas+=1;
	}
	public void Reiniciar(){
		// Invoke runs on scaled time, so the time scale is restored before the reload is
		// scheduled.
		Time.timeScale = 1f;
		GameObject.Find ("Música").GetComponent<AudioSource> ().Stop ();
		PerderVida ();
		// The subtraction must come before PuntosEstaEscena zeroes the scene share: puntos 150
		// with 40 from this scene becomes 110, then the share goes to 0.
		Puntos.puntos -= Puntos.puntosescenaactual;
		Puntos.Puntosestatico.puntosestatico.ActualizarMarcadorPuntos ();
		Puntos.Puntosestatico.puntosestatico.PuntosEstaEscena (-Puntos.puntosescenaactual);
		Invoke("Reiniciarconretraso", 0.5f);
	}
	void Reiniciarconretraso(){
		SceneManager.LoadScene (SceneManager.GetActiveScene().name);
		Musica.musica.Seleccióndepista ();
		GameObject.Find ("Música").GetComponent<AudioSource> ().Play ();
	}
	public void PerderVida()
	{	
		if (SceneManager.GetActiveScene().name != "Bonus") {
			// This is checked before decrementing: from 3 lives, the first three misses leave 2, 1
			// and 0, and the fourth ends the game.
			if (vidas < 1) {
				textoMuerte.SetActive (true);
				sonidosfinpartida.GameOver ();
				Destroy (pelotaobjeto);
				barrascript.enabled = false;
				Siguientenivel.NombreSiguienteNivel = "Portada";
				siguientenivel.PrepararCarga ();
				Toretes = GameObject.FindGameObjectsWithTag ("Enemigos");
				for (int i = 0; i < Toretes.Length; i++) {
					toreteenemigo = Toretes [i].GetComponent<ToreteEnemigo> ();
					toreteenemigo.CancelInvoke ("DisparoBásico");
					toreteenemigo.CancelInvoke ("DisparoAvanzado");
				}
				potenciadores = GameObject.FindGameObjectsWithTag ("Potenciador");
				for (int i = 0; i < potenciadores.Length; i++) {
					potenciadores [i].GetComponent<Collider> ().isTrigger = true;
				}
				bloques = GameObject.FindGameObjectsWithTag ("Bloque");
				for (int i = 0; i < bloques.Length; i++) {
					bloques [i].GetComponent<Collider> ().isTrigger = true;
					// Blocks become triggers and the cell blocks stop their coroutines so nothing
					// keeps scoring after game over.
					if (bloques [i].GetComponent<Bloquecélula> () != null)
						bloques [i].GetComponent<Bloquecélula> ().StopAllCoroutines ();
				}
			} else {
				vidas -= 1;
				marcadorVidas ();
				Resetear ();
			}
		} else {
			// In the Bonus scene a miss costs no life.
			Resetear ();
		}
	}
	public void Resetear(){
		sonidomuerte = GameObject.Find ("Pelota").GetComponent<AudioSource>();
		sonidomuerte.Play ();
		barrascript.Reset();
		pelotascript.ResetNormal();
		Memoriadepotenciadores.instance.BorrarPotenciadores ();
		Barra.instance.Tamañoaumentado = false;
	}
	public void Muerte(){
		Instantiate (textoMuerte);
	}
	public void marcadorVidas(){
		textoVidas.text = "Vidas: " + vidas;
	}
}

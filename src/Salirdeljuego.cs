using UnityEngine;
using System.Collections;

/// <summary>
/// Pause menu: Escape toggles the pause or quits when salir is set, and S or V answers the exit
/// confirmation.
/// </summary>
public class Salirdeljuego : MonoBehaviour {
	
	public bool salir;
	public GameObject textoSalir;
	public GameObject textoReiniciar;
	bool confirmacionsalida;
	bool confirmacionmenu;

	public GameObject Musik;

	public Light luz;

	void Awake () {
		textoSalir = GameObject.Find("ConfirmaciónSalida");
		textoSalir.SetActive(false);

		textoReiniciar = GameObject.Find("Reiniciar");
		textoReiniciar.SetActive(false);

		luz = GameObject.Find ("Directional Light").GetComponent<Light>();

	}

	void Update (){

		if(Input.GetKeyDown (KeyCode.Escape)){
			if(salir == true) {
				Application.Quit();
			}else{
				Menú();	
			}
		} 
		// S and V are only read while the exit confirmation shows.
		if(confirmacionmenu == true) {
			if(Input.GetKeyDown (KeyCode.S)){
				Salir();
			}else if(Input.GetKeyDown (KeyCode.V)){
				// The menu is open, so Menú resumes the game as Escape does.
				Menú ();
			}
		}
	}

	public void Salir(){
		
		// Set before loading so scripts in the title scene see Portada as the next level.
		Siguientenivel.NombreSiguienteNivel = "Portada";
		
		// Time is restored before the load, since leaving from the pause menu would otherwise keep
		// the title scene frozen at timeScale 0.
		Time.timeScale = 1;
		UnityEngine.SceneManagement.SceneManager.LoadScene (Siguientenivel.NombreSiguienteNivel);

		Pelota.instance.ResetNormal ();
		Memoriadepotenciadores.instance.BorrarPotenciadores ();
	}

	public void Menú (){
		StopAllCoroutines ();
		if(!confirmacionmenu){
			// With timeScale 0 the dimming coroutine still advances, because it yields per frame
			// rather than waiting on scaled time.
			Time.timeScale = 0;
			textoSalir.SetActive(true);
			textoReiniciar.SetActive (true);
			confirmacionmenu = true;
			StartCoroutine ("ApagarLuz");
			Musica.musica.audiosource.Pause ();
		}
		else{
			Time.timeScale = 1;
			textoSalir.SetActive (false);
			textoReiniciar.SetActive(false);
			confirmacionmenu = false;
			StartCoroutine ("EncenderLuz");
			Musica.musica.audiosource.Play ();
		}
	}

	/// <summary>
	/// Runs about 100 frames from intensity 1 down to 0; each fade stops the other before it starts.
	/// </summary>
	IEnumerator ApagarLuz (){
		while (luz.intensity > 0) {
			luz.intensity -= 0.01f; 
			yield return null;
		}
	}

	IEnumerator EncenderLuz (){
		while (luz.intensity < 1) {
			luz.intensity += 0.01f;
			yield return null;
		}
	}
}

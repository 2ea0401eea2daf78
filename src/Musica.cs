using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Single music player kept across scenes, with one track per group of three levels.
/// </summary>
public class Musica : MonoBehaviour {

	public static Musica musica;
	public AudioSource audiosource;

	/// Pistas:
	public AudioClip Portal;
	public AudioClip SnakeWay;
	public AudioClip Cyriak;
	public AudioClip Arcadia;
	public AudioClip DoesntWork;
	public AudioClip ScanLines;

	/// <summary>
	/// Set here but never read inside this class.
	/// </summary>
	public int numerodeescenas = 1000;

	void Start () {
		audiosource = GetComponent<AudioSource>();
			
		// The first instance becomes the shared player and persists; later copies are destroyed
		// unless named Música.
		if(Musica.musica == null ){
			Musica.musica = this;
			NoDestruir ();
		}
		else if(gameObject.name != "Música"){
			Destroy (gameObject);
			Debug.LogWarning ("Musica instanciado por segunda vez");
		}
		// A copy hands the scene's track to the shared player, which keeps playing after the copy
		// is removed.
		Musica.musica.Seleccióndepista();
	}

	public void NoDestruir () { 
		DontDestroyOnLoad (gameObject);
	}

	public void Seleccióndepista () {
		// Only the first level of each group changes the track, so levels 2 and 3 keep Cyriak
		// running without restarting it.
		switch (UnityEngine.SceneManagement.SceneManager.GetActiveScene ().buildIndex) {

		case 1: // Nivel 1
			TocarMusica (Cyriak);
			break;
		case 4: // Nivel 4
			TocarMusica (SnakeWay);
			break;
		case 7: // Nivel 7
			TocarMusica (Arcadia);
			break;
		case 10: // Nivel 10
			TocarMusica (DoesntWork);
			break;
		case 13: // Nivel 13
			TocarMusica (ScanLines);
			break;
		case 0: // Portada
			TocarMusica (Portal);
			break;

		}

	}

	/// <summary>
	/// Seleccióndepista && Seleccióndepistadesdeportada sirven para poder cargar los niveles desde cualquier escena que en origen no me dejaba debido a la instanciación 
	/// de música única en el objeto instanciador (al no poner esta función, la música comenzaba aleatoriamente)
	/// </summary>
	public void Seleccióndepistadesdeportada (string nombrepista){
		switch (nombrepista) {
		case "Cyriak":
			TocarMusica (Cyriak);
			break;
		case "SnakeWay":
			TocarMusica (SnakeWay);
			break;
		case "Arcadia":
			TocarMusica (Arcadia);
			break;
		case "DoesntWork":
			TocarMusica (DoesntWork);
			break;
		case "ScanLines":
			TocarMusica (ScanLines);
			break;
		}
	}

		

	/// <summary>
	/// Play restarts the clip from the beginning even if that clip is already playing.
	/// </summary>
	public void TocarMusica (AudioClip audioclip) {

		audiosource.clip = audioclip;
		audiosource.Play();

	}

	void OnDestroy () {
		// Clearing the reference lets a later instance take over as the shared player.
		if (Musica.musica == this) {
			Musica.musica = null;
		}
	}


}

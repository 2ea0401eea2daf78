using UnityEngine;

/// <summary>
/// Works out the next level's name from the current scene's build index, falling back to the title
/// screen when no such scene exists.
/// </summary>
public class Siguientenivel : MonoBehaviour {

	public static string NombreSiguienteNivel;
	public int numero;
	public float retrasodecarga;
	public static string NivelActual;
	public static int NumeroNivelActual;

	public void Awake () {
		NivelActual = UnityEngine.SceneManagement.SceneManager.GetActiveScene().name;

		if(NivelActual != "Portada") {
			// Build index N is taken to be "Nivel N", so the build order must follow level
			// numbers.
			NumeroNivelActual = UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex;

			numero = NumeroNivelActual;
			numero++;
			NombreSiguienteNivel = "Nivel " + numero;
		}


		// On the title screen NombreSiguienteNivel keeps its previous value before this check
		// runs, or none at all on the first start, which also means Portada.
		if (NombreSiguienteNivel == null || !SceneListCheck.Has (NombreSiguienteNivel)) {
			NombreSiguienteNivel = "Portada";
		} else {
			Musica.musica.Seleccióndepista (); // Cambia la pista cuando cambia de nivel.
		}
		
	}

	public void PrepararCarga() {

		// The load is delayed by retrasodecarga seconds, which is scaled time and so will not fire
		// while paused.
		Invoke ("CargarNivel", retrasodecarga);
	}

	public void CargarNivel() {
		UnityEngine.SceneManagement.SceneManager.LoadScene (NombreSiguienteNivel);
		

		Pelota.PorDisparar = true;
	}

	public bool EsUltimoNivel() {
		return NombreSiguienteNivel == "Portada";
	}
}

/*
 * SceneListCheck turns a scene name into identifier form and checks whether the Scenes enum
 * defines it. Scriptdeboton runs on each level-menu button: it unlocks the buttons up to the
 * highest level reached. Its Cargar handler loads the scene named after the clicked button and,
 * for levels that share a track, chooses the music first.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Linq;
using System;

public static class SceneListCheck {
	public static string GetSafeSceneName(string sceneName) {
		return GetValidVariableName (sceneName);
	}

	public static string GetSafeSceneNameFromPath(string path) {
		return GetValidVariableName (System.IO.Path.GetFileNameWithoutExtension(path));
	}

	/// <summary>
	/// For example, "Nivel 2" has no leading digit, and its space is replaced, giving "Nivel_2".
	/// </summary>
	private static string GetValidVariableName(string variableName) {
		string safeName = variableName;
		// Enums can't start with numbers, prefix an underscore to the number so it's still valid.
		string[] startsWithNumber = new string[10]{"0", "1", "2", "3", "4", "5", "6", "7", "8", "9"};
		if (startsWithNumber.Any(start => variableName.StartsWith(start))) {
			safeName = "_" + variableName;
		}

		// Replace any rogue characters that aren't allowed in C# names with '_'.
		string[] rogueCharacters = new string[] { " ", ",", ".", "?", "\"", ";", ":", "'", "[", "]", "{", "}", "!", "@", "#", "$", "%", "^", "&", "*", "(", ")", "-", "/", "\\" };
		// Aggregate feeds each replacement's result into the next one, so every listed character
		// is replaced.
		safeName = rogueCharacters.Aggregate(safeName, (in_current, in_x) => in_current.Replace(in_x, "_"));

		return safeName;
	}

	private static string AppendNewLine(string line){
		return line + Environment.NewLine;
	}

	/// <summary>
	/// SiguienteNivel uses this to fall back to Portada when no scene exists for the next level
	/// number.
	/// </summary>
	public static bool Has(string sceneName){
		string targetSceneName = SceneListCheck.GetSafeSceneName (sceneName);
		return Enum.IsDefined (typeof(Scenes), targetSceneName);
	}
}

public class Scriptdeboton : MonoBehaviour
{
	public static Scriptdeboton instance = null;
	public Button boton;
	public GameObject VerNivel7;
	public static int NivelGuardado;
	public static bool Interactable7;
	private string ObjetoSeleccionado;


	void Start() 
	{
		instance = this;

		if (gameObject.name !="Ayuda" && gameObject.name != "Portada" && gameObject.name != "Bonus") {
			// Removes every non-digit, so "Nivel 12" gives "12". A button name without digits
			// would leave an empty string, which Int32.Parse rejects.
			string numero_string = System.Text.RegularExpressions.Regex.Replace(gameObject.name, @"\D", string.Empty);
			int numero_int = System.Int32.Parse (numero_string);

			// Only ever raises the saved level, so replaying an earlier level does not lock
			// buttons.
			if (Siguientenivel.NumeroNivelActual > NivelGuardado) {
				NivelGuardado = Siguientenivel.NumeroNivelActual;
			}

			// VerNivel1 is skipped, which leaves its clickable state to IndicadorEstados.
			if (gameObject.name != "VerNivel1" && numero_int <= NivelGuardado) {
				boton = gameObject.GetComponent<Button> ();
				boton.interactable = true;
			}
		}else if (gameObject.name == "Bonus") {
			if (Puntos.huevodepascuaactivo == false) {
				gameObject.SetActive (false);
			}
		}
	}

	public void Cargar()
	{
		// The clicked button's name is both the scene to load and the key for choosing music, so
		// button names must match scene names.
		ObjetoSeleccionado = UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject.name;



		if (ObjetoSeleccionado != "Ayuda" && ObjetoSeleccionado != "Portada") {

			Pelota.PorDisparar = true;

			// Levels 1, 4, 7, 10 and 13 are missing here, because Musica.Seleccióndepista picks
			// their tracks from the build index when the scene starts.
			switch(ObjetoSeleccionado){

			case "Nivel 2":
			case"Nivel 3":
				Musica.musica.Seleccióndepistadesdeportada ("Cyriak");
				break;
			
			case"Nivel 5":
			case"Nivel 6":
				Musica.musica.Seleccióndepistadesdeportada ("SnakeWay");
				break;

			case"Nivel 8":
			case"Nivel 9":
				Musica.musica.Seleccióndepistadesdeportada ("Arcadia");
				break;

			case"Nivel 11":
			case"Nivel 12":
				Musica.musica.Seleccióndepistadesdeportada ("DoesntWork");
				break;

			case"Nivel 14":
			case "Nivel 15":
				Musica.musica.Seleccióndepistadesdeportada ("ScanLines");
				break;
		
			}
		}

		UnityEngine.SceneManagement.SceneManager.LoadScene (ObjetoSeleccionado);

	}

}

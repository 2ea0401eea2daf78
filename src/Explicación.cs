/*
 * Runs the in-game help screen. Awake looks up the help entries and the explanation panel by
 * object name. Start hides each entry whose unlocking level is above the highest saved level in
 * Scriptdeboton.NivelGuardado. Each CambiarATexto handler shows the panel and writes one
 * description into it, and SalirdeExplicación hides it again. A static flag remembers across scene
 * loads that the first-time button was pressed.
 */
using UnityEngine;
using UnityEngine.UI;

public class Explicación : MonoBehaviour {

	/// <summary>
	/// Public, but Awake always overwrites it with the Text found on the object named
	/// TextoExplicacion.
	/// </summary>
	public Text Textoexplicacion;

	/// <summary>
	/// Each field holds a help entry that Start may hide. GameObject.Find only returns active
	/// objects, so every entry must be active in the scene when Awake runs.
	/// </summary>
	private GameObject Láser;
	private GameObject Bloque2golpes;
	private GameObject Bloquesirrompibles;
	private GameObject Bloqueinstanciador; 
	private GameObject Bloqueparar;
	private GameObject Bloquedisparo;
	private GameObject SistemaLáseres;
	private GameObject Bloqueesquivador;
	private GameObject Bloquevelocidad;
	private GameObject Bloquevelocidadpelota;
	private GameObject ToreteBásico;
	private GameObject Bloqueaumentartamañobarra;
	private GameObject Portales;
	private GameObject LáserMortal;

	/// <summary>
	/// The explanation panel. It stays hidden until a CambiarATexto handler runs, and is hidden
	/// again by SalirdeExplicación.
	/// </summary>
	public GameObject BotonExplicacion;
	public GameObject BotonPrimeraVez;
	/// <summary>
	/// Static, so it outlives this component and the scene. Once EntradoPrimeraVez sets it, every
	/// later Awake removes the first-time button as soon as the scene opens.
	/// </summary>
	private static bool Entrado;

	void Awake () {

		Láser = GameObject.Find("Láser");
		Bloque2golpes = GameObject.Find("Bloque2golpes");
		Bloquesirrompibles = GameObject.Find("Bloquesirrompibles");
		Bloqueinstanciador = GameObject.Find("Bloqueinstanciador");
		Bloqueparar = GameObject.Find("Bloqueparar");
		Bloquedisparo = GameObject.Find("Bloquedisparo");
		SistemaLáseres = GameObject.Find("SistemaLáseres");
		Bloqueesquivador = GameObject.Find("Bloqueesquivador");
		Bloquevelocidad = GameObject.Find("Bloquevelocidad");
		Bloquevelocidadpelota = GameObject.Find("Bloquevelocidadpelota");
		ToreteBásico = GameObject.Find("toretebasico");
		Bloqueaumentartamañobarra = GameObject.Find("Bloqueaumentatamañobarra");
		Portales = GameObject.Find("Portales");
		LáserMortal = GameObject.Find("LáserMortal");

		Textoexplicacion = GameObject.Find("TextoExplicacion").GetComponent<Text>();

		BotonExplicacion = GameObject.Find("BotónExplicación");
		// The panel is looked up before it is hidden, because Find cannot see inactive objects.
		BotonExplicacion.SetActive (false);

		BotonPrimeraVez = GameObject.Find ("BotónPrimeraVez");
		// The button is found first so that it can be destroyed when the first-time visit already
		// happened in an earlier load of this scene.
		if (Entrado) {
			Destroy (BotonPrimeraVez);
		}

	}

	void Start () {
		
		// These are independent ifs, not else-ifs, so every threshold above the saved level
		// applies. With NivelGuardado 5, the entries from Bloque2golpes through Bloquedisparo stay
		// visible, and everything from Láser onward is hidden.
		if (Scriptdeboton.NivelGuardado < 2) {
			Bloque2golpes.SetActive (false);
		} if (Scriptdeboton.NivelGuardado < 3) {
			Bloquesirrompibles.SetActive (false);
		} if (Scriptdeboton.NivelGuardado < 4) {
			Bloqueparar.SetActive (false);
		} if (Scriptdeboton.NivelGuardado < 5) { 
			Bloquedisparo.SetActive (false);
		} if (Scriptdeboton.NivelGuardado < 6) {
			Láser.SetActive (false);
		} if (Scriptdeboton.NivelGuardado < 7) {
			SistemaLáseres.SetActive (false);
		} if (Scriptdeboton.NivelGuardado < 8) {
			Bloqueesquivador.SetActive (false);
		} if (Scriptdeboton.NivelGuardado < 9) {
			// Level 9 unlocks two entries together.
			Bloquevelocidad.SetActive (false);
			Bloquevelocidadpelota.SetActive (false);
		} if (Scriptdeboton.NivelGuardado < 10) {
			ToreteBásico.SetActive (false);
		} if (Scriptdeboton.NivelGuardado < 11) {
			// Level 11 also unlocks two entries at once.
			Bloqueinstanciador.SetActive (false);
			Bloqueaumentartamañobarra.SetActive (false);
		} if (Scriptdeboton.NivelGuardado < 12) {
			Portales.SetActive (false);
		} if (Scriptdeboton.NivelGuardado < 15) {
			LáserMortal.SetActive (false);
		}
				
	}

	/// <summary>
	/// Called by the first-time button. It sets the static flag before destroying the button, so
	/// later visits skip the button in Awake.
	/// </summary>
	public void EntradoPrimeraVez(){

		Entrado = true;

		Destroy (BotonPrimeraVez);
	
	}

	/// <summary>
	/// Every text handler follows the same order: show the panel first, then replace its whole
	/// text.
	/// </summary>
	public void CambiarATextoBloqueBásico(){
		
		BotonExplicacion.SetActive (true);

		Textoexplicacion.text = "Bloque básico.\n Golpéalo una vez para destruirlo y ganar 1 punto.";
		
	}

	public void CambiarATextoBloque2Golpes(){

		BotonExplicacion.SetActive (true);

		Textoexplicacion.text = "Bloque resistente. \n Golpéalo dos veces para destruirlo y ganar 2 puntos.";
	
	}

	public void CambiarATextoBloqueIrrompible(){
		
		BotonExplicacion.SetActive (true);

		Textoexplicacion.text = "Bloque irrompible. \n No se puede romper con una pelota normal.";
				
	}

	public void CambiarATextoBloqueParar(){
		
		BotonExplicacion.SetActive (true);

		Textoexplicacion.text = "Bloque parada. \n Golpéalo para destruirlo, ganar 1 punto y generar un potenciador que, si lo recoges, te permitirá retener la pelota cuando entre en contacto con la barra y lanzarla a voluntad.";
				
	}

	public void CambiarATextoBloqueDisparo(){
		
		BotonExplicacion.SetActive (true);

		Textoexplicacion.text = "Bloque disparo. \n Golpéalo para destruirlo, ganar 1 punto y generar un potenciador que, si lo recoges, te permitirá disparar rayos láser pulsando Ctrl o la pantalla.";
		
	}

	public void CambiarATextoLáser(){
		
		BotonExplicacion.SetActive (true);

		Textoexplicacion.text = "Láser.\n Se vuelve rojo y material cuando un objeto sólido lo cruza.";
				
	}

	public void CambiarATextoSistemaLáseres(){
		
		BotonExplicacion.SetActive (true);

		// The default is a single space, which keeps one space between the words around it. From
		// saved level 10 up, where the Torete entry is unlocked, the text becomes "la pelota o un
		// Torete pasa".
		string textotorete = " ";

		if(Scriptdeboton.NivelGuardado > 9) {
			textotorete = " o un Torete ";
		}

		Textoexplicacion.text = "Sistema de láseres. \n El blanco permite el paso de objetos, a diferencia del negro. Cuando la pelota"+textotorete+"pasa por el blanco, los colores se intercambian.";
	
	}

	public void CambiarATextoBloqueEsquivador(){
		
		BotonExplicacion.SetActive (true);

		Textoexplicacion.text = "Bloque esquivador. \n Se aleja de la pelota a una velocidad relacionada positivamente con la distancia. Cuando no está esquivando, vuelve a su punto de origen. No es detectado por los láseres.";
					
	}

	public void CambiarATextoBloqueVelocidad(){
		
		BotonExplicacion.SetActive (true);

		Textoexplicacion.text = "Bloque velocidad. \n Golpéalo para destruirlo, ganar 1 punto y generar un potenciador que, si lo recoges, aumenta un 50% la velocidad de desplazamiento de la barra.";
 			
	}

	public void CambiarATextoBloqueVelocidadPelota(){
		
		BotonExplicacion.SetActive (true);

		Textoexplicacion.text = "Bloque kamikaze. \n Al ser golpeado, se destruye, proporciona 1 punto y aumenta en un 50% la velocidad de la pelota.";
				
	}

	public void CambiarATextoToreteBásico(){
		
		BotonExplicacion.SetActive (true);

		Textoexplicacion.text = "Torete básico. \n Se mueve al azar lanzando una cerveza mortal cada 2 segundos. Golpéalo 1 vez para destruirlo y ganar 3 puntos.";

		// Above saved level 13, this text fully replaces the one set just before. At level 13 the
		// basic description still shows.
		if (Scriptdeboton.NivelGuardado > 13) {
			Textoexplicacion.text = "Torete. \n Dispara cervezas mortales a la barra. El básico se mueve al azar y al ser golpeado es destruido, proporcionando 2 puntos. El avanzado persigue a la barra, esquiva la pelota y pierde la capacidad de volar al ser golpeado, lo que permite que se precipite contra el suelo, otorgando 4 puntos.";
		}
			
	}

	public void CambiarATextoBloqueAumentarTamañoBarra(){
		
		BotonExplicacion.SetActive (true);

		Textoexplicacion.text = "Bloque aumentador. \n Golpéalo para destruirlo, ganar 1 punto y generar un potenciador que, si lo recoges, aumenta un 20% el tamaño de la barra.";
			
	}

	public void CambiarATextoBloqueInstanciador (){
		
		BotonExplicacion.SetActive (true);

		Textoexplicacion.text = "Bloque instanciador.\n Se mueve aleatoriamente por la pantalla creando bloques básicos y bloques rojos que no proporcionan puntos al ser destruidos. Destrúyelo para ganar 3 puntos.";		
	}

	public void CambiarATextoPortales(){
		
		BotonExplicacion.SetActive (true);

		Textoexplicacion.text = "Sistema de portales.\n Cuando un objeto entra por un portal, sale por el otro conservando sus propiedades.";
				
	}

	public void CambiarATextoLáserMortal(){
		
		BotonExplicacion.SetActive (true);

		Textoexplicacion.text = "Láser mortal. \n Tocarlo con la barra hace que pierdas una vida.";
				
	}

	public void CambiarATextoPelota(){
		
		BotonExplicacion.SetActive (true);

		// Pelota and Barra have no entry that Start hides, so these two texts are reachable at any
		// saved level.
		Textoexplicacion.text = "Pelota. \n Rebota por la pantalla colisionando con los bloques y destruyéndolos, proporcionando la victoria al eliminar todos. Evita que caiga al suelo o perderás una vida.";
				
	}

	public void CambiarATextoBarra(){
		
		BotonExplicacion.SetActive (true);

		Textoexplicacion.text = "Barra.\n Manéjala pulsando las flechas de dirección. Elige hacia qué lado disparar pulsando Ctrl/Alt o la mitad correspondiente de la pantalla.";
					
	}

	/// <summary>
	/// Only hides the panel. The text keeps its last value until the next handler overwrites it.
	/// </summary>
	public void SalirdeExplicación (){
		
		BotonExplicacion.SetActive (false);
	
	}

}

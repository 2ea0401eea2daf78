/*
 * Keeps the bar's colour in step with the power-ups the player has collected. Potenciadores sets
 * the static effect flags and paints a solid colour through Cambiarcolor. Every frame, Update
 * checks which flags are on and, when two or three are on, animates the bar's colour through the
 * gradient methods, which share the counter t. Each scene load finds the bar again, saves its
 * starting colour and clears the flags. BorrarPotenciadores restores that saved colour.
 */
using UnityEngine;

public class Memoriadepotenciadores : MonoBehaviour {
	/// <summary>
	/// The first enabled copy claims this slot, and any later copy destroys its own GameObject.
	/// </summary>
	public static Memoriadepotenciadores instance;
	private GameObject NuevaBarra;
	private MeshRenderer RendererBarra;
	private Material nuevoMaterial, colorpredeterminado;
	private Color[] Matrizdecolores;
	private Color color;

	public static bool Gradiente2colores, Gradiente3colores;
	bool change;
	float t;
	/// <summary>
	/// At 0.013 per frame, t takes about 77 frames to go from 0 to past 1.
	/// </summary>
	float incremento = 0.013f;
	int Indice = 1;
	Color primercolor;

	public static bool EfectoDeParada, EfectoDeDisparo, EfectoDeVelocidad;

	void OnEnable (){

		if (instance == null) {
			instance = this;
		} else if (instance != this) {
			Destroy (gameObject);
			Debug.LogWarning ("Memoria de Potenciadores ha sido instanciado por segunda vez");
		}

		UnityEngine.SceneManagement.SceneManager.sceneLoaded += OnLevelFinishedLoading;
	}

	void OnDisable (){
		UnityEngine.SceneManagement.SceneManager.sceneLoaded -= OnLevelFinishedLoading;
	}

	void OnLevelFinishedLoading (UnityEngine.SceneManagement.Scene scene, UnityEngine.SceneManagement.LoadSceneMode mode){

		// Each loaded scene must contain an active object named NuevaBarra, because the next line
		// reads its renderer.
		NuevaBarra = GameObject.Find ("NuevaBarra");

		RendererBarra = NuevaBarra.gameObject.GetComponent<MeshRenderer> ();

		colorpredeterminado = new Material (Shader.Find ("Standard")); 
		// Copies the colour the bar had at load time. Retornoalcolor returns to this copy rather
		// than to the renderer's original material.
		colorpredeterminado.color = RendererBarra.material.color;

		nuevoMaterial = new Material (Shader.Find ("Standard"));

		Matrizdecolores = new Color[3] {Color.yellow, Color.red, Color.magenta};

		// Power-ups do not carry over into the next scene.
		EfectoDeDisparo = false;
		EfectoDeParada = false;
		EfectoDeVelocidad = false;
	}

	void Update (){
		// With one flag or none, no branch runs, so the solid colour from Cambiarcolor remains.
		if (EfectoDeParada && EfectoDeDisparo && EfectoDeVelocidad) {
			Gradiente3colores = true;
			Gradiente2colores = false;
		
			Cambiador3Colores (Matrizdecolores);
		} else if (EfectoDeParada && EfectoDeDisparo) {
			Gradiente2colores = true;
			Cambiador2Colores (Matrizdecolores [0], Matrizdecolores[1]);
		} else if (EfectoDeParada && EfectoDeVelocidad) {
			Gradiente2colores = true;
			Cambiador2Colores (Matrizdecolores [0], Matrizdecolores[2]);
		} else if (EfectoDeDisparo && EfectoDeVelocidad) {
			Gradiente2colores = true;
			Cambiador2Colores (Matrizdecolores [1], Matrizdecolores[2]);
		}
	}

	public void Cambiarcolor (Color color){
		nuevoMaterial.color = color;
		RendererBarra.material = nuevoMaterial;
	}

	public void Retornoalcolor () {
		RendererBarra.material = colorpredeterminado;
	}

	public void BorrarPotenciadores () {

		EfectoDeParada = false;
		EfectoDeDisparo = false;
		EfectoDeVelocidad = false;

		instance.Retornoalcolor ();
		Gradiente2colores = false;
	}

	public void Cambiador2Colores (Color color1, Color color2){
		if (Gradiente2colores == true) {
			// Ping-pongs t between 0 and 1, so the colour swings back and forth between the two
			// colours.
			RendererBarra.material.color = Color.Lerp (color1, color2, t);
			if (change == false) {
				t += incremento;
			} else {
				t -= incremento;
			}
			if (t >= 1) {
				change = true;
			}
			if (t <= 0) {
				change = false;
			}
		}
	}

	public void Cambiador3Colores (Color[] Matriz){
		if (Gradiente3colores == true) {
			// With Indice 1 the colour goes from yellow to red, and with Indice 2 from red to
			// magenta. When Indice is 0, the branch below goes from magenta back to yellow, which
			// closes the loop.
			if (Indice > 0) {
				Color prevColor = Matriz [Indice - 1];
				RendererBarra.material.color = Color.Lerp (prevColor, Matriz [Indice], t);
				t += incremento;
			}

			else {
				Color prevColor = Matriz [2];

				RendererBarra.material.color = Color.Lerp (prevColor, Matriz [Indice], t);
				t += incremento;
			}

			if (t > 1) {
				t = 0;
				if (Indice != 2) {

					Indice++;
				}
				else if (Indice == 2) {
					primercolor = Matriz [2];
					Indice = 0;
				}
			}

		}
	}

	/// <summary>
	/// Called from outside, so that this object survives scene loads and keeps receiving
	/// sceneLoaded events.
	/// </summary>
	public void NoDestruir (){
		DontDestroyOnLoad (gameObject);
	}
}

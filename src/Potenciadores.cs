/*
 * Handles a falling pickup when it lands. It is destroyed on touching Barra or Plane, but only
 * touching Barra applies its effect. The effect is chosen by the clone's name, and it either sets
 * a flag in Memoriadepotenciadores, changes the bar through Barra, or costs a life through Vidas.
 */
using UnityEngine;

public class Potenciadores : MonoBehaviour {

	public static Potenciadores potenciadores;

	public Vidas vidas;

	GameObject pelota;

	public SonidosPelota sonidospelota;
	AudioSource sonidomuerte;

	void OnCollisionEnter (Collision collider){

		if (collider.gameObject.name == "Barra" || collider.gameObject.name =="Plane") {
			
			// Destroy takes effect at the end of the frame, so the switch below still runs.
			Destroy (gameObject);

			if (collider.gameObject.name == "Barra") {
				switch (gameObject.name) {
				// Each flag plus its solid colour feeds the gradient logic in
				// Memoriadepotenciadores.Update once two or more flags are on.
				case "EfectoParar(Clone)": 
					Memoriadepotenciadores.EfectoDeParada = true;
					Memoriadepotenciadores.instance.Cambiarcolor (Color.yellow);
					Barra.instance.SonidoPotenciador ();
					break;
				case "EfectoDisparo(Clone)":
					Memoriadepotenciadores.EfectoDeDisparo = true; 
					Memoriadepotenciadores.instance.Cambiarcolor (Color.red);
					Barra.instance.SonidoPotenciador ();
					break;
				case "EfectoVelocidad(Clone)":

					Memoriadepotenciadores.EfectoDeVelocidad = true;
					Memoriadepotenciadores.instance.Cambiarcolor (Color.magenta);
					Barra.instance.CambiarVelocidad ();
					Barra.instance.SonidoPotenciador ();
					break;
				case "Efectotamaño(Clone)":
					
					// The size power-up sets no flag, so the bar's colour is left unchanged.
					Barra.instance.AumentarTamaño ();
					Barra.instance.SonidoPotenciador ();
					break;
				case "Cerveza(Clone)":
					// Only the beer costs a life, and only when it touches the bar. A beer that
					// lands on Plane simply disappears.
					vidas = GameObject.Find ("Gestor del juego").GetComponent<Vidas> ();
					vidas.PerderVida ();
					break;
				}
			}
		}
	}
}

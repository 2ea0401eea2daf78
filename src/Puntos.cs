/*
 * Keeps the score in static fields that survive scene loads, shows it on a label and detects when
 * a level is finished. Other scripts reach the running instance through
 * Puntosestatico.puntosestatico, which Start sets, and call GanarPuntos. Each award raises both
 * the total and this scene's share and refreshes the label. Once the Bloques container has no
 * children, it stops the ball, turns power-up colliders into triggers, cancels enemy firing and
 * hands over to Textonivelycarga.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class Puntos : MonoBehaviour {
	public static int puntos = 0;
	public static int Maximopuntos;
	public static int puntosescenaactual;
	public Text textoPuntos;
	public GameObject nivelcompletado;
	public static bool huevodepascuaactivo;
	public Pelota pelota;
	public Text textonivel;
	Transform ContenedorBloques;
	public Siguientenivel siguientenivel;
	public SonidosFinpartida sonidosfinpartida;
	GameObject[] Toretes;
	ToreteEnemigo toreteenemigo;
	GameObject[] potenciadores;
	void Start() //Inicializacion del marcador de puntos.
	{
		ContenedorBloques = GameObject.Find("Bloques").GetComponent<Transform>();
		// Only this scene's share is cleared; puntos keeps the total so that Vidas.Reiniciar can
		// subtract this share on a restart.
		puntosescenaactual = 0;
		ActualizarMarcadorPuntos ();
		Puntosestatico.puntosestatico = this;
	}
		
	public static class Puntosestatico{
		public static Puntos puntosestatico;
	}
	public void ActualizarMarcadorPuntos() {
		// The record is raised before display; for example, puntos 120 over a record of 100 sets
		// Maximopuntos to 120.
		if (puntos>Maximopuntos){
			Maximopuntos = puntos;
		}
		if (SceneManager.GetActiveScene().name == "Portada") {
			textoPuntos.text = "Record: " + Maximopuntos;
		} else {
			textoPuntos.text = "Puntos: " + puntos;
		}
	}
	public void PuntosEstaEscena(int puntosestaescena){
		puntosescenaactual+=puntosestaescena;
	}
	public void GanarPuntos(int numeropuntos)
	{
		PuntosEstaEscena (numeropuntos);
		puntos+=numeropuntos;
		ActualizarMarcadorPuntos ();
		if (ContenedorBloques.childCount == 0) {
			pelota.DetenerMovimiento ();
			sonidosfinpartida.NivelCompletado ();
			potenciadores = GameObject.FindGameObjectsWithTag ("Potenciador");
			for (int i = 0; i < potenciadores.Length; i++) {
				potenciadores [i].GetComponent<Collider> ().isTrigger = true;
			}
			Toretes = GameObject.FindGameObjectsWithTag ("Enemigos");
			for (int i = 0; i < Toretes.Length; i++) {
				toreteenemigo = Toretes [i].GetComponent<ToreteEnemigo> ();
				toreteenemigo.CancelInvoke ("DisparoBásico");
				toreteenemigo.CancelInvoke ("DisparoAvanzado");
			}
			if (siguientenivel.EsUltimoNivel()) {
				textonivel.text = "Juego finalizado";
				Textonivelycarga ();
			} else {
				Textonivelycarga ();
			}
		}
	} 
	public void Textonivelycarga(){
		nivelcompletado.SetActive (true);
		if(nivelcompletado.GetComponent<Text>().text == "Juego finalizado"){
			huevodepascuaactivo = true;
		}
		siguientenivel.PrepararCarga();
	}
}

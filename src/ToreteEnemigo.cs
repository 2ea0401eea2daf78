/*
 * Drives an enemy whose behaviour depends on its object name. The toretebasico and
 * toreteintermedio variants drift toward a random point chosen again every 2 seconds and spawn a
 * Cerveza every 2 seconds. The toreteavanzado variant follows the bar's x at a random height,
 * fires only within 2 units in x of the bar, and backs away when the ball closes in. Every variant
 * plays a random phrase every 20 seconds. A hit from the ball or a Bolt clone destroys the basic
 * variant for 3 points; the others drop under gravity and explode on Plane for 4 or 5 points,
 * scored through Puntos.Puntosestatico.
 */
using System.Collections;
using UnityEngine;
public class ToreteEnemigo : MonoBehaviour {
	Rigidbody rbtorete;
	public Transform BocaTorete;
	Vector3 NuevaVelocidad;
	Animator ToreteCaraVomito;
	AudioSource ToreteHabla;
	AudioClip[] FrasesTorete;
	bool movimientoavanzado = true;
	Vector3 PosicionBarra;
	float ToreteYAleatorio;
	float ToreteXAleatorio;
	Vector3 Destino;
	bool retraso = true;
	bool movimientoalejarse;
	GameObject barraobjeto;
	GameObject Pelota;
	public GameObject Cerveza;
	public GameObject explosion;
	void Awake () {
		rbtorete = gameObject.GetComponent<Rigidbody>();
		barraobjeto = GameObject.Find ("NuevaBarra");
		Pelota = GameObject.Find ("Pelota");
		ToreteHabla = gameObject.GetComponent<AudioSource>();
		FrasesTorete = new AudioClip[] {Resources.Load<AudioClip>("SantoDomingo"), Resources.Load<AudioClip>("Así se hacen las cosas"),Resources.Load<AudioClip>("Garito al lado de casa"),Resources.Load<AudioClip>("Tía fuertota"),
			Resources.Load<AudioClip>("Baloncesto"),Resources.Load<AudioClip>("Cortahojas"),};
	}
	void Start () {
		InvokeRepeating ("Toretesueltafrase", 1F, 20F);
		ToreteCaraVomito = GetComponent<Animator>();
		if (gameObject.name == "toretebasico" || gameObject.name == "toreteintermedio") {
			StartCoroutine(MovimientoBásico());
			PosicionBarra = barraobjeto.transform.position;
			MovimientosAleatorios();
			InvokeRepeating("DisparoBásico",1,2);
		}
		else if (gameObject.name == "toreteavanzado") {
			StartCoroutine(MovimientoAvanzado());
			StartCoroutine(ComprobadorDistancia());
			InvokeRepeating ("MovimientoAleatorioY", 1F, 2F);
			InvokeRepeating ("DisparoAvanzado", 1.5F, 0.5F);
		}
	}
	void Toretesueltafrase(){
		// Integer Range excludes the upper bound, giving every index of FrasesTorete.
		int Numerofrase = UnityEngine.Random.Range(0,FrasesTorete.Length);
		AudioClip Frase = FrasesTorete[Numerofrase];
		ToreteHabla.clip = Frase;
		ToreteHabla.Play();
	}
	IEnumerator MovimientoBásico()
	{
		// The first run waits 1 second, clears retraso and starts a fresh copy that takes the loop
		// branch; any later start skips the wait.
		if (retraso) {
			yield return new WaitForSeconds (1f);
			retraso = false;
			StartCoroutine (MovimientoBásico ());
		} else {
			while (true) {
				// The target is rebuilt each frame, so a new random target takes effect at once;
				// speed is 5 units per second.
				Destino = new Vector3 (ToreteXAleatorio, ToreteYAleatorio, rbtorete.position.z);
				transform.position = Vector3.MoveTowards (rbtorete.position, Destino, 5f * Time.deltaTime);
				yield return null;
			}
		}
	}
	void MovimientosAleatorios(){
		InvokeRepeating ("MovimientoAleatorioY", 0F, 2F);
		InvokeRepeating ("MovimientoAleatorioX", 0F, 2F);
	}
	void MovimientoAleatorioY(){
		// Float Range includes both ends; for example, limits 0 and 20 give a height between 5 and
		// 18.
		ToreteYAleatorio = UnityEngine.Random.Range (Barra.Limiteinferior + 5f, Barra.Limitesuperior - 2);
	}
	void MovimientoAleatorioX(){
		ToreteXAleatorio = UnityEngine.Random.Range (Barra.Limiteizquierdo, Barra.Limitederecho);
	}
	IEnumerator MovimientoAvanzado(){
		if (retraso) {
			yield return new WaitForSeconds (1f);
			retraso = false;
			StartCoroutine (MovimientoAvanzado ());
		} else {
			// The loop ends the frame after ComprobadorDistancia or a hit clears
			// movimientoavanzado. PosicionBarra, which DisparoAvanzado reads, is refreshed only
			// inside this loop.
			while (movimientoavanzado) {
				PosicionBarra = barraobjeto.transform.position;
				Destino = new Vector3 (PosicionBarra.x, ToreteYAleatorio, rbtorete.position.z);
				transform.position = Vector3.MoveTowards (rbtorete.position, Destino, 7f * Time.deltaTime);
				yield return null;
			}
		}
	}
	IEnumerator ComprobadorDistancia() {
		while (true) {
			// Two samples taken 0.05 seconds apart show whether the ball is closing in. With
			// tracking on, 2.8 then 2.5 starts Alejarse, and a later 2.5 then 2.6 restores
			// tracking.
			float Distancia1 = Vector3.Distance (gameObject.transform.position, Pelota.transform.position);
			yield return new WaitForSeconds(0.05f);
			float Distancia2 = Vector3.Distance (gameObject.transform.position, Pelota.transform.position);
			// Alejarse starts once; later samples with the ball still closing in leave it running.
			if (Distancia1 > Distancia2 && Distancia1 < 3f && !movimientoalejarse) {
				movimientoavanzado = false;
				movimientoalejarse = true;
				StartCoroutine (Alejarse ());
			} else if(!movimientoavanzado && Distancia1 <= Distancia2){
				movimientoavanzado = true;
				movimientoalejarse = false;
				StartCoroutine (MovimientoAvanzado ());
			}
		}
	}
	IEnumerator Alejarse(){
		while (movimientoalejarse) {
			// A negative step makes MoveTowards move away from the ball, at 20 units per second,
			// until tracking resumes.
			transform.position = Vector3.MoveTowards (gameObject.transform.position, Pelota.transform.position, -20 * Time.deltaTime);
			yield return null;
		}
	}
	void DisparoBásico(){
		BocaTorete = gameObject.GetComponentInChildren<Transform>();
		ToreteCaraVomito.SetTrigger ("ToreteGolpeado");
		Instantiate (Cerveza, BocaTorete.position, Quaternion.identity);
	}
	void DisparoAvanzado(){
		if (Mathf.Abs (BocaTorete.position.x - PosicionBarra.x) < 2f) {
			Instantiate (Cerveza, BocaTorete.position, Quaternion.identity);
			ToreteCaraVomito.SetTrigger ("ToreteGolpeado");
		}
	}
	void OnCollisionEnter(Collision collider){
		switch (gameObject.name) {
		case ("toretebasico"):
			if (collider.gameObject.name == "Pelota" || collider.gameObject.name == "Bolt(Clone)") {
				DestruiryExplotar ();
				Puntos.Puntosestatico.puntosestatico.GanarPuntos (3);
			}
			break;
		case ("toreteintermedio"):
			if (collider.gameObject.name == "Pelota" || collider.gameObject.name == "Bolt(Clone)") {
				// Stopping coroutines halts movement, but InvokeRepeating calls are not
				// coroutines, so firing and phrases continue during the fall.
				StopAllCoroutines ();
				rbtorete.useGravity = true;
			}
			else if(collider.gameObject.name == "Plane"){
				DestruiryExplotar ();
				Puntos.Puntosestatico.puntosestatico.GanarPuntos (4);
			}
			break;
		case ("toreteavanzado"):
			if (collider.gameObject.name == "Pelota" || collider.gameObject.name == "Bolt(Clone)") {
				// Stops the distance check too, so tracking never restarts over the fall.
				StopAllCoroutines ();
				movimientoavanzado = false;
				rbtorete.useGravity = true;
			}
			else if(collider.gameObject.name == "Plane"){
				DestruiryExplotar ();
				Puntos.Puntosestatico.puntosestatico.GanarPuntos (5);
			}
			break;
		}
	}
	void DestruiryExplotar(){
		// Destroy takes effect at the end of the frame, so the position read on the next line is
		// still valid.
		Destroy (gameObject);
		Instantiate (explosion, gameObject.transform.position, Quaternion.identity);
	}
}

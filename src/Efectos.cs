/*
 * Destroyed on touching Barra or Plane; only touching Barra turns on the shared stop effect flag.
 */
using UnityEngine;

public class Efectoaumentatamañobarra : MonoBehaviour {

	void OnCollisionEnter (Collision collider){

		if (collider.gameObject.name == "Barra" || collider.gameObject.name =="Plane") {
			
			Destroy (gameObject);

			if (collider.gameObject.name == "Barra") {
				Memoriadepotenciadores.EfectoDeParada = true;
			}
		}
	}
}

/*
 * Plays the animator trigger ToreteGolpeado whenever this object is hit by an object named Pelota.
 */
using UnityEngine;

public class AnimacionTorete : MonoBehaviour {

	private Animator ToreteCaraVomito;

	void Start () {
	
		ToreteCaraVomito = GetComponent<Animator> ();

	}
		
	void Update () {
	
	}

	void OnCollisionEnter (Collision otro){

		if (otro.gameObject.name == "Pelota") {
			
			ToreteCaraVomito.SetTrigger ("ToreteGolpeado");

		}
	}
}

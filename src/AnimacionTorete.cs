using UnityEngine;

/// <summary>
/// Triggers the hit animation when the ball touches a Torete.
/// </summary>
public class AnimacionTorete : MonoBehaviour {

	private Animator ToreteCaraVomito;

	void Start () {
	
		ToreteCaraVomito = GetComponent<Animator> ();

	}
		
	void Update () {
	
	}

	void OnCollisionEnter (Collision name){

		// Matched by object name, so only an object named exactly Pelota counts.
		if (name.gameObject.name == "Pelota") {
			
			ToreteCaraVomito.SetTrigger ("ToreteGolpeado");

		}
	}
}

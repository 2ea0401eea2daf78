/*
 * Gives the Rigidbody a single starting velocity: bolt clones fly along their forward axis, and
 * other objects fly along their negative up axis.
 */
using UnityEngine;

public class Mover : MonoBehaviour {

	public float speed;
	public Rigidbody rig;

	void Awake () {

		rig = GetComponent<Rigidbody> ();
			
	}

	void Start () {

		if (gameObject.name == "Bolt(Clone)" || gameObject.name == "BoltEnemy(Clone)") {
			rig.velocity = transform.forward * speed;
		} else {
			rig.velocity = -transform.up * speed;
		}
	
	}
}

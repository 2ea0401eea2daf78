/*
 * Gives the object a random spin about z, between -10 and 10 rad/s, once at start.
 */
using UnityEngine;

public class Girar : MonoBehaviour {

    private Rigidbody rig;


	void Start () {

        rig = gameObject.GetComponent<Rigidbody>();
        rig.angularVelocity = new Vector3(0, 0, Random.Range(-10f, 10f));
		
	}


    void Update () {

    }
}

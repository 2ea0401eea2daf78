/*
 * Destroys its object 3 seconds after it starts.
 */
using UnityEngine;

public class Destruirportiempo : MonoBehaviour {

    private float tiempodevida=3;

	void Start () {

        Destroy(gameObject, tiempodevida);
    }
	
}

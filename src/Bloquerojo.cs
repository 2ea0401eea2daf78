/*
 * Fires a BoltEnemy from Resources every 3 seconds from the start, 2 units below the block and
 * parented to it.
 */
using UnityEngine;

public class Bloquerojo : MonoBehaviour {

    void Start () {

        InvokeRepeating("Disparar", 0, 3);
	}

    void Disparar()
    {
        var instancia = Instantiate(Resources.Load("BoltEnemy"), transform.position - new Vector3(0,2,0), Quaternion.Euler(90, 0, 0)) as GameObject;
      
       instancia.transform.parent = gameObject.transform;
    }
}

/*
 * Makes a block flee the object named "Pelota" whenever it is within 8 units and drift back to its
 * starting point otherwise. The check runs ten times a second.
 */
using UnityEngine;
using System.Collections;

public class Bloqueesquivador : MonoBehaviour
{
    private Rigidbody rig;
    private Vector3 NuevaPosicion, PosicionInicial;
    private GameObject Pelota;

    void Awake()
    {
        rig = gameObject.GetComponent<Rigidbody>();
        Pelota = GameObject.Find("Pelota");
        PosicionInicial = gameObject.transform.position;
        StartCoroutine(ComprobaciónDistancia());
    }

    IEnumerator ComprobaciónDistancia()
    {
        while (true) {
            if (Vector3.Distance(gameObject.transform.position, Pelota.transform.position) <= 8)
            {
                // The velocity is the ball-to-block offset in x and y, so a nearer ball gives a
                // slower escape: 4 units away means 4 units per second.
                rig.velocity = new Vector3(gameObject.transform.position.x - Pelota.transform.position.x, gameObject.transform.position.y - Pelota.transform.position.y, 0);
            }
            else {
                rig.velocity = new Vector3(0, 0, 0);
                // This runs once per 0.1 s check, so each step covers only one frame's distance,
                // 10 × Time.deltaTime.
                transform.position = Vector3.MoveTowards(transform.position, PosicionInicial, 10 * Time.deltaTime);
            }
            yield return new WaitForSeconds(0.1f);
        }
    }


}

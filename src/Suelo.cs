/*
 * Makes the floor cost a life when the ball hits it while it is named Plane. A block can also turn
 * it into an unbreakable brick floor for 5 seconds. SueloCambia renames it, retags it and swaps in
 * the brick material. SueloRetorna restores the name, tag and a copy of the original material made
 * in Start.
 */
using UnityEngine;

public class Suelo : MonoBehaviour {

    public static Suelo suelo;
    public Material ladrillos;
    private Material agua;
    public Vidas vidas;

    void Start () {

        if (suelo == null)
        {
            suelo = this;
        }
        else if (suelo != this)
        {
            Destroy(gameObject);
            Debug.LogWarning("Suelo instanciado por segunda vez");
        }
        // The material is copied so the water look survives the swap to bricks.
        agua = new Material(gameObject.GetComponent<MeshRenderer>().material);
    }

    void OnCollisionEnter(Collision collider)
    {
        // Checking the name means a ball hitting the brick floor costs no life.
        if (collider.gameObject.name == "Pelota" && gameObject.name == "Plane")
        {
            vidas.PerderVida();

        }
    }

    public void SueloCambia ()
    {
        name="SueloIrrompible";
        tag = "Estructura";
        GetComponent<MeshRenderer>().material =ladrillos;
        // Calling again before the return schedules a second SueloRetorna, and the first still
        // fires 5 s after the first call.
        Invoke("SueloRetorna", 5f);
    }

    public void SueloRetorna ()

    {
        name="Plane";
        tag = "Suelo";
        GetComponent<MeshRenderer>().material = agua;
    }

    private void OnDestroy()
    {
        if (suelo == this)
        {
            suelo = null;
        }
    }

}

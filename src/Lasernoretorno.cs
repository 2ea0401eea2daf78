/*
 * Turns a laser red when the ball or a named enemy enters its trigger, and makes its collider
 * solid once the ball leaves. The ball therefore passes through once and then bounces off.
 */
using UnityEngine;

public class Lasernoretorno : MonoBehaviour {
    Color rojo;
    private MeshRenderer colorlaser;
    private Material NuevoMaterial;

    void Start()
    {
        rojo = Color.red;
        colorlaser = gameObject.GetComponent<MeshRenderer>();
        // The red material is built once and reused by every colour swap.
        NuevoMaterial = new Material (Shader.Find("Standard"));
        NuevoMaterial.color =rojo;
    }

    void OnTriggerEnter(Collider pelota)
    {
        if (pelota.gameObject.name == "Pelota")
        {
            CambiarColorLaser();

        }

        else if (pelota.gameObject.name == "toretebasico"|| pelota.gameObject.name == "toreteavanzado" || pelota.gameObject.name == "Bloqueinstanciador")
        {
            CambiarColorLaser();
        }
    }

    void OnTriggerExit(Collider pelota)
    {
        if (pelota.gameObject.name == "Pelota")
            VolverSólido();
    }

    void CambiarColorLaser ()
    {
        colorlaser.material = NuevoMaterial;
        
    }

    void VolverSólido ()
    {
        GetComponent<Collider>().isTrigger = false;

    }
}

/*
 * Runs the same colour-and-name swap as the unsuffixed laser pair, but for a second pair named
 * LáserBlancoB and LáserNegroB, and only the ball triggers it. Each laser paints only its own
 * renderer, takes its partner's name, and after 0.1 s finds both names again and makes the new
 * white one a trigger.
 */
using UnityEngine;

public class SistemaLáseresB : MonoBehaviour {
    Color blanco;
    Color negro;

    public MeshRenderer ColorLáser;
    public GameObject LáserNegroB;
    public GameObject LáserBlancoB;
    Material NuevoMaterial;
    private GameObject Láser;

    void Start()
    {
        LáserNegroB = GameObject.Find("LáserNegroB");
        LáserBlancoB = GameObject.Find("LáserBlancoB");
        NuevoMaterial = new Material(Shader.Find("Standard"));

        // The suffixed names keep this pair's name lookups separate from the first pair's.
        if (gameObject.name == "LáserBlancoB")
        {
            ColorLáser = LáserBlancoB.GetComponent<MeshRenderer>();
        }
        else
        {
            ColorLáser = LáserNegroB.GetComponent<MeshRenderer>();
            GetComponent<Collider>().isTrigger = false;
        }

    }

    void OnTriggerEnter(Collider pelota)
    {

            if (pelota.gameObject.name == "Pelota")
        {

            // Both lasers act on themselves through their own components, so each swaps only its
            // own colour and name.
            LáserBlancoB.GetComponent<SistemaLáseresB>().Invoke("CambiarColorLaserANegroB", 0);
            LáserNegroB.GetComponent<SistemaLáseresB>().Invoke("CambiarColorLaserABlancoB", 0);

        }

    }

    void OnTriggerExit(Collider pelota)
    {
        if (pelota.gameObject.name == "Pelota")
            LáserNegroB.GetComponent<Collider>().isTrigger = false;
    }

    public void CambiarColorLaserANegroB()
    {
        NuevoMaterial.color = Color.black;
        ColorLáser.material = NuevoMaterial;
        LáserBlancoB.name = "LáserNegroB";
        // Waiting lets the partner's rename land before this object searches by name.
        Invoke("CambiarDenominaciones", 0.1f);

    }

    public void CambiarColorLaserABlancoB()
    {
        NuevoMaterial.color = Color.white;
        ColorLáser.material = NuevoMaterial;
        LáserNegroB.name = "LáserBlancoB";
        Invoke("CambiarDenominaciones", 0.1f);

    }

    void CambiarDenominaciones()
    {
        LáserNegroB = GameObject.Find("LáserNegroB");
        LáserBlancoB = GameObject.Find("LáserBlancoB");
        // After the swap, the laser now named LáserBlancoB becomes passable, and exit makes the
        // other one solid.
        LáserBlancoB.GetComponent<Collider>().isTrigger = true;
    }

}

/*
 * Runs a pair of lasers: LáserBlanco is passable and LáserNegro is solid. They swap roles when the
 * ball or an enemy enters the passable one. On entry, each laser recolours its own renderer and
 * takes its partner's name. About 0.1 s later, each looks both names up again and makes the new
 * white one a trigger. On exit, the object in the LáserNegro field is made solid.
 */
using UnityEngine;

public class SistemaLáseres : MonoBehaviour {
    Color blanco;
    Color negro;

    public MeshRenderer ColorLáser;
    public GameObject LáserNegro;
    public GameObject LáserBlanco;
    Material NuevoMaterial;
    private GameObject Láser;

    void Start()
    {
        LáserNegro = GameObject.Find("LáserNegro");
        LáserBlanco = GameObject.Find("LáserBlanco");
        NuevoMaterial = new Material(Shader.Find("Standard"));

        // ColorLáser is fixed here to this object's own renderer, so later recolours always paint
        // this laser whatever its current name.
        if (gameObject.name == "LáserBlanco")
        {
            ColorLáser = LáserBlanco.GetComponent<MeshRenderer>();
        }
        else
        {
            ColorLáser = LáserNegro.GetComponent<MeshRenderer>();
            GetComponent<Collider>().isTrigger = false;
        }

    }

    void OnTriggerEnter(Collider pelota)
    {

            // Enemies are matched by the Enemigos tag, while the ball is matched by name.
            if (pelota.gameObject.name == "Pelota" || pelota.gameObject.tag=="Enemigos")
        {

            // The call goes to each partner's component rather than this one, so both lasers
            // change their own colour and name.
            LáserBlanco.GetComponent<SistemaLáseres>().Invoke("CambiarColorLaserANegro", 0);
            LáserNegro.GetComponent<SistemaLáseres>().Invoke("CambiarColorLaserABlanco", 0);

        }

    }

    void OnTriggerExit(Collider pelota)
    {
        if (pelota.gameObject.name == "Pelota" || pelota.gameObject.tag == "Enemigos")
            LáserNegro.GetComponent<Collider>().isTrigger = false;    
   }

    public void CambiarColorLaserANegro()
    {
        NuevoMaterial.color = Color.black;
        ColorLáser.material = NuevoMaterial;
        LáserBlanco.name = "LáserNegro";
        // The 0.1 s delay lets both renames finish before either object searches by name again.
        Invoke("CambiarDenominaciones", 0.1f);
      
    }

    public void CambiarColorLaserABlanco()
    {
        NuevoMaterial.color = Color.white;
        ColorLáser.material = NuevoMaterial;
        LáserNegro.name = "LáserBlanco";
        Invoke("CambiarDenominaciones", 0.1f);
        
    }

    void CambiarDenominaciones ()
    {
        LáserNegro = GameObject.Find("LáserNegro");
        LáserBlanco = GameObject.Find("LáserBlanco");
        // After the swap, the laser now named white becomes passable.
        LáserBlanco.GetComponent<Collider>().isTrigger = true;
    }
}

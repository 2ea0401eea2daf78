/*
 * Takes a life through the game manager's Vidas whenever the object named Barra collides with it.
 */
using UnityEngine;

public class LáserMortal : MonoBehaviour {


    private Vidas scriptvidas;
    private AudioSource sonidomuerte;

  void Awake()
    {
        scriptvidas = GameObject.Find("Gestor del juego").GetComponent<Vidas>();
    }


  void  OnCollisionEnter(Collision barra)
    {
        if (barra.gameObject.name == "Barra")
            scriptvidas.PerderVida();

    }
}

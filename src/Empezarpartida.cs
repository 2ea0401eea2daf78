/*
 * Runs the start screen. Start hides the button group and picks a music track. Any click or screen
 * press resets the score to 0 and lives to 3, shows the buttons, and hides the intro text and
 * decoration.
 */
using UnityEngine;
using UnityEngine.UI;

public class Empezarpartida : MonoBehaviour {

    public ElementoInteractivo pantalla;
    public GameObject Textobloques;
    public GameObject TodosLosBotones;
    public GameObject decoración;
    GameObject Botones;

    void Start () {

        decoración = GameObject.Find("Decoración");
        Botones = GameObject.Find("Todoslosbotones");
        Botones.SetActive(false);
        Musica.musica.Seleccióndepista();		
	}
   
    void Update () {
        if (Input.GetButtonDown("Fire1")||pantalla.pulsado == true)
        {
            Puntos.puntos = 0;
            Vidas.vidas = 3;
            Botones.SetActive(true);
            Textobloques.SetActive(false);
            decoración.SetActive(false);
            TodosLosBotones.SetActive(true);
        }
	}
}

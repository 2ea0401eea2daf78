/*
 * Drives a wandering block spawner using three coroutines. One picks a random target inside the
 * playfield every 3 seconds, another moves toward it, and a third fades the spawner's own colour
 * toward the next block's colour. Every tiemporecarga seconds it spawns that block under the
 * Bloques container, resets the fade, and rolls which block comes next. In the Ayuda scene it only
 * resets and rolls.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Bloqueinstanciador : MonoBehaviour {

    private Vector3 Ruta;
    private float Suelo;
    private float Tejado;
    private Transform bloques;
    public MeshRenderer rendererbloque;
    public Color[] instanciadornormal;
    private float valorcambiocolor;
    private float t;
    public Color [] coloresbloques;
    public GameObject Bloquerojo;
    private Color colorbloquerojo;
    public GameObject Bloque;
    public Color colorbloque;
    public GameObject Bloqueainstanciar;
    private float tiemporecarga = 3;
    /// <summary>
    /// Red is chosen when Random.Range(0, 5) returns 0, which is one roll in five.
    /// </summary>
    private int inversadeprobabilidadesrojo = 5;




    void Awake()
    {
        bloques = GameObject.Find("Bloques").GetComponent<Transform>();

        Bloque = Resources.Load("Bloque") as GameObject;
        colorbloque = Bloque.GetComponent<MeshRenderer>().sharedMaterial.color;

        Bloquerojo = Resources.Load("Bloquerojo") as GameObject;
        Bloqueainstanciar = Bloque;
        // This renames the loaded prefab itself, so spawned normal blocks are named
        // Bloqueinstanciado(Clone), which Bloques gives no point for.
        Bloqueainstanciar.name = "Bloqueinstanciado";
        colorbloquerojo = Bloquerojo.GetComponent<MeshRenderer>().sharedMaterial.color;

        coloresbloques = new Color[] { colorbloque, colorbloquerojo };

        Suelo = Barra.Limiteinferior;
        Tejado = Barra.Limitesuperior;

        rendererbloque = gameObject.GetComponent<MeshRenderer>();

        // Index 0 is the spawner's starting colour and index 1 the target colour, which
        // ElegirColor swaps.
        instanciadornormal = new Color[] { rendererbloque.material.color, colorbloque };
    }
   
    void Start () {

        StartCoroutine("ElegirRuta");
        StartCoroutine("Mover");

        if (SceneManager.GetActiveScene().name != "Ayuda")
            InvokeRepeating("InstanciarBloquesHijos", 0, tiemporecarga);
        else
            InvokeRepeating("Reiniciarsininstanciar",0,tiemporecarga);

        StartCoroutine("CambiarColor");

    }

    void ElegirColor()
    {
        float eleccioncolorrojo = Random.Range(0, inversadeprobabilidadesrojo);

       if (eleccioncolorrojo == 0)
        {
            instanciadornormal[1] = coloresbloques[1];
            Bloqueainstanciar = Bloquerojo;
        }
        else
        {
            instanciadornormal[1] = coloresbloques[0];
            Bloqueainstanciar = Bloque;
        }
    }

    IEnumerator CambiarColor()
    {
        while (true)
        {
            rendererbloque.material.color = Color.Lerp(instanciadornormal[0], instanciadornormal[1], t);
            // Each frame adds (5 / 3) × 0.0035 ≈ 0.00583, so t reaches 1 after about 172 frames,
            // near 2.9 s at 60 fps. Lerp clamps t values above 1.
            t = t + (5 / tiemporecarga) * 0.0035f;
            yield return null;
        }
    }

    IEnumerator ElegirRuta()
    {
        while (true)
        {
            // Targets stay 2 units inside each column, and between 5 above the floor and 2 below
            // the roof.
            Ruta = new Vector3(Random.Range(Barra.Limiteizquierdo + 2, Barra.Limitederecho - 2), Random.Range(Suelo + 5, Tejado-2), 0);
            yield return new WaitForSeconds(3);
        }
    }


    IEnumerator Mover()
    {
        while (true)
        {
            // The spawner moves at 5 units per second. MoveTowards stops exactly on Ruta without
            // overshooting.
            transform.position = Vector3.MoveTowards(transform.position, Ruta, 5 *Time.deltaTime);
            yield return null;
        }
    }


    void InstanciarBloquesHijos()
    {

        var instancia = Instantiate(Bloqueainstanciar, transform.position, Quaternion.identity);
        instancia.transform.parent = bloques;

        // The colour resets before the next block is rolled, so the fade restarts toward the new
        // target.
        rendererbloque.material.color = instanciadornormal[0];
        t = 0f;
        ElegirColor();
    }

    void Reiniciarsininstanciar()
    {
        rendererbloque.material.color = instanciadornormal[0];
        t = 0f;
        ElegirColor();
    }
}

/*
 * Moves a block toward random points inside the limits read from Barra, grows it along one
 * randomly chosen axis and, once it is fully grown, replaces it with two copies placed on either
 * side along that axis. Awake gathers the shared references and gives each block its own green
 * material. Start then launches the wandering, moving and growth coroutines and a child count
 * every two seconds, but only for objects named as the base prefab or its clone. The growth step
 * is kept in a static field shared by all blocks, so blocks grow more slowly as the "Bloques"
 * parent gains children. Touching an object named "Barra" costs a life through Vidas.
 */
using UnityEngine;
using System.Collections;
using ProBuilder2.Common;
using System.Collections.Generic;

public class Bloquecélula : MonoBehaviour {

    private Vector3 Ruta;
    private float Suelo, Tejado;
    private Transform bloques;
    public bool Crecimientohorizontal;
    private Vector3 NuevaPosición;
    private float velocidadcrecimiento = 0.01f;
    public MeshRenderer rendererbloque;
    public Material nuevoMaterial;
    public Color[] verderojo;
    public Color[] instanciadornormal;
    private float t = 0f;
    private static float velocidaddecrecimientoajustada;
    public int numerohijos;

    void Awake()
    {
        // Spawned blocks are parented under this object, and its child count sets the growth rate.
        bloques = GameObject.Find("Bloques").GetComponent<Transform>();
        this.Suelo = Barra.Limiteinferior;
        Tejado = Barra.Limitesuperior;
        rendererbloque = gameObject.GetComponent<MeshRenderer>();
        verderojo = new Color[] { Color.green, Color.red };
       
        {
            // A new Material per block lets each one fade its own colour without changing other
            // blocks that use the prefab's material.
            nuevoMaterial = new Material(Shader.Find("Standard"));
            nuevoMaterial.color = verderojo[0];
            rendererbloque.material = nuevoMaterial;
        }
    }

    void Start()
    {
        // Only objects with exactly these names wander, grow and split.
        if (gameObject.name == "Bloquecélula" || gameObject.name == "Bloquecélula(Clone)")
        {
            StartCoroutine("ElegirRuta");
            StartCoroutine("Mover");
            InvokeRepeating("ContarHijos", 0f, 2f);
            // Random.Range with ints excludes the maximum, so the result is 0 or 1. NuevaPosición
            // is also the offset used later to place the two children.
            switch (UnityEngine.Random.Range(0, 2))
            {
                case 0:
                    NuevaPosición = new Vector3(1, 0, 0);
                    Crecimientohorizontal = true;
                    break;
                case 1:
                    NuevaPosición = new Vector3(0, 1, 0);
                    Crecimientohorizontal = false;
                    break;
            }
            StartCoroutine(Crecimiento());
        }
    }

    void ContarHijos() {
        numerohijos = bloques.childCount;
        // With 10 children the step is 0.01 / (10 × 0.7) ≈ 0.00143 per frame. The field is static,
        // so whichever block counts last sets it for every block.
        velocidaddecrecimientoajustada = velocidadcrecimiento / (numerohijos * 0.7f);
    }

    IEnumerator CambiarColor() {
        while (true)
        {
            rendererbloque.material.color = Color.Lerp(instanciadornormal[0], instanciadornormal[1], t);
            t += 0.004f;
            yield return null;
        }
    }

    IEnumerator ElegirRuta()
    {
        while (true) {
            // A new target is chosen every 3 seconds. It stays 2 units inside the left and right
            // limits, and y runs from 5 above the floor to 2 below the ceiling.
            Ruta = new Vector3(Random.Range(Barra.Limiteizquierdo + 2, Barra.Limitederecho - 2), Random.Range(Suelo + 5, Tejado - 2), 0);
            yield return new WaitForSeconds(3f);
        }
    }

    IEnumerator Mover()
    {
        while (true) {
            // MoveTowards at 5 × deltaTime gives 5 units per second whatever the frame rate.
            transform.position = Vector3.MoveTowards(transform.position, Ruta, 5 * Time.deltaTime);
            yield return null;
        }
    }

    IEnumerator Crecimiento() {
        while (true)
        {
            if (Crecimientohorizontal==false)
            {
                // Vertical blocks grow to a y scale of 2, horizontal ones to an x scale of 4. The
                // step is added once per frame and is not scaled by deltaTime. With t rising 0.005
                // per frame, the colour goes from green to red over 200 frames.
                if (transform.localScale.y < 2)
                {
                    transform.localScale += new Vector3(0, velocidaddecrecimientoajustada, 0);
                    rendererbloque.material.color = Color.Lerp(verderojo[0], verderojo[1], t);
                    t += 0.005f;
                }
                else if (transform.localScale.y >= 2f)
                {
                    InstanciarBloquesHijos();
                }
            }
            else if (Crecimientohorizontal) {
                if (transform.localScale.x < 4f)
                {
                    transform.localScale += new Vector3(velocidaddecrecimientoajustada, 0, 0);
                    rendererbloque.material.color = Color.Lerp(verderojo[0], verderojo[1], t);
                    t += 0.005f;
                }
                else if (transform.localScale.x >= 4f)
                {
                    InstanciarBloquesHijos();
                }
            }
            yield return null;
        }
    }

    void InstanciarBloquesHijos() {
        if (gameObject.name == "Bloquecélula" || gameObject.name == "Bloquecélula(Clone)")
        {
            
                // The children spawn one unit either side along the growth axis. Unity names them
                // "Bloquecélula(Clone)", so they pass the name check in Start and choose their own
                // axis.
                GameObject Bloquecélulanuevo1 = Instantiate(Resources.Load("Bloquecélula"), transform.position + NuevaPosición, Quaternion.identity) as GameObject;
                GameObject Bloquecélulanuevo2 = Instantiate(Resources.Load("Bloquecélula"), transform.position - NuevaPosición, Quaternion.identity) as GameObject;
                Bloquecélulanuevo1.transform.parent = bloques;
                Bloquecélulanuevo2.transform.parent = bloques;
                // Destroy takes effect at the end of the frame, and the coroutines stop with the
                // object.
                Destroy(gameObject);
        }
    }

    void OnCollisionEnter(Collision collider) {
        if (collider.gameObject.name=="Barra")
        {
            GameObject.Find("Gestor del juego").GetComponent<Vidas>().PerderVida();
        }
    }
}

/*
 * Moves the paddle sideways from the on-screen buttons or the horizontal axis, clamped between the
 * side columns. While the shooting power-up flag is set, it also fires bolts with a fixed
 * cooldown. Awake records the start position, scale and speed so Reset can restore them, and
 * publishes the playfield limits as static fields that Bloqueinstanciador copies. Power-up sounds
 * and shot sounds play on separate audio sources, so a shot does not cut off the power-up sound.
 * Start keeps a single static instance and destroys later copies.
 */
using UnityEngine;

public class Barra : MonoBehaviour {

    public Pelota pelota;
    public float velocidad= 0.4f;
    public Transform trigger;
    public GameObject Bolt;
    /// <summary>
    /// These are filled from scene object positions in Awake. They are static so other scripts can
    /// read them without a reference, and every Barra that wakes overwrites them.
    /// </summary>
    public static float Limitederecho;
    public static float Limiteizquierdo;
    public static float Limitesuperior;
    public static float Limiteinferior;
    private Vector3 PosicionInicial;
    private Vector3 TamañoInicial;
    private float VelocidadInicial;
    public float Limitesnivel;
    public ElementoInteractivo botonizquierda;
    public ElementoInteractivo botonderecha;
    private ElementoInteractivo pantallaizquierda;
    private ElementoInteractivo pantalladerecha;
    /// <summary>
    /// Seconds between shots. Update sets tiempohastasiguientedisparo to Time.time plus this value,
    /// so at most four bolts go out per second.
    /// </summary>
    private float tiemporecarga= 0.25f;
    public bool Velocidadcambiada;
    public bool Tamañoaumentado;
    public float tiempohastasiguientedisparo;
    public AudioSource audiosource;
    public AudioClip potenciador;
    public AudioSource audiosource2;
    public AudioClip sonidodisparo;

    public static Barra instance;

   
    void Awake() {

        // The screen halves are found by object name, and a scene without them fails here.
        pantallaizquierda = GameObject.Find("ImageIzquierda").GetComponent<ElementoInteractivo>();
        pantalladerecha = GameObject.Find("ImageDerecha").GetComponent<ElementoInteractivo>();
        PosicionInicial = transform.position;
        TamañoInicial = transform.localScale;
        VelocidadInicial = velocidad;
        Limitederecho= GameObject.Find("Columna derecha").GetComponent<Transform>().position.x;
        Limiteizquierdo = GameObject.Find("Columna izquierda").GetComponent<Transform>().position.x;
        Limitesuperior = GameObject.Find("Tejado").GetComponent<Transform>().position.y;
        Limiteinferior = GameObject.Find("Plane").GetComponent<Transform>().position.y;
    }

    private void Start()
    {

        // The first Barra to start becomes the instance. Any later one destroys its own object.
        if (instance == null)
        {
            instance = this;
        }
        else if (instance != this)
        {
            Destroy(gameObject);
            Debug.LogWarning("Instancia de objeto barra duplicada");
        }
    }


    /// <summary>
    /// Restoring the scale saved in Awake also undoes any widening from AumentarTamaño.
    /// </summary>
    public void Reset()
    {
        transform.position = PosicionInicial;
        transform.localScale = TamañoInicial;
        // Undoes the boost only when it was applied, so velocidad goes back to its base value
        // however many times it was multiplied.
        if(Velocidadcambiada)
        velocidad = VelocidadInicial;
        Velocidadcambiada = false;
    }

    public void CambiarVelocidad()
    {
        Velocidadcambiada = true;
        // Every call multiplies again, so two calls give 2.25x until Reset.
        velocidad = velocidad * 1.5f;
    }

    public void AumentarTamaño()
    {
        Tamañoaumentado = true;
        // Only x grows, and the growth compounds: two calls give 1.2 × 1.2 = 1.44 times the width
        // until Reset.
        transform.localScale = new Vector3 (transform.localScale.x * 1.2f, transform.localScale.y, transform.localScale.z);
    }

    public void SonidoPotenciador()
    {
        ReproduceSonidoPotenciador(potenciador);
    }

    /// <summary>
    /// Looping is turned off each time, because the clip is swapped onto a shared source before
    /// playing.
    /// </summary>
    void ReproduceSonidoPotenciador(AudioClip sonido)
    {
        audiosource.clip = sonido;
        audiosource.loop = false;
        audiosource.Play();
    }

    public void SonidoDisparo()
    {
        ReproduceSonidoDisparo(sonidodisparo);
    }

    /// <summary>
    /// This uses the second source, so shot sounds and power-up sounds can overlap.
    /// </summary>
    void ReproduceSonidoDisparo(AudioClip sonido)
    {
        audiosource2.clip = sonido;
        audiosource2.loop = false;
        audiosource2.Play();
    }


    void Update()
    {
        // The left button takes priority over the right, and both take priority over the axis.
        // GetAxisRaw gives an unsmoothed value.
        float input = botonizquierda.pulsado? -1: (botonderecha.pulsado? 1:Input.GetAxisRaw("Horizontal"));

        // The move is scaled by frame time: with velocidad 0.4 and input 1, a 60 fps frame moves
        // 0.4 / 60 ≈ 0.0067 units.
        float xNueva = transform.position.x + (input * velocidad * Time.deltaTime);
        // The 2.5 margin keeps the paddle's centre that far inside each column. Only x is clamped.
        transform.position = new Vector3 (Mathf.Clamp (xNueva, Limiteizquierdo + 2.5f, Limitederecho -2.5f), transform.position.y, transform.position.z);


        // Input is checked only when the power-up flag is set and the cooldown has passed.
        if (Memoriadepotenciadores.EfectoDeDisparo == true && Time.time>tiempohastasiguientedisparo)
        {
            if (Input.GetButton("Fire1")||pantallaizquierda.pulsado||pantalladerecha.pulsado)
            {
                Instantiate(Bolt, trigger.transform.position, Quaternion.Euler(270,0,0));
                tiempohastasiguientedisparo = Time.time + tiemporecarga;
                SonidoDisparo();
            }
        }
    }

    /// <summary>
    /// The static is cleared only when it points here, so destroying a duplicate leaves the live
    /// instance registered.
    /// </summary>
    private void OnDestroy()
    {
        if (instance == this)
        {
            instance = null;
        }
    }
}

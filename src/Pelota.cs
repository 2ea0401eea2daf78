/*
 * Controls the ball. It waits, kinematic and parented to the paddle, until Fire1 or the left
 * screen launches it up-left, or Fire2 or the right screen launches it up-right. After that,
 * physics moves it. ResetNormal returns it to its start position. ResetEfecto puts it on the
 * paddle's trigger point when it touches the paddle with the stop power-up on. Blocks call
 * AumentarVelocidad and AumentarTamaño through the static instance.
 */
using UnityEngine;

public class Pelota : MonoBehaviour {

    public Rigidbody rig;
    /// <summary>
    /// This is static, so every Pelota shares it. True means the ball rides the paddle waiting to
    /// launch.
    /// </summary>
    public static bool PorDisparar=true;
    public float VelocidadInicial = 800;
    public static bool Efectodeparada;
    private Vector3 PosicionInicial;
    private Vector3 PosicionReseteoEfecto;
    public Transform barra;
    public Transform trigger;
    private ElementoInteractivo pantallaizquierda;
    private ElementoInteractivo pantalladerecha;

    public static Pelota instance;

    private Vector3 tamañooriginal;

    private void Awake()
    {
        pantallaizquierda = GameObject.Find("ImageIzquierda").GetComponent<ElementoInteractivo>();
        pantalladerecha = GameObject.Find("ImageDerecha").GetComponent<ElementoInteractivo>();
    }


    private void Start()
    {


        tamañooriginal = gameObject.transform.lossyScale;


        PosicionInicial = transform.position;

        if (instance == null)
        {
            instance = this;
        }
        else if (instance != this)
        {
            Destroy(gameObject);
            // The later duplicate destroys itself, so instance keeps pointing at the first ball.
            Debug.LogWarning("GameController ha sido instanciado por segunda vez");
        }
    }
   
    void OnCollisionEnter (Collision otro)
    {

        if(otro.gameObject.name=="Barra"&& Memoriadepotenciadores.EfectoDeParada == true)

            ResetEfecto();


    }


    public void ComunReset()
    {
        PorDisparar = true;
        // Parenting a kinematic body to the paddle makes it follow the paddle's movement.
        transform.SetParent(barra);
        DetenerMovimiento();
    }
    public void ResetEfecto()
    {
        ComunReset();
        PosicionReseteoEfecto = trigger.transform.position;
        transform.position = PosicionReseteoEfecto;
    }

    public void ResetNormal()
    {
        ComunReset();
        transform.position = PosicionInicial;
        VelocidadMusica.instance.VolveraVelocidadNormal();
    }
    public void DetenerMovimiento()
    {
        rig.isKinematic = true;
        // Velocity is cleared so the next launch starts from rest instead of adding to the old
        // motion.
        rig.velocity = Vector3.zero;
    }

    void Update()
    {
        if (PorDisparar)
        {
            if (Input.GetButtonDown("Fire1") || pantallaizquierda.pulsado)

            {
                rig.isKinematic = false;
                transform.SetParent(null);
                // Equal x and y components give a 45° launch: (-800, 800, 0) with the default
                // VelocidadInicial.
                rig.AddForce(-VelocidadInicial, VelocidadInicial, 0);

                PorDisparar = false;
            }
            else if (Input.GetButtonDown("Fire2") || pantalladerecha.pulsado)
            {
                rig.isKinematic = false;
                transform.SetParent(null);
                rig.AddForce(VelocidadInicial, VelocidadInicial, 0);

                PorDisparar = false;
            }
        }
    }

    public void AumentarVelocidad()
    {
        // The dominant local axis is found here. For an unrotated ball moving at (3, -5, 0), |y|
        // is larger and its sign is negative, so the push is (0, -400, 0).
        Vector3 localvelocity = transform.InverseTransformDirection(rig.velocity);

        // Ties go to the vertical branch, and Mathf.Sign returns 1 for zero, so a ball at rest is
        // pushed toward +y.
        if (Mathf.Abs(localvelocity[0]) > Mathf.Abs(localvelocity[1]))
        {
            if (Mathf.Sign(localvelocity[0]) == 1)
            {
                rig.AddForce(400,0,0);
            }
            else
            {
                rig.AddForce(-400, 0, 0);
            }
        }
        else
            {
            if (Mathf.Sign(localvelocity[1]) == 1)
            {
                rig.AddForce(0, 400, 0);
            }
            else
            {
                rig.AddForce(0, -400, 0);
            }
        }

        VelocidadMusica.instance.CambiarVelocidad();
    }

    public void AumentarTamaño()
    {
        // Adds 1 to each local axis, so scale 1 becomes 2 and then 3. Nothing here undoes it.
        gameObject.transform.localScale += new Vector3(1, 1, 1);

    }

    private void OnDestroy()
    {
        if (instance == this)
        {
            instance = null;
        }
    }
}

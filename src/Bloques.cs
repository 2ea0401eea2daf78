/*
 * Handles a block being hit by the ball or a player bolt. A two-hit block replaces itself with a
 * normal block. Any other block tagged Bloque is destroyed, scored, and then triggers the effect
 * chosen by its object name. Score goes through Puntos.Puntosestatico.puntosestatico, ball effects
 * through Pelota.instance, and the floor effect through Suelo.suelo.
 */
using UnityEngine;

public class Bloques : MonoBehaviour {

    public GameObject efectoParticulas;
    public GameObject efectoParticulas2golpes;
    public GameObject efectoparar;
    public GameObject efectodisparo;
    public GameObject efectotamaño;
    public GameObject Bloquenormal;
    public Puntos puntos;
    private Transform ContenedorBloques;
    public GameObject EfectoVelocidad;



    void Start ()
    {
        ContenedorBloques = GameObject.Find("Bloques").GetComponent<Transform>();
        puntos = GameObject.Find("Gestor del juego").GetComponent<Puntos>();


    }

    void OnCollisionEnter(Collision otro)
    {

        // Hits are matched by exact object name, so renaming the ball or the bolt clone stops
        // blocks reacting.
        if (otro.gameObject.name == "Pelota" || otro.gameObject.name == "Bolt(Clone)")
        {
            if (name == "Bloque2golpes")
            {

                Instanciador(efectoParticulas2golpes);
                Destroy(gameObject);
                // Destroy only takes effect at the end of the frame, so transform.position is
                // still valid for the replacement.
                var instancia = Instantiate(Bloquenormal, transform.position, Quaternion.identity);
                instancia.transform.parent = ContenedorBloques.transform;

            }

            else if (name != "Bloque2golpes" && tag == "Bloque" )
            {

                // Detaching removes the block from its parent's children this frame. Destroy alone
                // would leave it there until the frame ends.
                transform.SetParent(null);
                Destroy(gameObject);
                if (name != "Bloqueinstanciado(Clone)" && name != "Bloquerojo(Clone)")
                {

                    Puntos.Puntosestatico.puntosestatico.GanarPuntos(1);
            }
                else
                {
                    // No point for a clone, but GanarPuntos still ends the level if it was the last block.
                    Puntos.Puntosestatico.puntosestatico.GanarPuntos(0);
                }

                // Scoring above has already run, so a Bloqueinstanciador block gets 1 there plus 2
                // here, 3 in total.
                switch (name)
                {
                    case "Bloqueparar":
                        Instanciador(efectoparar);
                        break;
                    case "Bloquevelocidad":
                        Instanciador(EfectoVelocidad);
                        break;
                    case "Bloquevelocidadpelota":
                        Pelota.instance.AumentarVelocidad();
                        break;
                    case "Bloqueaumentatamañobarra":
                        Instanciador(efectotamaño);
                        break;
                    case "Bloquedisparo":
                        Instanciador(efectodisparo);
                        break;
                    case "Bloquetamañopelota":
                        Pelota.instance.AumentarTamaño();
                        break;
                    case "Bloquesuelo":
                        Suelo.suelo.SueloCambia();
                        break;
                    case "Bloqueinstanciador":
                        Puntos.Puntosestatico.puntosestatico.GanarPuntos(2);
                        break;
                    default:
                        Instanciador(efectoParticulas);
                    // Bloque(Clone) is not excluded above, so it gets 1 there and 1 more here, 2
                    // in total.
                    if (name == "Bloque(Clone)")
                    Puntos.Puntosestatico.puntosestatico.GanarPuntos(1);
                        break;
                }
            }
        }
    }


    /// <summary>
    /// Callers run this after Destroy, which still leaves the transform readable this frame.
    /// </summary>
    public void Instanciador (GameObject objeto)
    {
        Instantiate(objeto, transform.position, Quaternion.identity);
    }
}

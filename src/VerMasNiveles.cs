/*
 * Moves the level list: a button named VerNivel7 fires the Pulsaderecha trigger on the Niveles
 * animator, and VerNivel1 fires Pulsaizquierda.
 */
using UnityEngine;
using UnityEngine.UI;

public class VerMasNiveles : MonoBehaviour {

	private GameObject Niveles;
	private Animator AnimatorNiveles;
	private Rigidbody riganimacion;

	void Start () {

		// The animator is cached once, so Niveles must exist and be active when Start runs.
		Niveles = GameObject.Find ("Niveles");
		AnimatorNiveles = Niveles.GetComponent<Animator> ();

	}

	public void VerMas() {

		const string TriggerPulsadoderecha = "Pulsaderecha";
		const string TriggerPulsadoizquierda = "Pulsaizquierda";

		if (gameObject.name == "VerNivel7") {

			AnimatorNiveles.SetTrigger (TriggerPulsadoderecha);

		}

		else if (gameObject.name == "VerNivel1")
			{

				AnimatorNiveles.SetTrigger (TriggerPulsadoizquierda);

			}

	}

}

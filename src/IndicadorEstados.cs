/*
 * Tracks which page of the level menu is shown by renaming its own GameObject to Estado1, Estado2
 * or Estado3. The left and right handlers move between these names and toggle whether the
 * VerNivel1 and VerNivel7 buttons can be clicked.
 */
using UnityEngine;
using UnityEngine.UI;

public class IndicadorEstados : MonoBehaviour {

	public GameObject VerNivel1;
	private Button BotonNivel1;
	public GameObject VerNivel7;
	private Button BotonNivel7;

	private GameObject EstadosMenu;

	void Awake (){

		VerNivel1 = GameObject.Find ("VerNivel1");
		BotonNivel1 = VerNivel1.GetComponent<Button> ();
		VerNivel7 = GameObject.Find ("VerNivel7");
		BotonNivel7 = VerNivel7.GetComponent<Button> ();
		EstadosMenu = GameObject.Find ("EstadosMenu");

		// The menu opens on the first page, so the button that scrolls back starts disabled.
		BotonNivel1.interactable = false;
	
	}

	public void PulsarIzquierda () {

		// Only Estado2 is tested, so a left press from any other name moves to Estado2 and enables
		// VerNivel7.
		if (gameObject.name == "Estado2") {
			gameObject.name = "Estado1";
			BotonNivel1.interactable = false;
		} 
		else {
			gameObject.name = "Estado2";
			BotonNivel7.interactable = true;
		}

	}
	public void PulsarFlechaderecha(){

		if (gameObject.name == "Estado1") {
			gameObject.name = "Estado2";
			BotonNivel1.interactable = true;
		} 

		else {
			gameObject.name = "Estado3";
			BotonNivel7.interactable = false;
		}
	}
}

/*
 * Destroys a Bolt or BoltEnemy clone on its first collision; a BoltEnemy that hits Barra also
 * calls Vidas.PerderVida.
 */
using UnityEngine;
public class ScriptDisparo: MonoBehaviour {
	public Vidas vidas;
	void Awake(){
		vidas = GameObject.Find("Gestor del juego").GetComponent<Vidas>();
	}
	void OnCollisionEnter(Collision otro){
		if (gameObject.name == "Bolt(Clone)") {
			Destroy (gameObject);
		}
		else if (name == "BoltEnemy(Clone)") {
			Destroy (gameObject);
			if (otro.gameObject.name == "Barra") {
				vidas.PerderVida ();
			}
		}
	}
}

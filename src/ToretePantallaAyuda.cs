/*
 * Moves an object toward random points the same way the basic enemy does, but reads its own bounds
 * from the scene instead of from Barra. Awake stores the columns' x, the Tejado y and the Plane y.
 * Start runs after Awake and begins the delayed movement coroutine and the 2-second random target
 * picks that read those bounds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public class ToretePantallaAyuda : MonoBehaviour {
	void Awake () {
		Limitederecho = GameObject.Find ("Columna derecha").GetComponent<Transform>().position.x;
		Limiteizquierdo = GameObject.Find ("Columna izquierda").GetComponent<Transform>().position.x;
		Limitesuperior = GameObject.Find ("Tejado").GetComponent<Transform>().position.y;
		Limiteinferior = GameObject.Find ("Plane").GetComponent<Transform>().position.y;
	}
	void Start () {
		rbtorete = gameObject.GetComponent<Rigidbody>();
		StartCoroutine(MovimientoBásico());
		MovimientosAleatorios();
	}
	float ToreteYAleatorioAyuda;
	float ToreteXAleatorioAyuda;
	Vector3 DestinoAyuda;
	float Limitederecho;
	float Limiteizquierdo;
	float Limitesuperior;
	float Limiteinferior;
	Rigidbody rbtorete;
	bool retraso = true;
	IEnumerator MovimientoBásico()
	{
		if (retraso) {
			yield return new WaitForSeconds (1f);
			retraso = false;
			StartCoroutine (MovimientoBásico ());
		} else {
			while (true) {
				DestinoAyuda = new Vector3 (ToreteXAleatorioAyuda, ToreteYAleatorioAyuda, rbtorete.position.z);
				transform.position = Vector3.MoveTowards (rbtorete.position, DestinoAyuda, 5f * Time.deltaTime);
				yield return null;
			}
		}
	}
	void MovimientosAleatorios(){
		InvokeRepeating ("MovimientoAleatorioYAyuda", 0F, 2F);
		InvokeRepeating ("MovimientoAleatorioXAyuda", 0F, 2F);
	}
	void MovimientoAleatorioYAyuda(){
		// Heights run from 5 above the Plane to 2 below the Tejado; x runs between the two
		// columns.
		ToreteYAleatorioAyuda = UnityEngine.Random.Range (Limiteinferior + 5f, Limitesuperior - 2);
	}
	void MovimientoAleatorioXAyuda(){
		ToreteXAleatorioAyuda = UnityEngine.Random.Range (Limiteizquierdo, Limitederecho);
	}
}

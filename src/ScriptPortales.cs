/*
 * Moves the ball or a Bolt clone that enters one portal out of its partner portal. Each portal
 * finds its partner from its own name, Portal1 or Portal2, and compares its own tag with the
 * partner's. When both have the same orientation, the object is placed 1.4 units beyond the exit
 * on the side it was heading and keeps its velocity. When they differ, VerticalAHorizontal or
 * HorizontalAVertical places it and turns its velocity a quarter turn by swapping the components.
 * The entering collider and its velocity are kept in fields that those helpers read.
 */
using UnityEngine;
public class ScriptPortales: MonoBehaviour {
	GameObject Portal1;
	GameObject Portal2;
	Vector3 velocidadobjeto;
	string nombre;
	Rigidbody pelotarigid;
	Rigidbody disparorigid;
	public Rigidbody rigid;
	Collider objetoentrante;
	void Awake()
	{
		Portal1 = GameObject.Find("Portal1");
		Portal2 = GameObject.Find("Portal2");
		nombre= gameObject.name;
		pelotarigid = GameObject.Find ("Pelota").GetComponent<Rigidbody> ();
	}
	void OnTriggerEnter(Collider objeto)
	{
		if (objeto.gameObject.name == "Pelota" || objeto.gameObject.name == "Bolt(Clone)") {
			objetoentrante = objeto;
			// Velocity is sampled on entry; the same-orientation cases use this copy, while the
			// helpers read the Rigidbody again.
			velocidadobjeto = objeto.gameObject.GetComponent<Rigidbody> ().velocity;
			if (objeto.gameObject.name == "Bolt(Clone)") {
				disparorigid = objeto.gameObject.GetComponent<Rigidbody> ();
			}
			if (nombre == "Portal1") {
				switch (gameObject.tag) {
				case ("PortalVertical"):
					if (Portal2.tag == "PortalHorizontal") {
						VerticalAHorizontal (Portal2);
					}
					else if (velocidadobjeto.x > 0f) {
						objeto.transform.position = new Vector3 (Portal2.transform.position.x + 1.4f, Portal2.transform.position.y, Portal2.transform.position.z);
					} else if(velocidadobjeto.x <0f){
						objeto.transform.position = new Vector3 (Portal2.transform.position.x - 1.4f, Portal2.transform.position.y, Portal2.transform.position.z);
					}
					break;
				case ("PortalHorizontal"):
					if (Portal2.tag == "PortalHorizontal") {
						if (velocidadobjeto.y > 0f) {
							objeto.transform.position = new Vector3 (Portal2.transform.position.x, Portal2.transform.position.y + 1.4f, Portal2.transform.position.z);
						} else if(velocidadobjeto.y < 0f){
							objeto.transform.position = new Vector3 (Portal2.transform.position.x, Portal2.transform.position.y - 1.4f, Portal2.transform.position.z);
						}
					} else {
						HorizontalAVertical (Portal2);
					}
					break;
				}
			} else if (nombre == "Portal2") {
				switch (gameObject.tag) {
				case ("PortalVertical"):
					if (Portal1.tag == "PortalHorizontal") {
						VerticalAHorizontal (Portal1);
					}
					else if (velocidadobjeto.x > 0f) {
						objeto.transform.position = new Vector3 (Portal1.transform.position.x + 1.4f, Portal1.transform.position.y, Portal1.transform.position.z);
					} else if(velocidadobjeto.x <0f){
						objeto.transform.position = new Vector3 (Portal1.transform.position.x - 1.4f, Portal1.transform.position.y, Portal1.transform.position.z);
					}
					break;
				case ("PortalHorizontal"):
					if (Portal1.tag == "PortalHorizontal") {
						if (velocidadobjeto.y > 0f) {
							objeto.transform.position = new Vector3 (Portal1.transform.position.x, Portal1.transform.position.y + 1.4f, Portal1.transform.position.z);
						} else if(velocidadobjeto.y < 0f ){
							objeto.transform.position = new Vector3 (Portal1.transform.position.x, Portal1.transform.position.y - 1.4f, Portal1.transform.position.z);
						}
					} else {
						HorizontalAVertical (Portal1);
					}
					break;
				}
			}
		}
	}
	void VerticalAHorizontal(GameObject PortalSalida){
		// The ball's Rigidbody comes from Awake, and a bolt's from the latest OnTriggerEnter.
		if (objetoentrante.gameObject.name == "Pelota") {
			rigid = pelotarigid;
		} else {
			rigid = disparorigid;
		}
			// The exit layer picks the side. On layer 18 the object appears below and gets new y =
			// -|old x|, so (-3, 2) becomes (2, -3). Otherwise it appears above with y = |old x|.
			// The new x is the old y, and z is zeroed.
			if (PortalSalida.layer == 18) {
				objetoentrante.transform.position = new Vector3(PortalSalida.transform.position.x, PortalSalida.transform.position.y-1.4f, PortalSalida.transform.position.z);
				if (rigid.velocity.x < 0) {
					rigid.velocity = new Vector3 (rigid.velocity.y, rigid.velocity.x, 0);
				} else {
					rigid.velocity = new Vector3 (rigid.velocity.y, -rigid.velocity.x, 0);
				}
			} else {
				objetoentrante.transform.position = new Vector3(PortalSalida.transform.position.x, PortalSalida.transform.position.y+1.4f, PortalSalida.transform.position.z);
				if(rigid.velocity.x < 0){
					rigid.velocity = new Vector3 (rigid.velocity.y, -rigid.velocity.x, 0);
				} else{
					rigid.velocity = new Vector3 (rigid.velocity.y, rigid.velocity.x, 0);
				}
			}	
	}
	void HorizontalAVertical(GameObject PortalSalida){
		if (objetoentrante.gameObject.name == "Pelota") {
			rigid = pelotarigid;
		} else {
			rigid = disparorigid;
			// Bolts are also turned 90 degrees about Y; the ball is not rotated.
			rigid.transform.Rotate(0, 90, 0);
		}
			// On layer 19 the object leaves 1.4 units to the right with x = |old y|, so (2, -3)
			// becomes (3, 2). Otherwise it leaves to the left with x = -|old y|. The new y is the
			// old x.
			if (PortalSalida.layer == 19){
				objetoentrante.transform.position = new Vector3(PortalSalida.transform.position.x + 1.4f, PortalSalida.transform.position.y, PortalSalida.transform.position.z);
				if (rigid.velocity.y < 0) {
					rigid.velocity = new Vector3 (-rigid.velocity.y, rigid.velocity.x,0);
				} else {
					rigid.velocity = new Vector3 (rigid.velocity.y, rigid.velocity.x,0);
				}
			}
			else {
				objetoentrante.transform.position = new Vector3(PortalSalida.transform.position.x - 1.4f, PortalSalida.transform.position.y, PortalSalida.transform.position.z);
				if(rigid.velocity.y < 0){
					rigid.velocity = new Vector3 (rigid.velocity.y , rigid.velocity.x ,0);
				} else{
					rigid.velocity = new Vector3 (-rigid.velocity.y , rigid.velocity.x ,0);
				}
			}
	}
}

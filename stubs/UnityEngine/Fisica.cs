// Stand-in for the Unity engine: Rigidbody, Collider and Collision, and the physics step that the
// frame runs before Update. Colliders are boxes the size of the object's lossyScale.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Rigidbody : Component
	{
		public Vector3 velocity, angularVelocity;
		public bool isKinematic;
		public bool useGravity = true;
		public float mass = 1f;

		public Vector3 position { get { return transform.position; } set { transform.position = value; } }

		// ForceMode.Force over one fixed frame of 0.02 s.
		public void AddForce (float x, float y, float z)
		{
			if (!isKinematic) velocity = velocity + new Vector3 (x, y, z) / mass * 0.02f;
		}
	}

	public class Collider : Component
	{
		public bool isTrigger;
	}

	public class BoxCollider : Collider { }

	public class Collision
	{
		public GameObject gameObject { get; internal set; }
	}

	static class Fisica
	{
		// Pairs in contact, by the colliders' creation order, and whether the contact is a trigger's.
		internal static readonly Dictionary<KeyValuePair<Collider, Collider>, bool> contactos = new Dictionary<KeyValuePair<Collider, Collider>, bool> ();

		internal static void Paso (float dt)
		{
			var activos = Motor.Vivos ().Where (g => g.activeInHierarchy).ToList ();
			if (dt > 0f)
				foreach (var rb in activos.SelectMany (g => g.GetComponents<Rigidbody> ()).Where (r => !r.isKinematic)) {
					if (rb.useGravity) rb.velocity = rb.velocity + new Vector3 (0, -9.81f * dt, 0);
					rb.position = rb.position + rb.velocity * dt;
					if (rb.angularVelocity.magnitude > 0f)
						rb.transform.rotation = Quaternion.Euler (rb.angularVelocity * dt * 57.29578f) * rb.transform.rotation;
				}
			var colliders = activos.SelectMany (g => g.GetComponents<Collider> ()).ToList ();
			var cuerpos = colliders.Select (c => c.GetComponent<Rigidbody> ()).ToList ();
			foreach (var par in contactos.Keys.Where (p => !colliders.Contains (p.Key) || !colliders.Contains (p.Value)).ToList ())
				contactos.Remove (par);
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++) {
					Collider a = colliders [i], b = colliders [j];
					if (a.Destruido || b.Destruido) continue;
					Rigidbody ra = cuerpos [i], rb = cuerpos [j];
					// Pairs where neither side has a body are skipped, as in Unity. Unlike Unity,
					// two kinematic bodies that touch here still get OnCollisionEnter.
					if (ra == null && rb == null) continue;
					var clave = a.id < b.id ? new KeyValuePair<Collider, Collider> (a, b) : new KeyValuePair<Collider, Collider> (b, a);
					bool toca = Solape (a, b).All (s => s > 0f), disparador;
					if (toca && !contactos.ContainsKey (clave)) {
						disparador = a.isTrigger || b.isTrigger;
						contactos [clave] = disparador;
						if (disparador) {
							Enviar (a, "OnTriggerEnter", b);
							Enviar (b, "OnTriggerEnter", a);
						} else {
							Rebotar (ra, a, b);
							Rebotar (rb, b, a);
							Enviar (a, "OnCollisionEnter", new Collision { gameObject = b.gameObject });
							Enviar (b, "OnCollisionEnter", new Collision { gameObject = a.gameObject });
						}
					} else if (!toca && contactos.TryGetValue (clave, out disparador)) {
						// A solid contact ends silently here, while Unity sends OnCollisionExit.
						// No Stay messages are sent either.
						contactos.Remove (clave);
						if (disparador) {
							Enviar (a, "OnTriggerExit", b);
							Enviar (b, "OnTriggerExit", a);
						}
					}
				}
		}

		static float[] Solape (Collider a, Collider b)
		{
			// Boxes stay aligned to the world axes, ignoring the rotation and the BoxCollider size
			// and center that Unity uses.
			Vector3 pa = a.transform.position, pb = b.transform.position, ta = a.transform.lossyScale, tb = b.transform.lossyScale;
			return Enumerable.Range (0, 3).Select (k => (Mathf.Abs (ta [k]) + Mathf.Abs (tb [k])) / 2f - Mathf.Abs (pa [k] - pb [k])).ToArray ();
		}

		// A moving body's velocity turns back along the axis of least overlap, and it is moved clear.
		static void Rebotar (Rigidbody cuerpo, Collider propio, Collider otro)
		{
			if (cuerpo == null || cuerpo.isKinematic) return;
			float[] solape = Solape (propio, otro);
			if (solape.Any (s => s <= 0f)) return;
			int eje = System.Array.IndexOf (solape, solape.Min ());
			float lado = Mathf.Sign (propio.transform.position [eje] - otro.transform.position [eje]);
			Vector3 v = cuerpo.velocity, p = cuerpo.position;
			if (v [eje] * lado < 0f) v [eje] = -v [eje];
			p [eje] += lado * solape [eje];
			cuerpo.velocity = v;
			cuerpo.position = p;
		}

		static void Enviar (Collider destino, string mensaje, object argumento)
		{
			foreach (var mb in destino.gameObject.GetComponents<MonoBehaviour> ().Where (m => m.despierto))
				Motor.Mensaje (mb, mensaje, argumento);
		}
	}
}

// Stand-in for the Unity engine: the object model (Object, GameObject, Component, Transform,
// Behaviour, MonoBehaviour). The lifecycle and the frame loop that drive it are in Motor.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		string nombre = "";
		internal bool destruido;
		static int contador;
		internal readonly int id = ++contador;

		public virtual string name { get { return nombre; } set { nombre = value; } }
		internal virtual bool Destruido { get { return destruido; } }

		// A destroyed object compares equal to null, as the singletons rely on.
		public static bool operator == (Object a, Object b)
		{
			bool anulo = ReferenceEquals (a, null) || a.Destruido, bnulo = ReferenceEquals (b, null) || b.Destruido;
			return anulo || bnulo ? anulo && bnulo : ReferenceEquals (a, b);
		}
		public static bool operator != (Object a, Object b) { return !(a == b); }
		public static implicit operator bool (Object o) { return o != null; }
		public override bool Equals (object o) { return ReferenceEquals (this, o); }
		public override int GetHashCode () { return base.GetHashCode (); }

		public static void Destroy (Object obj, float t = 0f) { Motor.Destruir (obj, t); }
		/// <summary>
		/// Only a GameObject is accepted: passing a component throws InvalidCastException, unlike
		/// Unity, which keeps that component's GameObject across loads.
		/// </summary>
		public static void DontDestroyOnLoad (Object target) { ((GameObject)target).conservar = true; }

		public static T Instantiate<T> (T original) where T : Object { return (T)Motor.Clonar (original, null, null); }
		public static T Instantiate<T> (T original, Vector3 position, Quaternion rotation) where T : Object
		{
			return (T)Motor.Clonar (original, position, rotation);
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> componentes = new List<Component> ();
		internal bool activo = true, asset, conservar;
		public string tag = "Untagged";
		public int layer;
		public readonly Transform transform;

		public GameObject (string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			componentes.Add (transform);
			Motor.Registrar (this);
		}

		public GameObject gameObject { get { return this; } }
		public bool activeInHierarchy { get { return activo && !asset && !destruido && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive (bool valor)
		{
			bool antes = activeInHierarchy;
			activo = valor;
			if (antes != activeInHierarchy)
				Motor.CambioDeActividad (this, valor);
		}

		public bool CompareTag (string t) { return tag == t; }
		public T GetComponent<T> () { return componentes.OfType<T> ().FirstOrDefault (); }
		public T[] GetComponents<T> () { return componentes.OfType<T> ().ToArray (); }
		public T GetComponentInChildren<T> ()
		{
			T propio = GetComponent<T> ();
			return propio != null ? propio : transform.hijos.Where (h => h.gameObject.activeInHierarchy).Select (h => h.gameObject.GetComponentInChildren<T> ()).FirstOrDefault (c => c != null);
		}
		public T AddComponent<T> () where T : Component { return (T)AddComponent (typeof (T)); }
		public Component AddComponent (Type tipo)
		{
			var c = (Component)Activator.CreateInstance (tipo, true);
			c.gameObject = this;
			componentes.Add (c);
			Motor.Añadido (c);
			return c;
		}

		public static GameObject Find (string name) { return Motor.Vivos ().FirstOrDefault (g => g.name == name && g.activeInHierarchy); }
		public static GameObject[] FindGameObjectsWithTag (string tag) { return Motor.Vivos ().Where (g => g.tag == tag && g.activeInHierarchy).ToArray (); }
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		internal override bool Destruido { get { return destruido || gameObject.destruido; } }
		public T GetComponent<T> () { return gameObject.GetComponent<T> (); }
		internal virtual void AlMostrarse () { }
	}

	public class Behaviour : Component
	{
		bool habilitado = true;
		public bool enabled
		{
			get { return habilitado; }
			set
			{
				if (habilitado == value) return;
				habilitado = value;
				var mb = this as MonoBehaviour;
				if (mb != null && mb.despierto && gameObject.activeInHierarchy)
					Motor.Mensaje (mb, value ? "OnEnable" : "OnDisable");
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool despierto, iniciado;

		public Coroutine StartCoroutine (IEnumerator rutina) { return Motor.Corrutina (this, rutina); }
		public Coroutine StartCoroutine (string metodo) { return StartCoroutine ((IEnumerator)Motor.Mensaje (this, metodo)); }
		public void StopAllCoroutines () { Motor.corrutinas.RemoveAll (c => c.dueño == this); }
		public void Invoke (string metodo, float tiempo) { InvokeRepeating (metodo, tiempo, 0f); }
		public void InvokeRepeating (string metodo, float tiempo, float cada)
		{
			Motor.invocaciones.Add (new Motor.Invocacion { dueño = this, metodo = metodo, cuando = Time.time + tiempo, cada = cada });
		}
		public void CancelInvoke (string metodo) { Motor.invocaciones.RemoveAll (i => i.dueño == this && i.metodo == metodo); }
	}

	public class Coroutine
	{
		internal MonoBehaviour dueño;
		internal IEnumerator rutina;
		internal double hasta;
		internal int trasFrame;
	}

	public class WaitForSeconds
	{
		internal readonly float segundos;
		public WaitForSeconds (float seconds) { segundos = seconds; }
	}

	public class Transform : Component
	{
		internal readonly List<Transform> hijos = new List<Transform> ();
		Transform padre;
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Transform parent { get { return padre; } set { SetParent (value); } }
		public int childCount { get { return hijos.Count; } }

		// Keeps the world position, rotation and scale, as Unity does by default.
		public void SetParent (Transform nuevo) { SetParent (nuevo, true); }
		public void SetParent (Transform nuevo, bool worldPositionStays)
		{
			Vector3 pos = position, escala = lossyScale;
			Quaternion rot = rotation;
			padre?.hijos.Remove (this);
			padre = nuevo;
			nuevo?.hijos.Add (this);
			if (!worldPositionStays) return;
			position = pos;
			rotation = rot;
			Vector3 base_ = nuevo == null ? Vector3.one : nuevo.lossyScale;
			localScale = new Vector3 (escala.x / base_.x, escala.y / base_.y, escala.z / base_.z);
		}

		public Vector3 position
		{
			get { return padre == null ? localPosition : padre.TransformPoint (localPosition); }
			set { localPosition = padre == null ? value : padre.InverseTransformPoint (value); }
		}
		public Quaternion rotation
		{
			get { return padre == null ? localRotation : padre.rotation * localRotation; }
			set { localRotation = padre == null ? value : Quaternion.Inverse (padre.rotation) * value; }
		}
		public Vector3 lossyScale { get { return padre == null ? localScale : Vector3.Scale (padre.lossyScale, localScale); } }
		public Vector3 forward { get { return rotation * new Vector3 (0, 0, 1); } }
		public Vector3 up { get { return rotation * new Vector3 (0, 1, 0); } }

		public Vector3 TransformPoint (Vector3 p)
		{
			Vector3 q = localPosition + localRotation * Vector3.Scale (localScale, p);
			return padre == null ? q : padre.TransformPoint (q);
		}
		public Vector3 InverseTransformPoint (Vector3 p)
		{
			Vector3 q = Quaternion.Inverse (localRotation) * ((padre == null ? p : padre.InverseTransformPoint (p)) - localPosition);
			return new Vector3 (q.x / localScale.x, q.y / localScale.y, q.z / localScale.z);
		}
		public Vector3 InverseTransformDirection (Vector3 d) { return Quaternion.Inverse (rotation) * d; }
		public void Rotate (float x, float y, float z) { localRotation = localRotation * Quaternion.Euler (x, y, z); }
	}
}

// Stand-in for the Unity engine: audio, animation, light, camera, materials and renderers, the UI
// text and button, and the event system. Nothing is drawn or heard: what is shown or played is
// told to the host through Motor.Salida.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	// A blank placeholder clip with a name.
	public class AudioClip : Object
	{
		public AudioClip (string nombre) { name = nombre; }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		float tono = 1f;
		public float pitch
		{
			get { return tono; }
			set { if (value != tono) Motor.Mostrar ("tono " + name + ": " + value); tono = value; }
		}
		public bool isPlaying { get; private set; }

		public void Play ()
		{
			isPlaying = true;
			Motor.Mostrar ("sonido " + name + ": " + (clip == null ? "" : clip.name));
		}
		public void Pause () { isPlaying = false; Motor.Mostrar ("pausa " + name); }
		public void Stop () { isPlaying = false; }
	}

	public class Animator : Behaviour
	{
		public void SetTrigger (string nombre) { Motor.Mostrar ("animacion " + this.name + ": " + nombre); }
	}

	public class Light : Behaviour
	{
		public float intensity = 1f;
	}

	public class Camera : Behaviour
	{
		public static Camera main
		{
			get { return GameObject.FindGameObjectsWithTag ("MainCamera").Select (g => g.GetComponent<Camera> ()).FirstOrDefault (c => c != null); }
		}
	}

	public class Shader : Object
	{
		/// <summary>
		/// Any name gives a new Shader with that name, unlike Unity, which returns null for a
		/// shader it cannot find.
		/// </summary>
		public static Shader Find (string name) { return new Shader { name = name }; }
	}

	public class Material : Object
	{
		public Color color = Color.white;
		internal MeshRenderer dueño;
		public Material (Shader shader) { name = shader == null ? "" : shader.name; }
		public Material (Material source) { name = source.name; color = source.color; }
	}

	public class MeshRenderer : Component
	{
		public Material sharedMaterial;

		// The renderer's own copy of its shared material, made on first use.
		public Material material
		{
			get
			{
				if (sharedMaterial != null && sharedMaterial.dueño != this)
					sharedMaterial = new Material (sharedMaterial) { dueño = this };
				return sharedMaterial;
			}
			set { sharedMaterial = value; }
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		string texto = "";
		public string text
		{
			get { return texto; }
			set
			{
				texto = value;
				if (gameObject.activeInHierarchy && Motor.suspendido == 0) AlMostrarse ();
			}
		}
		internal override void AlMostrarse () { if (texto != "") Motor.Mostrar ("texto " + name + ": " + texto); }
	}

	public class Button : Behaviour
	{
		public bool interactable = true;
		public ButtonClickedEvent onClick = new ButtonClickedEvent ();

		public class ButtonClickedEvent
		{
			readonly List<Action> oyentes = new List<Action> ();
			public void AddListener (Action oyente) { oyentes.Add (oyente); }
			public void Invoke () { foreach (var oyente in oyentes.ToList ()) oyente (); }
		}
	}
}

namespace UnityEngine.EventSystems
{
	public class EventSystem
	{
		public static EventSystem current { get; } = new EventSystem ();
		public GameObject currentSelectedGameObject { get; internal set; }
	}

	public class PointerEventData { }
	public interface IPointerDownHandler { void OnPointerDown (PointerEventData eventData); }
	public interface IPointerUpHandler { void OnPointerUp (PointerEventData eventData); }
}

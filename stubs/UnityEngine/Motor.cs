// Stand-in for the Unity engine: the frame loop and lifecycle (Awake, OnEnable, Start, Update,
// OnDisable, OnDestroy), coroutines, Invoke, Destroy, Instantiate, scenes and resources, Time,
// Input, Debug and Application. Motor is the host's side: the start registers its scenes and
// assets here, runs frames, holds keys and reads what is shown through Salida.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace UnityEngine
{
	public static class Motor
	{
		internal class Invocacion { internal MonoBehaviour dueño; internal string metodo; internal double cuando; internal float cada; }

		public static Action<string> Salida;
		public static readonly HashSet<KeyCode> Teclas = new HashSet<KeyCode> ();
		public static bool Terminado;

		internal static readonly List<GameObject> todos = new List<GameObject> ();
		internal static readonly List<Coroutine> corrutinas = new List<Coroutine> ();
		internal static readonly List<Invocacion> invocaciones = new List<Invocacion> ();
		internal static readonly Dictionary<string, Object> recursos = new Dictionary<string, Object> ();
		static readonly List<KeyValuePair<GameObject, double>> porDestruir = new List<KeyValuePair<GameObject, double>> ();
		static readonly List<KeyValuePair<string, Action>> escenas = new List<KeyValuePair<string, Action>> ();
		static readonly List<GameObject> creados = new List<GameObject> ();
		static readonly Dictionary<string, MethodInfo> metodos = new Dictionary<string, MethodInfo> ();
		internal static HashSet<KeyCode> antes = new HashSet<KeyCode> (), ahora = new HashSet<KeyCode> ();
		internal static double tiempo;
		internal static int suspendido, frame;
		internal static string pendiente;
		internal static Scene activa;

		public static void Reiniciar ()
		{
			todos.Clear (); corrutinas.Clear (); invocaciones.Clear (); recursos.Clear (); porDestruir.Clear (); escenas.Clear ();
			creados.Clear (); Teclas.Clear (); antes.Clear (); ahora.Clear (); Fisica.contactos.Clear ();
			tiempo = 0; frame = 0; suspendido = 0; pendiente = null; Terminado = false;
			Time.timeScale = 1f; Time.deltaTime = 0f;
			Random.azar = new System.Random (1);
			SceneManager.Limpiar ();
		}

		public static void Escena (string nombre, Action construir) { escenas.Add (new KeyValuePair<string, Action> (nombre, construir)); }

		// Prefabs and clips are assets: they never wake, run, collide or get found.
		public static T Asset<T> (T asset, string recurso = null) where T : Object
		{
			var go = asset as GameObject;
			if (go != null)
				foreach (var t in Jerarquia (go)) { t.asset = true; todos.Remove (t); }
			if (recurso != null) recursos [recurso] = asset;
			return asset;
		}

		// Builds objects without waking them, then wakes them all, as a scene load does.
		public static void Construir (Action construir)
		{
			suspendido++;
			try { construir (); } finally { suspendido--; }
			if (suspendido > 0) return;
			var nuevos = creados.ToList ();
			creados.Clear ();
			foreach (var go in nuevos)
				if (go.activeInHierarchy) DespertarObjeto (go);
		}

		public static void Cargar (string nombre)
		{
			int indice = escenas.FindIndex (e => e.Key == nombre);
			if (indice < 0) { Mostrar ("error: la escena '" + nombre + "' no está en la lista de la build"); return; }
			foreach (var go in todos.Where (g => g.transform.parent == null && !g.conservar).ToList ())
				DestruirAhora (go);
			activa = new Scene { name = nombre, buildIndex = indice };
			Mostrar ("escena " + nombre);
			Construir (escenas [indice].Value);
			SceneManager.Cargada (activa);
		}

		public static void Frame ()
		{
			frame++;
			// Every frame advances a fixed 0.02 seconds times timeScale, unlike Unity, where
			// deltaTime is the measured time since the previous frame, so here 50 frames always
			// make one second of game time.
			Time.deltaTime = 0.02f * Time.timeScale;
			tiempo += Time.deltaTime;
			antes = ahora;
			ahora = new HashSet<KeyCode> (Teclas);
			Iniciar ();
			Fisica.Paso (Time.deltaTime);
			foreach (var mb in Scripts ().Where (m => m.iniciado && Activo (m)))
				Mensaje (mb, "Update");
			foreach (var inv in invocaciones.ToList ()) {
				if (!invocaciones.Contains (inv) || inv.cuando > tiempo + 1e-6) continue;
				if (inv.cada > 0f) inv.cuando += inv.cada; else invocaciones.Remove (inv);
				if (!inv.dueño.Destruido) Mensaje (inv.dueño, inv.metodo);
			}
			foreach (var c in corrutinas.ToList ())
				if (corrutinas.Contains (c) && c.trasFrame < frame && tiempo + 1e-6 >= c.hasta && !Avanzar (c))
					corrutinas.Remove (c);
			foreach (var d in porDestruir.Where (d => d.Value <= tiempo + 1e-6).ToList ()) {
				porDestruir.Remove (d);
				DestruirAhora (d.Key);
			}
			if (pendiente != null) {
				string nombre = pendiente;
				pendiente = null;
				Cargar (nombre);
			}
		}

		// Start for each active script that has not had it yet.
		static void Iniciar ()
		{
			foreach (var mb in Scripts ().Where (m => !m.iniciado && Activo (m))) {
				mb.iniciado = true;
				Mensaje (mb, "Start");
			}
		}

		// Touches and clicks come in a frame, after that frame's Starts.
		public static void Pulsar (GameObject go, bool abajo)
		{
			Iniciar ();
			foreach (var c in go.componentes.ToList ())
				Proteger (() => {
					if (abajo) (c as IPointerDownHandler)?.OnPointerDown (new PointerEventData ());
					else (c as IPointerUpHandler)?.OnPointerUp (new PointerEventData ());
				});
		}

		public static void Clic (GameObject go)
		{
			Iniciar ();
			EventSystem.current.currentSelectedGameObject = go;
			var boton = go.GetComponent<Button> ();
			if (boton != null && boton.interactable && go.activeInHierarchy)
				Proteger (boton.onClick.Invoke);
		}

		internal static void Mostrar (string linea) { Salida?.Invoke (linea); }

		static void Proteger (Action accion)
		{
			try { accion (); } catch (Exception e) { Excepcion (e); }
		}

		internal static void Excepcion (Exception e)
		{
			while (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
			var sitio = e.TargetSite;
			Mostrar ("excepcion " + e.GetType ().Name + ": " + e.Message + (sitio == null ? "" : " (" + sitio.DeclaringType?.Name + "." + sitio.Name + ")"));
		}

		public static IEnumerable<GameObject> Activos () { return Vivos ().Where (g => g.activeInHierarchy).ToList (); }

		internal static IEnumerable<GameObject> Vivos () { return todos.Where (g => !g.destruido); }

		static List<MonoBehaviour> Scripts () { return Vivos ().SelectMany (g => g.componentes.OfType<MonoBehaviour> ()).ToList (); }

		static bool Activo (MonoBehaviour mb) { return !mb.Destruido && mb.despierto && mb.enabled && mb.gameObject.activeInHierarchy; }

		static IEnumerable<GameObject> Jerarquia (GameObject go)
		{
			return new[] { go }.Concat (go.transform.hijos.ToList ().SelectMany (h => Jerarquia (h.gameObject)));
		}

		internal static void Registrar (GameObject go)
		{
			todos.Add (go);
			if (suspendido > 0) creados.Add (go);
		}

		internal static void Añadido (Component c)
		{
			if (suspendido == 0 && c.gameObject.activeInHierarchy) Despertar (c);
		}

		static void Despertar (Component c)
		{
			var mb = c as MonoBehaviour;
			if (mb == null) { c.AlMostrarse (); return; }
			if (!mb.despierto) {
				mb.despierto = true;
				Mensaje (mb, "Awake");
			}
			if (mb.enabled && mb.gameObject.activeInHierarchy) Mensaje (mb, "OnEnable");
		}

		static void DespertarObjeto (GameObject go)
		{
			foreach (var c in go.componentes.ToList ())
				if (go.activeInHierarchy && !c.Destruido) Despertar (c);
		}

		internal static void CambioDeActividad (GameObject go, bool activo)
		{
			if (suspendido > 0) return;
			if (activo) {
				foreach (var g in Jerarquia (go))
					if (g.activeInHierarchy) DespertarObjeto (g);
			} else
				Apagar (go);
		}

		// OnDisable for the scripts of a hierarchy that was active; its coroutines end.
		static void Apagar (GameObject go)
		{
			foreach (var mb in go.componentes.OfType<MonoBehaviour> ().ToList ()) {
				if (mb.despierto && mb.enabled) Mensaje (mb, "OnDisable");
				mb.StopAllCoroutines ();
			}
			foreach (var h in go.transform.hijos.ToList ())
				if (h.gameObject.activo) Apagar (h.gameObject);
		}

		internal static void Destruir (Object obj, float t)
		{
			// Only a GameObject can be destroyed here: passing a component throws
			// InvalidCastException, unlike Unity, which removes just that component.
			porDestruir.Add (new KeyValuePair<GameObject, double> ((GameObject)obj, tiempo + t));
		}

		static void DestruirAhora (GameObject go)
		{
			if (go.destruido) return;
			if (go.activeInHierarchy) Apagar (go);
			var jerarquia = Jerarquia (go).ToList ();
			foreach (var g in jerarquia)
				foreach (var mb in g.componentes.OfType<MonoBehaviour> ().ToList ())
					if (mb.despierto) Mensaje (mb, "OnDestroy");
			foreach (var g in jerarquia) { g.destruido = true; todos.Remove (g); }
			go.transform.parent?.hijos.Remove (go.transform);
			invocaciones.RemoveAll (i => i.dueño.Destruido);
		}

		internal static Object Clonar (Object original, Vector3? posicion, Quaternion? rotacion)
		{
			// Only a GameObject can be cloned here: instantiating a component throws
			// InvalidCastException, unlike Unity, which clones the component's GameObject and
			// returns the copied component.
			var fuente = (GameObject)original;
			var mapa = new Dictionary<Object, Object> ();
			GameObject copia = null;
			Construir (() => {
				copia = Copiar (fuente, mapa);
				copia.name = fuente.name + "(Clone)";
				copia.transform.localPosition = posicion ?? fuente.transform.position;
				copia.transform.localRotation = rotacion ?? fuente.transform.rotation;
				foreach (var par in mapa.Where (p => p.Key is Component && !(p.Key is Transform)))
					CopiarCampos (par.Key, par.Value, mapa);
			});
			return copia;
		}

		static GameObject Copiar (GameObject fuente, Dictionary<Object, Object> mapa)
		{
			var copia = new GameObject (fuente.name) { tag = fuente.tag, layer = fuente.layer, activo = fuente.activo };
			mapa [fuente] = copia;
			mapa [fuente.transform] = copia.transform;
			copia.transform.localPosition = fuente.transform.localPosition;
			copia.transform.localRotation = fuente.transform.localRotation;
			copia.transform.localScale = fuente.transform.localScale;
			foreach (var c in fuente.componentes.Where (c => !(c is Transform)))
				mapa [c] = copia.AddComponent (c.GetType ());
			foreach (var h in fuente.transform.hijos)
				Copiar (h.gameObject, mapa).transform.SetParent (copia.transform, false);
			return copia;
		}

		// Each field is copied; references into the original's own hierarchy point to the clone's.
		static void CopiarCampos (Object fuente, Object destino, Dictionary<Object, Object> mapa)
		{
			if (fuente is Behaviour) ((Behaviour)destino).enabled = ((Behaviour)fuente).enabled;
			// Every declared field, public or private, is copied, unlike Unity, which copies only
			// serialized fields and leaves the rest at their defaults in the clone.
			for (var tipo = fuente.GetType (); tipo != typeof (MonoBehaviour) && tipo != typeof (Behaviour) && tipo != typeof (Component); tipo = tipo.BaseType)
				foreach (var campo in tipo.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					object valor = campo.GetValue (fuente);
					Object destinoMapa;
					if (valor is Object && mapa.TryGetValue ((Object)valor, out destinoMapa)) valor = destinoMapa;
					campo.SetValue (destino, valor);
				}
		}

		// Messages are private methods found by name; an exception is logged and the frame goes on.
		internal static object Mensaje (Component c, string nombre, object argumento = null)
		{
			string clave = c.GetType ().FullName + "." + nombre;
			MethodInfo metodo;
			if (!metodos.TryGetValue (clave, out metodo)) {
				for (var t = c.GetType (); metodo == null && t != typeof (MonoBehaviour) && t != null; t = t.BaseType)
					metodo = t.GetMethods (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault (m => m.Name == nombre && m.GetParameters ().Length <= 1);
				metodos [clave] = metodo;
			}
			if (metodo == null) return null;
			try {
				return metodo.Invoke (c, metodo.GetParameters ().Length == 0 ? null : new[] { argumento });
			} catch (Exception e) {
				Excepcion (e);
				return null;
			}
		}

		internal static Coroutine Corrutina (MonoBehaviour dueño, IEnumerator rutina)
		{
			var c = new Coroutine { dueño = dueño, rutina = rutina };
			if (rutina != null && Avanzar (c)) corrutinas.Add (c);
			return c;
		}

		static bool Avanzar (Coroutine c)
		{
			try {
				if (!c.rutina.MoveNext ()) return false;
			} catch (Exception e) {
				Excepcion (e);
				return false;
			}
			// Only WaitForSeconds delays a coroutine; any other yielded value, a Coroutine
			// included, resumes it on the next frame, unlike Unity, where yielding a Coroutine
			// waits until that coroutine has finished.
			var espera = c.rutina.Current as WaitForSeconds;
			c.hasta = espera == null ? 0 : tiempo + espera.segundos;
			c.trasFrame = frame;
			return true;
		}
	}

	public static class Time
	{
		public static float timeScale = 1f;
		public static float time { get { return (float)Motor.tiempo; } }
		public static float deltaTime { get; internal set; }
	}

	public enum KeyCode { None, Escape, S, V, LeftArrow, RightArrow, LeftControl, LeftAlt }

	// Keys come from the host's held set; "down" is the first frame of a hold.
	public static class Input
	{
		static KeyCode Boton (string nombre) { return nombre == "Fire1" ? KeyCode.LeftControl : nombre == "Fire2" ? KeyCode.LeftAlt : KeyCode.None; }
		public static bool GetKeyDown (KeyCode tecla) { return Motor.ahora.Contains (tecla) && !Motor.antes.Contains (tecla); }
		public static bool GetButton (string nombre) { return Motor.ahora.Contains (Boton (nombre)); }
		public static bool GetButtonDown (string nombre) { return GetKeyDown (Boton (nombre)); }
		public static float GetAxisRaw (string eje)
		{
			if (eje != "Horizontal") return 0f;
			return (Motor.ahora.Contains (KeyCode.RightArrow) ? 1f : 0f) - (Motor.ahora.Contains (KeyCode.LeftArrow) ? 1f : 0f);
		}
	}

	public static class Debug
	{
		public static void LogWarning (object mensaje) { Motor.Mostrar ("aviso " + mensaje); }
	}

	public static class Application
	{
		public static void Quit ()
		{
			Motor.Terminado = true;
			Motor.Mostrar ("fin");
		}
	}

	public static class Resources
	{
		public static Object Load (string path)
		{
			Object asset;
			return Motor.recursos.TryGetValue (path, out asset) ? asset : null;
		}
		public static T Load<T> (string path) where T : Object { return Load (path) as T; }
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name;
		public int buildIndex;
	}

	public enum LoadSceneMode { Single, Additive }

	public static class SceneManager
	{
		public static event Action<Scene, LoadSceneMode> sceneLoaded;
		public static Scene GetActiveScene () { return Motor.activa; }
		public static void LoadScene (string sceneName) { Motor.pendiente = sceneName; }

		internal static void Limpiar () { sceneLoaded = null; }
		internal static void Cargada (Scene escena)
		{
			if (sceneLoaded == null) return;
			foreach (Action<Scene, LoadSceneMode> oyente in sceneLoaded.GetInvocationList ())
				try { oyente (escena, LoadSceneMode.Single); } catch (Exception e) { Motor.Excepcion (e); }
		}
	}
}

// The start: does Unity's host part for the game and no more. It registers the build list with a
// builder for each scene (no scene files: objects, components, tags, layers and wiring are made
// here), makes the prefabs, placeholder clips and Resources, starts at Portada and reads typed
// commands: esperar N [TECLA ...], pulsar NOMBRE, soltar NOMBRE, clic NOMBRE, ver.
using System;
using System.Collections.Generic;
using System.Linq;
using ProBuilder2.Common;
using ProBuilder2.Examples;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Static class that builds every scene by hand. Prefabs and Clip fill prefabs and clips, and the
/// scene builders read them. Empezar clears both, so a second start does not reuse objects from the
/// first.
/// </summary>
public static class Inicio
{
	/// <summary>
	/// Prefabs fills this dictionary. Bloque, Torete and Nivel index it directly, so Prefabs must
	/// have run before any of them, or the lookup throws KeyNotFoundException.
	/// </summary>
	static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject> ();
	/// <summary>
	/// Cache behind Clip: one name gives one AudioClip object, so each level's "Rebote" is the same
	/// clip until Empezar clears the cache.
	/// </summary>
	static readonly Dictionary<string, AudioClip> clips = new Dictionary<string, AudioClip> ();

	// The kinds each level brings (Bonus last), placed on the ball's Fire1 path, then on Fire2's,
	// then above, then right of Fire2's; a basic Bloque further along the Fire1 path is in every
	// level. Nivel 12 also holds the three colour pickups' blocks, for the paddle's colour cycles.
	static readonly string[][] tipos = {
		new string[0], new string[0], new[] { "Bloque2golpes" }, new[] { "Bloquesirrompibles" }, new[] { "Bloqueparar" },
		new[] { "Bloquedisparo" }, new[] { "Láser" }, new[] { "SistemaLáseres" }, new[] { "Bloqueesquivador" },
		new[] { "Bloquevelocidadpelota", "Bloquevelocidad" }, new[] { "toretebasico" }, new[] { "Bloqueaumentatamañobarra", "Bloqueinstanciador" },
		new[] { "Portales", "Bloqueparar", "Bloquevelocidad", "Bloquedisparo" }, new[] { "toreteintermedio" }, new[] { "toreteavanzado" }, new[] { "LáserMortal" },
		new[] { "Bloquetamañopelota", "Bloquesuelo", "Bloquecélula" } };
	/// <summary>
	/// Tipo puts item i of a level's kind list at sitios[i], so a list can hold at most four kinds.
	/// Nivel 12 has four and fills them all. Some kinds leave or extend their spot; see Tipo.
	/// </summary>
	static readonly Vector3[] sitios = { new Vector3 (-5, 8, 0), new Vector3 (5, 8, 0), new Vector3 (0, 15, 0), new Vector3 (10, 8, 0) };

	/// <summary>
	/// Portada assigns these to the Musica fields by index, 0 to 5, in this order.
	/// </summary>
	static readonly string[] pistas = { "Portal", "SnakeWay", "Cyriak", "Arcadia", "DoesntWork", "ScanLines" };
	/// <summary>
	/// Prefabs turns each phrase into a clip of the same name and registers it with Motor.Asset
	/// under that name.
	/// </summary>
	static readonly string[] frases = { "SantoDomingo", "Así se hacen las cosas", "Garito al lado de casa", "Tía fuertota", "Baloncesto", "Cortahojas" };

	// The help objects and the text each one shows when clicked: the blocks in rows of five above,
	// Pelota and Barra below as in a level.
	static readonly KeyValuePair<string, Action<Explicación>>[] ayudas = {
		Ayuda ("Bloque", e => e.CambiarATextoBloqueBásico ()), Ayuda ("Bloque2golpes", e => e.CambiarATextoBloque2Golpes ()),
		Ayuda ("Bloquesirrompibles", e => e.CambiarATextoBloqueIrrompible ()), Ayuda ("Bloqueparar", e => e.CambiarATextoBloqueParar ()),
		Ayuda ("Bloquedisparo", e => e.CambiarATextoBloqueDisparo ()), Ayuda ("Láser", e => e.CambiarATextoLáser ()),
		Ayuda ("SistemaLáseres", e => e.CambiarATextoSistemaLáseres ()), Ayuda ("Bloqueesquivador", e => e.CambiarATextoBloqueEsquivador ()),
		Ayuda ("Bloquevelocidad", e => e.CambiarATextoBloqueVelocidad ()), Ayuda ("Bloquevelocidadpelota", e => e.CambiarATextoBloqueVelocidadPelota ()),
		Ayuda ("toretebasico", e => e.CambiarATextoToreteBásico ()), Ayuda ("Bloqueaumentatamañobarra", e => e.CambiarATextoBloqueAumentarTamañoBarra ()),
		Ayuda ("Bloqueinstanciador", e => e.CambiarATextoBloqueInstanciador ()), Ayuda ("Portales", e => e.CambiarATextoPortales ()),
		Ayuda ("LáserMortal", e => e.CambiarATextoLáserMortal ()), Ayuda ("Pelota", e => e.CambiarATextoPelota ()),
		Ayuda ("Barra", e => e.CambiarATextoBarra ()) };

	/// <summary>
	/// Console host: Motor output goes to stdout, and each input line is one command for Orden.
	/// </summary>
	static void Main (string[] args)
	{
		Motor.Salida = Console.WriteLine;
		// Only args[0] is used, so a scene name with a space must be passed as one quoted
		// argument, for example "Nivel 3".
		Empezar (args.Length > 0 ? args [0] : null);
		string linea;
		// The loop ends when the game reports Terminado or when standard input ends (ReadLine
		// gives null).
		while (!Motor.Terminado && (linea = Console.ReadLine ()) != null)
			Orden (linea);
	}

	// Portada first; a named scene is loaded after Portada's first frame, as the editor plays it.
	public static void Empezar (string escena)
	{
		// Motor is reset before the caches are cleared and the builders are registered again, so
		// Empezar can run more than once in a process.
		Motor.Reiniciar ();
		prefabs.Clear ();
		clips.Clear ();
		// Prefabs must fill the prefab dictionary before any scene builder below runs, since those
		// builders index it.
		Motor.Construir (Prefabs);
		Motor.Escena ("Portada", Portada);
		for (int n = 1; n <= 15; n++) {
			// The array is copied to a local inside the loop because a for variable is shared by
			// all iterations. If the lambdas captured n, every level would see its final value,
			// 16.
			string[] nivel = tipos [n];
			Motor.Escena ("Nivel " + n, () => Nivel (nivel));
		}
		// Levels use tipos[1] to tipos[15] by number, and Bonus uses tipos[16].
		Motor.Escena ("Bonus", () => Nivel (tipos [16]));
		Motor.Escena ("Ayuda", Ayuda);
		Motor.Escena ("Ejemplos ProBuilder", Ejemplos);
		Motor.Cargar ("Portada");
		Motor.Frame ();
		if (escena != null) Motor.Cargar (escena);
	}

	/// <summary>
	/// Commands are space-separated. The first word picks the action, and the remaining words,
	/// joined with single spaces, form an object name. For example, "clic  Nivel   3" looks up
	/// "Nivel 3".
	/// </summary>
	public static void Orden (string linea)
	{
		// Empty entries are dropped, so runs of spaces do not count and a blank line does nothing.
		string[] partes = linea.Split (new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		if (partes.Length == 0) return;
		string nombre = string.Join (" ", partes.Skip (1));
		GameObject objeto = GameObject.Find (nombre);
		switch (partes [0]) {
		case "esperar":
			// Held keys are replaced on each wait. "esperar 10" with no keys releases everything,
			// and keys named in one wait do not carry into the next.
			Motor.Teclas.Clear ();
			// Key names start at the third word. The second word is the frame count.
			foreach (string tecla in partes.Skip (2)) {
				KeyCode codigo;
				// This overload of Enum.TryParse is case-sensitive: "Space" is a key, "space" is
				// reported as unknown.
				if (Enum.TryParse (tecla, out codigo)) Motor.Teclas.Add (codigo);
				else Console.WriteLine ("tecla desconocida: " + tecla);
			}
			int frames;
			// With no count, one frame runs. A count that does not parse leaves frames at 0, so no
			// frame runs, but the keys are still set. "esperar 60 LeftArrow" runs 60 frames with
			// LeftArrow held.
			int.TryParse (partes.Length > 1 ? partes [1] : "1", out frames);
			// The wait stops early if the game ends partway through.
			for (int i = 0; i < frames && !Motor.Terminado; i++) Motor.Frame ();
			break;
		case "pulsar":
		case "soltar":
		case "clic":
			// pulsar and soltar call Motor.Pulsar with true and false, and clic calls Motor.Clic.
			// All three need the named object to be found first.
			if (objeto == null) Console.WriteLine ("no se ve " + nombre);
			else if (partes [0] == "clic") Motor.Clic (objeto);
			else Motor.Pulsar (objeto, partes [0] == "pulsar");
			break;
		case "ver":
			// Prints one line per active object: position and world scale, then only the details
			// that apply to it.
			foreach (var go in Motor.Activos ()) {
				var renderer = go.GetComponent<MeshRenderer> ();
				var texto = go.GetComponent<Text> ();
				var luz = go.GetComponent<Light> ();
				var malla = go.GetComponent<pb_Object> ();
				// Rotation is printed only when |w| < 1, so an unrotated object (w = ±1) shows
				// none. For ProBuilder meshes, only vertices whose shown colour is not white are
				// listed. Distinct merges identical lines, such as shared vertices at one position
				// with the same colour.
				Console.WriteLine (go.name + " " + go.transform.position + " escala " + go.transform.lossyScale
					+ (Mathf.Abs (go.transform.rotation.w) < 1f ? " giro " + go.transform.rotation : "")
					+ (renderer != null && renderer.sharedMaterial != null ? " color " + renderer.sharedMaterial.color : "")
					+ (texto != null ? " texto \"" + texto.text + "\"" : "") + (luz != null ? " intensidad " + luz.intensity : "")
					+ (malla != null ? string.Concat (malla.mostrados.Select ((c, i) => c.Equals (Color.white) ? "" : " vértice " + malla.vertices [i] + " " + c).Distinct ()) : ""));
			}
			break;
		default:
			Console.WriteLine ("orden desconocida: " + partes [0]);
			break;
		}
	}

	/// <summary>
	/// This overload only pairs a name with its text action for the ayudas initialiser. The
	/// parameterless Ayuda below builds the help scene.
	/// </summary>
	static KeyValuePair<string, Action<Explicación>> Ayuda (string nombre, Action<Explicación> texto)
	{
		return new KeyValuePair<string, Action<Explicación>> (nombre, texto);
	}

	static AudioClip Clip (string nombre)
	{
		AudioClip clip;
		// On a miss, the new clip is stored and returned in one expression. Later calls with the
		// same name get that same instance.
		return clips.TryGetValue (nombre, out clip) ? clip : clips [nombre] = new AudioClip (nombre);
	}

	/// <summary>
	/// Objects lie at z = 0 with depth scale 1. The physics step uses lossyScale as the collider
	/// box, so ancho and alto are also the collision size.
	/// </summary>
	static GameObject Objeto (string nombre, float x, float y, float ancho, float alto, Transform padre, params Type[] componentes)
	{
		var go = new GameObject (nombre);
		go.transform.position = new Vector3 (x, y, 0);
		go.transform.localScale = new Vector3 (ancho, alto, 1);
		go.transform.SetParent (padre);
		// Components are added in the order given. Callers that index GetComponents results, such
		// as the AudioSource arrays in Nivel, depend on this order.
		foreach (Type tipo in componentes) go.AddComponent (tipo);
		return go;
	}

	// A box that collides and shows a colour.
	static GameObject Solido (string nombre, float x, float y, float ancho, float alto, string tag, Color color, params Type[] componentes)
	{
		// The caller's components are added first, then BoxCollider and MeshRenderer.
		var go = Objeto (nombre, x, y, ancho, alto, null, componentes.Concat (new[] { typeof (BoxCollider), typeof (MeshRenderer) }).ToArray ());
		go.tag = tag;
		// Each object gets its own Material, so changing one object's colour does not affect the
		// others.
		go.GetComponent<MeshRenderer> ().sharedMaterial = new Material (Shader.Find ("Standard")) { color = color };
		return go;
	}

	static Rigidbody Cuerpo (GameObject go, bool cinematico)
	{
		var cuerpo = go.AddComponent<Rigidbody> ();
		cuerpo.useGravity = false;
		// A kinematic body is left alone by the physics step, which moves only non-kinematic
		// bodies. Gravity is off either way.
		cuerpo.isKinematic = cinematico;
		return cuerpo;
	}

	static Text Texto (string nombre, string texto, bool activo = true)
	{
		var t = new GameObject (nombre).AddComponent<Text> ();
		t.text = texto;
		// Texts made with activo false start hidden, as NivelCompletado and Muerte do.
		t.gameObject.SetActive (activo);
		return t;
	}

	/// <summary>
	/// Listeners are added in argument order, so on a click they run in that order.
	/// </summary>
	static Button Boton (string nombre, Transform padre, bool interactable, params Action[] alClic)
	{
		var boton = Objeto (nombre, 0, 0, 1, 1, padre).AddComponent<Button> ();
		boton.interactable = interactable;
		foreach (Action accion in alClic) boton.onClick.AddListener (accion);
		return boton;
	}

	static void Prefabs ()
	{
		// Explosion is registered first because Bloque reads it, along with the four effect
		// prefabs made next.
		prefabs ["Explosion"] = Motor.Asset (Objeto ("Explosion", 0, 0, 1, 1, null, typeof (Destruirportiempo)));
		// The five pickups are white, tagged Potenciador, and move at speed 8 on non-kinematic,
		// gravity-free bodies.
		foreach (var efecto in new[] { "EfectoParar", "EfectoDisparo", "EfectoVelocidad", "Efectotamaño", "Cerveza" }) {
			var go = Solido (efecto, 0, 0, 0.5f, 0.5f, "Potenciador", Color.white, typeof (Potenciadores), typeof (Mover), typeof (Girar));
			if (efecto == "EfectoParar") go.AddComponent<Efectoaumentatamañobarra> ();
			Cuerpo (go, false);
			go.GetComponent<Mover> ().speed = 8f;
			prefabs [efecto] = Motor.Asset (go);
		}
		foreach (var disparo in new[] { "Bolt", "BoltEnemy" }) {
			var go = Solido (disparo, 0, 0, 0.3f, 0.3f, "Untagged", Color.red, typeof (Mover), typeof (ScriptDisparo));
			Cuerpo (go, false);
			// The player's Bolt moves at 20, twice the speed of BoltEnemy at 10.
			go.GetComponent<Mover> ().speed = disparo == "Bolt" ? 20f : 10f;
			prefabs [disparo] = Motor.Asset (go, disparo);
		}
		// This block is built while prefabs has no "Bloque" key, so its Bloquenormal is null.
		prefabs ["Bloque"] = Motor.Asset (Bloque ("Bloque", 0, 0, null));
		// These are built after the line above, so each one's Bloquenormal is the Bloque prefab.
		foreach (var recurso in new[] { "Bloque", "Bloquerojo", "Bloquecélula" })
			Motor.Asset (Bloque (recurso, 0, 0, null), recurso);
		foreach (var frase in frases)
			Motor.Asset (Clip (frase), frase);
	}

	static GameObject Bloque (string nombre, float x, float y, Transform bloques)
	{
		// Only Bloque2golpes gets its own tag, and every other kind is tagged Bloque. Colour:
		// Bloquerojo is red, Bloque is blue, and all others are white. Every block is 2 by 1.
		var go = Solido (nombre, x, y, 2, 1, nombre == "Bloque2golpes" ? nombre : "Bloque", nombre == "Bloquerojo" ? Color.red : nombre == "Bloque" ? Color.blue : Color.white, typeof (Bloques));
		go.transform.SetParent (bloques);
		var b = go.GetComponent<Bloques> ();
		b.efectoParticulas = b.efectoParticulas2golpes = prefabs ["Explosion"];
		b.efectoparar = prefabs ["EfectoParar"];
		b.efectodisparo = prefabs ["EfectoDisparo"];
		b.efectotamaño = prefabs ["Efectotamaño"];
		b.EfectoVelocidad = prefabs ["EfectoVelocidad"];
		// ContainsKey guards the one call made before the Bloque prefab exists.
		b.Bloquenormal = prefabs.ContainsKey ("Bloque") ? prefabs ["Bloque"] : null;
		// Cuerpo returns the Rigidbody, so .gameObject gets back to the object to add the
		// component. The body is non-kinematic, so the physics step can move it.
		if (nombre == "Bloqueesquivador") Cuerpo (go, false).gameObject.AddComponent<Bloqueesquivador> ();
		if (nombre == "Bloqueinstanciador") go.AddComponent<Bloqueinstanciador> ();
		if (nombre == "Bloquecélula") go.AddComponent<Bloquecélula> ();
		if (nombre == "Bloquerojo") go.AddComponent<Bloquerojo> ();
		return go;
	}

	/// <summary>
	/// Lasers are 3 by 1. Names that start with LáserNegro, including LáserNegroB, are black; the
	/// rest are white.
	/// </summary>
	static GameObject Laser (string nombre, float x, float y, Type tipo, Transform padre = null)
	{
		var go = Solido (nombre, x, y, 3, 1, "Untagged", nombre.StartsWith ("LáserNegro") ? Color.black : Color.white, tipo);
		// As triggers, lasers send OnTriggerEnter and OnTriggerExit instead of bouncing bodies.
		go.GetComponent<Collider> ().isTrigger = true;
		go.transform.SetParent (padre);
		return go;
	}

	static void Portal (string nombre, float x, float y, string tag, int capa, Transform padre)
	{
		var go = Solido (nombre, x, y, 1, 1, tag, Color.blue, typeof (ScriptPortales));
		go.GetComponent<Collider> ().isTrigger = true;
		// The caller supplies the layer number: 18 for Portal1, 19 for Portal2.
		go.layer = capa;
		go.transform.SetParent (padre);
	}

	static void Torete (string nombre, float x, float y)
	{
		// Torete gets the Enemigos tag and a non-kinematic body. The Boca child sits one unit
		// below it.
		var go = Solido (nombre, x, y, 1, 1, "Enemigos", Color.green, typeof (ToreteEnemigo), typeof (AnimacionTorete), typeof (Animator), typeof (AudioSource));
		Cuerpo (go, false);
		var torete = go.GetComponent<ToreteEnemigo> ();
		torete.Cerveza = prefabs ["Cerveza"];
		torete.explosion = prefabs ["Explosion"];
		torete.BocaTorete = Objeto ("Boca", x, y - 1, 1, 1, go.transform).transform;
	}

	/// <summary>
	/// Creates one kind at its spot. Only kinds that fall through to Bloque go under the Bloques
	/// parent; the others are made at the root.
	/// </summary>
	static void Tipo (string nombre, Vector3 sitio, Transform bloques)
	{
		float x = sitio.x, y = sitio.y;
		switch (nombre) {
		// Bloquesirrompibles is a plain solid tagged Estructura, without the Bloques component.
		case "Bloquesirrompibles":
			Solido (nombre, x, y, 2, 1, "Estructura", Color.black);
			break;
		case "Láser":
			Laser (nombre, x, y, typeof (Lasernoretorno));
			break;
		case "SistemaLáseres":
			// A mirrored pair plus a second pair 8 units higher. At sitios[0] (-5, 8), as in Nivel
			// 7, the white lasers are at (-5, 8) and (-5, 16), and the black ones at (5, 8) and
			// (5, 16).
			var sistema = new GameObject (nombre).transform;
			Laser ("LáserBlanco", x, y, typeof (SistemaLáseres), sistema);
			Laser ("LáserNegro", -x, y, typeof (SistemaLáseres), sistema);
			Laser ("LáserBlancoB", x, y + 8, typeof (SistemaLáseresB), sistema);
			Laser ("LáserNegroB", -x, y + 8, typeof (SistemaLáseresB), sistema);
			break;
		case "Portales":
			var portales = new GameObject (nombre).transform;
			Portal ("Portal1", x, y, "PortalVertical", 18, portales);
			// Only Portal1 uses the spot. Portal2 always sits at (8, 14).
			Portal ("Portal2", 8, 14, "PortalHorizontal", 19, portales);
			break;
		case "LáserMortal":
			// LáserMortal ignores its spot and always sits at (-9, 2).
			Solido (nombre, -9, 2, 0.3f, 2, "Untagged", Color.red, typeof (LáserMortal));
			break;
		default:
			// Any name starting with "torete" becomes an enemy. Everything else becomes a block,
			// such as Bloquevelocidad or Bloqueparar.
			if (nombre.StartsWith ("torete")) Torete (nombre, x, y);
			else Bloque (nombre, x, y, bloques);
			break;
		}
	}

	// Every level and Bonus: walls, floor, paddle and ball, blocks, the game manager and its texts.
	static void Nivel (string[] nivel)
	{
		new GameObject ("Directional Light").AddComponent<Light> ();
		// Columns at x = ±15 and the roof at y = 20, each 1 thick, enclose the field. The 31-wide
		// roof and floor reach x = ±15.5.
		Solido ("Columna izquierda", -15, 10, 1, 22, "Estructura", Color.black);
		Solido ("Columna derecha", 15, 10, 1, 22, "Estructura", Color.black);
		Solido ("Tejado", 0, 20, 31, 1, "Estructura", Color.black);
		var suelo = Solido ("Plane", 0, 0, 31, 1, "Suelo", Color.blue, typeof (Suelo)).GetComponent<Suelo> ();
		// Four touch areas. Only indices 2 and 3, the arrows, are given to the paddle below.
		var toques = new[] { "ImageIzquierda", "ImageDerecha", "FlechaIzquierda", "FlechaDerecha" }
			.Select (n => Objeto (n, 0, 0, 1, 1, null, typeof (ElementoInteractivo)).GetComponent<ElementoInteractivo> ()).ToArray ();

		// The two AudioSources are read back by index: fuentes[0] is audiosource and fuentes[1] is
		// audiosource2.
		var barra = Solido ("Barra", 0, 2, 4, 0.5f, "Untagged", Color.white, typeof (Barra), typeof (AudioSource), typeof (AudioSource));
		Cuerpo (barra, true);
		Objeto ("NuevaBarra", 0, 2, 4, 0.5f, barra.transform, typeof (MeshRenderer)).GetComponent<MeshRenderer> ().sharedMaterial = new Material (Shader.Find ("Standard"));
		// The firing point starts at (0, 3), where the ball also starts.
		var punto = Objeto ("Disparo", 0, 3, 1, 1, barra.transform).transform;
		var pelota = Solido ("Pelota", 0, 3, 1, 1, "Untagged", Color.white, typeof (Pelota), typeof (SonidosPelota), typeof (AudioSource), typeof (AudioSource), typeof (AudioSource));
		// The ball starts as a child of the paddle.
		pelota.transform.SetParent (barra.transform);
		var sonidos = pelota.GetComponents<AudioSource> ();
		// The ball's three sources get Muerte, Punto and Rebote, in the order they were added.
		for (int i = 0; i < 3; i++) sonidos [i].clip = Clip (new[] { "Muerte", "Punto", "Rebote" } [i]);

		var bloques = new GameObject ("Bloques").transform;
		// Every level, including Bonus, has this basic blue block at (-9, 12).
		Bloque ("Bloque", -9, 12, bloques);
		// Each of the level's kinds goes to the matching entry of sitios.
		for (int i = 0; i < nivel.Length; i++) Tipo (nivel [i], sitios [i], bloques);

		var gestor = new GameObject ("Gestor del juego");
		var puntos = gestor.AddComponent<Puntos> ();
		var vidas = gestor.AddComponent<Vidas> ();
		var siguiente = gestor.AddComponent<Siguientenivel> ();
		var fin = gestor.AddComponent<SonidosFinpartida> ();
		gestor.AddComponent<Salirdeljuego> ();
		gestor.AddComponent<Memoriadepotenciadores> ();
		var completado = Texto ("NivelCompletado", "Nivel completado", false);
		var muerte = Texto ("Muerte", "Has perdido", false);
		puntos.textoPuntos = Texto ("Puntos", "");
		Texto ("Vidas", "");
		Texto ("ConfirmaciónSalida", "¿Salir? S: sí, V: volver");
		// The Reiniciar button calls Vidas.Reiniciar directly.
		Boton ("Reiniciar", null, true, vidas.Reiniciar);

		var b = barra.GetComponent<Barra> ();
		var fuentes = barra.GetComponents<AudioSource> ();
		b.pelota = pelota.GetComponent<Pelota> ();
		b.velocidad = 20f;
		b.trigger = punto;
		b.Bolt = prefabs ["Bolt"];
		// Index 2 is FlechaIzquierda and index 3 is FlechaDerecha, from the array order above.
		b.botonizquierda = toques [2];
		b.botonderecha = toques [3];
		b.audiosource = fuentes [0];
		b.audiosource2 = fuentes [1];
		b.potenciador = Clip ("Potenciador");
		b.sonidodisparo = Clip ("Disparo");
		var p = pelota.GetComponent<Pelota> ();
		// The ball's Rigidbody is created kinematic, so the physics step never moves or bounces
		// it.
		p.rig = Cuerpo (pelota, true);
		p.barra = barra.transform;
		p.trigger = punto;
		suelo.vidas = vidas;
		suelo.ladrillos = new Material (Shader.Find ("Standard")) { color = new Color (0.6f, 0.3f, 0.1f) };
		puntos.nivelcompletado = completado.gameObject;
		puntos.textonivel = completado;
		puntos.pelota = p;
		// Puntos and Vidas share the same Siguientenivel and SonidosFinpartida instances.
		puntos.siguientenivel = vidas.siguientenivel = siguiente;
		puntos.sonidosfinpartida = vidas.sonidosfinpartida = fin;
		vidas.textoMuerte = muerte.gameObject;
		siguiente.retrasodecarga = 2f;
		fin.audiosource = gestor.AddComponent<AudioSource> ();
		fin.completado = Clip ("Completado");
		fin.perdido = Clip ("Perdido");
	}

	static void Portada ()
	{
		var musica = new GameObject ("Música");
		musica.AddComponent<AudioSource> ();
		var m = musica.AddComponent<Musica> ();
		musica.AddComponent<VelocidadMusica> ();
		m.Portal = Clip (pistas [0]);
		m.SnakeWay = Clip (pistas [1]);
		m.Cyriak = Clip (pistas [2]);
		m.Arcadia = Clip (pistas [3]);
		m.DoesntWork = Clip (pistas [4]);
		m.ScanLines = Clip (pistas [5]);
		new GameObject ("Directional Light").AddComponent<Light> ();

		var gestor = new GameObject ("Gestor del juego");
		var puntos = gestor.AddComponent<Puntos> ();
		// Only on Portada is salir set to true.
		gestor.AddComponent<Salirdeljuego> ().salir = true;
		var empezar = gestor.AddComponent<Empezarpartida> ();
		var bloques = new GameObject ("Bloques");
		// The title is parented under the Bloques object, which Empezarpartida gets as
		// Textobloques.
		Texto ("Título", "Breakout").transform.SetParent (bloques.transform);
		new GameObject ("Decoración");
		puntos.textoPuntos = Texto ("Puntos", "");
		empezar.pantalla = Objeto ("Pantalla", 0, 0, 1, 1, null, typeof (ElementoInteractivo)).GetComponent<ElementoInteractivo> ();
		empezar.Textobloques = bloques;

		var botones = new GameObject ("Todoslosbotones");
		empezar.TodosLosBotones = botones;
		var niveles = Objeto ("Niveles", 0, 0, 1, 1, botones.transform, typeof (Animator));
		// Seventeen buttons, in this order: Nivel 1 to Nivel 15, Ayuda, Bonus.
		foreach (var nombre in Enumerable.Range (1, 15).Select (n => "Nivel " + n).Concat (new[] { "Ayuda", "Bonus" })) {
			// Only Nivel 1, Ayuda and Bonus start out interactable, since they are the only names
			// that are Nivel 1 or do not start with "Nivel".
			var boton = Boton (nombre, niveles.transform, nombre == "Nivel 1" || !nombre.StartsWith ("Nivel"));
			// Each button loads through its own Scriptdeboton's Cargar.
			boton.onClick.AddListener (boton.gameObject.AddComponent<Scriptdeboton> ().Cargar);
		}
		var estado = Objeto ("Estado1", 0, 0, 1, 1, new GameObject ("EstadosMenu").transform, typeof (IndicadorEstados)).GetComponent<IndicadorEstados> ();
		// VerNivel1 starts interactable and VerNivel7 does not. Each one gets a Scriptdeboton that
		// is not hooked to its click.
		foreach (var flecha in new[] { "VerNivel1", "VerNivel7" }) {
			var boton = Boton (flecha, botones.transform, flecha == "VerNivel1");
			boton.gameObject.AddComponent<Scriptdeboton> ();
			boton.onClick.AddListener (boton.gameObject.AddComponent<VerMasNiveles> ().VerMas);
			// VerMas runs before the indicator call because it was added first. The cast gives the
			// conditional a delegate type, since two method groups alone have none.
			boton.onClick.AddListener (flecha == "VerNivel1" ? (Action)estado.PulsarIzquierda : estado.PulsarFlechaderecha);
		}
		Texto ("ConfirmaciónSalida", "¿Salir?");
		// On Portada this button has no listeners.
		Boton ("Reiniciar", null, true);
	}

	static void Ayuda ()
	{
		// These are plain objects with no collider or renderer, so they only mark the layout.
		Objeto ("Columna izquierda", -15, 10, 1, 22, null);
		Objeto ("Columna derecha", 15, 10, 1, 22, null);
		Objeto ("Tejado", 0, 20, 31, 1, null);
		Objeto ("Plane", 0, 0, 31, 1, null);
		new GameObject ("Bloques");
		var explicacion = new GameObject ("Gestor del juego").AddComponent<Explicación> ();
		// Help buttons: the first fifteen form rows of five, and Pelota and Barra sit below. For i
		// = 7, x = -10 + 2·5 = 0 and y = 16 - 1·4 = 12. Pelota (i = 15) is at (0, 5) and Barra (i
		// = 16) at (0, 4).
		for (int i = 0; i < ayudas.Length; i++) {
			// The action is copied to a local because a lambda that captured i would read
			// ayudas[17] once the loop ends.
			var accion = ayudas [i].Value;
			var boton = Boton (ayudas [i].Key, null, true, () => accion (explicacion));
			boton.transform.position = i < 15 ? new Vector3 (-10 + i % 5 * 5, 16 - i / 5 * 4, 0) : new Vector3 (0, 20 - i, 0);
		}
		// These lookups find the help buttons made above by their names in ayudas, then add bodies
		// and behaviours to them.
		Cuerpo (GameObject.Find ("Bloqueesquivador"), false).gameObject.AddComponent<Bloqueesquivador> ();
		Cuerpo (GameObject.Find ("toretebasico"), false).gameObject.AddComponent<ToretePantallaAyuda> ();
		var instanciador = GameObject.Find ("Bloqueinstanciador");
		instanciador.AddComponent<MeshRenderer> ().sharedMaterial = new Material (Shader.Find ("Standard"));
		instanciador.AddComponent<Bloqueinstanciador> ();
		// The explanation panel closes itself through SalirdeExplicación, and the explanation text
		// is its child.
		var panel = Boton ("BotónExplicación", null, true, explicacion.SalirdeExplicación);
		Texto ("TextoExplicacion", "").transform.SetParent (panel.transform);
		Boton ("BotónPrimeraVez", null, true, explicacion.EntradoPrimeraVez);
		var portada = Boton ("Portada", null, true);
		portada.onClick.AddListener (portada.gameObject.AddComponent<Scriptdeboton> ().Cargar);
	}

	static void Ejemplos ()
	{
		// The camera is tagged MainCamera. The two example components are each put on a new,
		// otherwise empty object.
		new GameObject ("Main Camera") { tag = "MainCamera" }.AddComponent<Camera> ();
		new GameObject ("HueCube").AddComponent<HueCube> ();
		new GameObject ("HighlightNearestFace").AddComponent<HighlightNearestFace> ();
	}
}

/*
 * Checks the special level pieces by playing scenes through Partida and asserting on lives,
 * points, names, colours and colliders. Partida.Golpear fires the ball straight up into a named
 * object, and Partida.Seguir steers the paddle under a moving one. Partida.Empezar resets Puntos
 * and sets three lives, so each count below is measured from that start. CruzarPortal rebuilds
 * Nivel 12 for each portal case before the ball is launched.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The Toretes, the special blocks, the lasers and the portals.
public class NivelesTest
{
	[Fact]
	public void ElToreteIntermedioGolpeadoCaeAlSueloYDaCuatroPuntos ()
	{
		Partida.Empezar ("Nivel 13");
		// 20 frames after launch the ball has hit the Torete, which plays ToreteGolpeado and turns
		// on gravity.
		Partida.Orden ("esperar 1 LeftControl", "esperar 20");
		Assert.True (Partida.Dijo ("animacion toreteintermedio: ToreteGolpeado"));
		Assert.True (Partida.De<Rigidbody> ("toreteintermedio").useGravity);
		// 180 frames later it has fallen away and given four points.
		Partida.Orden ("esperar 180");
		Assert.Null (GameObject.Find ("toreteintermedio"));
		Assert.Equal (4, Puntos.puntos);
	}

	[Fact]
	public void LaCervezaQuitaUnaVidaYLosToretesGolpeadosMuerenOCaen ()
	{
		Partida.Empezar ("Nivel 10");
		Partida.Orden ("esperar 51");
		// Keeps the paddle 1.5 left of the falling Cerveza until a life is lost; Seguir fails
		// after 500 frames.
		Partida.Seguir ("Cerveza(Clone)", () => Vidas.vidas == 2, 1.5f);
		// Three points come from this hit alone.
		Partida.Golpear ("toretebasico");
		Assert.Equal (3, Puntos.puntos);
		Partida.Empezar ("Nivel 14");
		Partida.Orden ("esperar 60");
		Partida.Golpear ("toreteavanzado");
		Assert.True (Partida.De<Rigidbody> ("toreteavanzado").useGravity);
		// Taken once the hit Torete is falling; 20 frames of RightArrow must not move it, checked
		// to three decimals.
		float x = Partida.Donde ("toreteavanzado").x;
		Partida.Orden ("esperar 20 RightArrow");
		Assert.Equal (x, Partida.Donde ("toreteavanzado").x, 3);
		Partida.Orden ("esperar 40");
		Assert.Equal (5, Puntos.puntos);
	}

	[Fact]
	public void ElInstanciadorCreaBloquesYElRojoDisparaALaBarra ()
	{
		Partida.Empezar ("Nivel 11");
		Partida.Orden ("esperar 1");
		// The instancing block may make either kind of child, so either name is accepted; it must
		// be parented under Bloques.
		var hijo = GameObject.Find ("Bloqueinstanciado(Clone)") ?? GameObject.Find ("Bloquerojo(Clone)");
		Assert.Equal ("Bloques", hijo.transform.parent.name);
		Partida.Empezar ("Nivel 1");
		// A red block is placed by hand at (1.5, 9, 0); one frame later its shot exists.
		Object.Instantiate (Resources.Load ("Bloquerojo"), new Vector3 (1.5f, 9, 0), Quaternion.identity);
		Partida.Orden ("esperar 1");
		Assert.NotNull (GameObject.Find ("BoltEnemy(Clone)"));
		// 40 frames on, the shot has cost one of the three lives.
		Partida.Orden ("esperar 40");
		Assert.Equal (2, Vidas.vidas);
	}

	[Fact]
	public void LaCelulaCreceYSeDivide ()
	{
		Partida.Empezar ("Bonus");
		var celula = GameObject.Find ("Bloquecélula");
		Partida.Orden ("esperar 100");
		// Growth on either axis counts.
		Assert.True (celula.transform.localScale.x > 1f || celula.transform.localScale.y > 1f);
		Partida.Orden ("esperar 800");
		Assert.Null (GameObject.Find ("Bloquecélula"));
		// The original is gone and exactly two clones tagged Bloque remain.
		Assert.Equal (2, GameObject.FindGameObjectsWithTag ("Bloque").Count (b => b.name == "Bloquecélula(Clone)"));
	}

	[Fact]
	public void ElEsquivadorHuyeDeLaPelotaYVuelveASuSitio ()
	{
		Partida.Empezar ("Nivel 8");
		Partida.Orden ("esperar 5");
		// (-5, 8, 0) is the block's resting spot: five frames in it has moved, and 100 frames
		// after the paddle moves it is back exactly.
		Assert.NotEqual (new Vector3 (-5, 8, 0), Partida.Donde ("Bloqueesquivador"));
		Partida.Orden ("esperar 40 RightArrow", "esperar 100");
		Assert.Equal (new Vector3 (-5, 8, 0), Partida.Donde ("Bloqueesquivador"));
	}

	[Fact]
	public void ElLaserSeVuelveRojoYSolidoTrasCruzarlo ()
	{
		Partida.Empezar ("Nivel 6");
		var laser = Partida.De<Collider> ("Láser");
		Partida.Orden ("esperar 1 LeftControl", "esperar 15");
		// 15 frames after launch the ball has crossed: the laser is red but still a trigger, and 8
		// frames later it is solid.
		Assert.Equal (Color.red, Partida.De<MeshRenderer> ("Láser").sharedMaterial.color);
		Assert.True (laser.isTrigger);
		Partida.Orden ("esperar 8");
		Assert.False (laser.isTrigger);
	}

	[Fact]
	public void ElSistemaDeLaseresIntercambiaBlancoYNegro ()
	{
		Partida.Empezar ("Nivel 7");
		var blanco = GameObject.Find ("LáserBlanco");
		var negro = GameObject.Find ("LáserNegro");
		Partida.Orden ("esperar 1 LeftControl", "esperar 30");
		// The same objects are held, so the swap renames them: the former white is now LáserNegro,
		// black and solid, and the former black a trigger LáserBlanco.
		Assert.Equal ("LáserNegro", blanco.name);
		Assert.Equal (Color.black, blanco.GetComponent<MeshRenderer> ().sharedMaterial.color);
		Assert.Equal ("LáserBlanco", negro.name);
		Assert.True (negro.GetComponent<Collider> ().isTrigger);
		Assert.False (blanco.GetComponent<Collider> ().isTrigger);
		var blancoB = GameObject.Find ("LáserBlancoB");
		// The B pair is swapped by a direct hit; a fresh Find then returns the other object, now
		// named LáserBlancoB.
		Partida.Golpear ("LáserBlancoB");
		Partida.Orden ("esperar 8");
		Assert.Equal ("LáserNegroB", blancoB.name);
		Assert.Equal (Color.black, blancoB.GetComponent<MeshRenderer> ().sharedMaterial.color);
		Assert.True (GameObject.Find ("LáserBlancoB").GetComponent<Collider> ().isTrigger);
		Assert.False (blancoB.GetComponent<Collider> ().isTrigger);
	}

	[Fact]
	public void ElLaserMortalCuestaUnaVidaAlTocarLaBarra ()
	{
		Partida.Empezar ("Nivel 15");
		// Holding LeftArrow for 20 frames brings the paddle into the deadly laser.
		Partida.Orden ("esperar 20 LeftArrow");
		Assert.Equal (2, Vidas.vidas);
	}

	// Portal1 and Portal2 with the given tags and exit layer; the ball enters Portal1 up-left.
	static Rigidbody CruzarPortal (string entrada, string salida, int capa)
	{
		Partida.Empezar ("Nivel 12");
		GameObject.Find ("Portal1").tag = entrada;
		GameObject.Find ("Portal2").tag = salida;
		GameObject.Find ("Portal2").layer = capa;
		// 14 frames after launch the ball has come out of Portal2.
		Partida.Orden ("esperar 1 LeftControl", "esperar 14");
		return Partida.De<Rigidbody> ("Pelota");
	}

	[Fact]
	public void ElPortalSacaLaPelotaPorElOtroSegunSuOrientacion ()
	{
		// Layer 19 gives exit velocity (16, 16) and layer 18 gives (16, -16). A vertical exit
		// turns x to -16, and a horizontal entry into a vertical exit gives (16, -16).
		var pelota = CruzarPortal ("PortalVertical", "PortalHorizontal", 19);
		Assert.Equal (new Vector3 (16, 16, 0), pelota.velocity);
		Assert.InRange (pelota.position.x, 8f, 8.4f);
		Assert.InRange (pelota.position.y, 15.4f, 15.8f);
		pelota = CruzarPortal ("PortalVertical", "PortalHorizontal", 18);
		Assert.Equal (new Vector3 (16, -16, 0), pelota.velocity);
		Assert.InRange (pelota.position.y, 12.2f, 12.6f);
		pelota = CruzarPortal ("PortalVertical", "PortalVertical", 19);
		Assert.Equal (new Vector3 (-16, 16, 0), pelota.velocity);
		Assert.InRange (pelota.position.x, 6.2f, 6.6f);
		pelota = CruzarPortal ("PortalHorizontal", "PortalHorizontal", 19);
		Assert.InRange (pelota.position.y, 15.4f, 15.8f);
		pelota = CruzarPortal ("PortalHorizontal", "PortalVertical", 19);
		Assert.Equal (new Vector3 (16, -16, 0), pelota.velocity);
		Assert.InRange (pelota.position.x, 9.4f, 9.8f);
	}
}

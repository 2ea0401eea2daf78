/*
 * Plays levels through the Partida helper and checks what follows. Each test starts a scene with
 * Empezar, drives it with Orden steps (waits with held keys, touches, clicks) or with Golpear. It
 * then asserts on object positions and velocities, on static counters such as Puntos.puntos,
 * Vidas.vidas, Pelota.PorDisparar and the Memoriadepotenciadores flags, and on the lines the stub
 * engine reported, read through Dijo and Salida. The stub advances every frame by a fixed 0.02
 * seconds, so wait counts give fixed game times. The counters are static, so each check sees
 * everything done earlier in the same test.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The paddle, ball, blocks and score, power-ups, lives, projectiles, touch.
public class JuegoTest
{
	[Fact]
	public void LaBarraSeMueveEntreLasColumnasYDisparaConElPotenciador ()
	{
		Partida.Empezar ("Nivel 1");
		Partida.Orden ("esperar 10 RightArrow");
		// Ten frames of 0.02 s at the paddle's speed of 20 (asserted in a later test) give 4
		// units, and the waiting ball rides along the same 4.
		Assert.Equal (4f, Partida.Donde ("Barra").x, 3);
		Assert.Equal (4f, Partida.Donde ("Pelota").x, 3);
		Partida.Orden ("esperar 40 RightArrow");
		// Fifty frames in all would carry the paddle to 20, so 12.5 is where the right column
		// stops it.
		Assert.Equal (12.5f, Partida.Donde ("Barra").x, 3);
		Partida.Empezar ("Nivel 5");
		// In Nivel 5 the second LeftControl must fire a bolt, shown by the Barra's Disparo sound
		// and by the Bolt clone rising above 4 within five frames.
		Partida.Orden ("esperar 1 LeftControl", "esperar 17 LeftArrow", "esperar 50", "esperar 1 LeftControl");
		Assert.True (Partida.Dijo ("sonido Barra: Disparo"));
		var bolt = GameObject.Find ("Bolt(Clone)");
		Partida.Orden ("esperar 5");
		Assert.True (bolt.transform.position.y > 4);
		Partida.SinExcepciones ();
	}

	[Fact]
	public void LaPelotaEsperaEnLaBarraYRebotaEnColumnaYTejado ()
	{
		Partida.Empezar ("Nivel 1");
		var pelota = Partida.De<Rigidbody> ("Pelota");
		Partida.Orden ("esperar 5");
		// Before launch the ball is kinematic and sits exactly at (0,3,0) with the paddle.
		Assert.True (pelota.isKinematic);
		Assert.Equal (new Vector3 (0, 3, 0).ToString (), Partida.Donde ("Pelota").ToString ());
		// LeftAlt frees the ball from its parent and sends it off at (16,16,0).
		Partida.Orden ("esperar 1 LeftAlt");
		Assert.Null (pelota.transform.parent);
		Assert.Equal (new Vector3 (16, 16, 0).ToString (), pelota.velocity.ToString ());
		Partida.Orden ("esperar 55");
		// After 55 more frames both components have flipped sign, one bounce off a column and one
		// off the roof, hence exactly two Rebote lines.
		Assert.Equal (new Vector3 (-16, -16, 0).ToString (), pelota.velocity.ToString ());
		Assert.Equal (2, Partida.Salida.Count (l => l == "sonido Pelota: Rebote"));
	}

	[Fact]
	public void LaPelotaRompeElBloqueYElNivelVacioPasaAlSiguiente ()
	{
		Partida.Empezar ("Nivel 1");
		// The paddle moves left for 25 frames and the ball is launched into the only Bloque, which
		// scores 1 and completes the level.
		Partida.Orden ("esperar 25 LeftArrow", "esperar 1 LeftControl", "esperar 40");
		Assert.True (Partida.Dijo ("sonido Pelota: Rebote"));
		Assert.Null (GameObject.Find ("Bloque"));
		Assert.Equal ("Puntos: 1", Partida.De<Text> ("Puntos").text);
		Assert.True (Partida.Dijo ("texto NivelCompletado: Nivel completado"));
		Assert.True (Partida.Dijo ("sonido Gestor del juego: Completado"));
		// A hundred frames after completion the next scene, Nivel 2, is running.
		Partida.Orden ("esperar 100");
		Assert.Equal ("Nivel 2", Partida.Escena);
	}

	[Fact]
	public void CadaBloqueDaSusPuntos ()
	{
		Partida.Empezar ("Nivel 2");
		// Bloque2golpes takes two hits, so the first Golpear scores nothing.
		Partida.Golpear ("Bloque2golpes");
		Assert.Equal (0, Puntos.puntos);
		// A Bolt clone placed 0.7 below the block's clone with a 270 degree turn about x strikes
		// it within 10 frames, and that second hit is worth 2.
		Object.Instantiate (Partida.De<Barra> ("Barra").Bolt, Partida.Donde ("Bloque(Clone)") - new Vector3 (0, 0.7f, 0), Quaternion.Euler (270, 0, 0));
		Partida.Orden ("esperar 10");
		Assert.Equal (2, Puntos.puntos);
		Partida.Empezar ("Nivel 11");
		Partida.Orden ("esperar 60");
		// After 60 frames Nivel 11 holds 4 blocks under Bloques.
		Assert.Equal (4, GameObject.Find ("Bloques").transform.childCount);
		Partida.Golpear ("Bloque");
		Partida.Golpear ("Bloqueaumentatamañobarra");
		Partida.Golpear ("Bloqueinstanciador");
		Assert.Equal (5, Puntos.puntos);
		// Bloqueinstanciador leaves one of two possible clones, so the test hits whichever exists;
		// it adds no points, yet clearing it completes the level.
		Partida.Golpear (GameObject.Find ("Bloquerojo(Clone)") != null ? "Bloquerojo(Clone)" : "Bloqueinstanciado(Clone)");
		Assert.Equal (5, Puntos.puntos);
		Assert.True (Partida.Dijo ("texto NivelCompletado: Nivel completado"));
	}

	[Fact]
	public void LosBloquesDeLaPelotaLaAceleranYLaAgrandan ()
	{
		Partida.Empezar ("Nivel 9");
		Partida.Orden ("esperar 1 LeftControl", "esperar 14");
		// From the (16,16,0) launch, the expected (-16,-24,0) keeps 16 across and raises the
		// vertical speed by half, from 16 to 24.
		Assert.Equal (new Vector3 (-16, -24, 0).ToString (), Partida.De<Rigidbody> ("Pelota").velocity.ToString ());
		Partida.Empezar ("Bonus");
		Partida.Orden ("esperar 1 LeftControl", "esperar 14");
		// In the Bonus scene the ball's block doubles its scale to 2 on every axis.
		Assert.Equal (Vector3.one * 2, GameObject.Find ("Pelota").transform.localScale);
	}

	[Fact]
	public void ElPotenciadorRecogidoTiñeLaBarraHastaLaSiguienteEscena ()
	{
		Partida.Empezar ("Nivel 4");
		Partida.Orden ("esperar 1 LeftControl", "esperar 17 LeftArrow", "esperar 50");
		// Catching the stop pickup sets its flag and tints the paddle yellow; loading Nivel 5 must
		// clear the flag again.
		Assert.True (Memoriadepotenciadores.EfectoDeParada);
		Assert.True (Partida.Dijo ("sonido Barra: Potenciador"));
		Assert.Equal (Color.yellow, Partida.De<MeshRenderer> ("NuevaBarra").sharedMaterial.color);
		Partida.Orden ("esperar 100");
		Assert.Equal ("Nivel 5", Partida.Escena);
		Assert.False (Memoriadepotenciadores.EfectoDeParada);
	}

	[Fact]
	public void CadaPotenciadorHaceLoSuyoYSeBorraAlPerderLaPelota ()
	{
		Partida.Empezar ("Nivel 1");
		var bloque = Partida.De<Bloques> ("Bloque");
		var barra = Partida.De<Barra> ("Barra");
		// Each pickup is dropped at (1.5, 6, 0) with 30 frames to reach the paddle; the speed
		// pickup is dropped twice.
		foreach (var efecto in new[] { bloque.efectoparar, bloque.efectodisparo, bloque.EfectoVelocidad, bloque.EfectoVelocidad, bloque.efectotamaño }) {
			Object.Instantiate (efecto, new Vector3 (1.5f, 6, 0), Quaternion.identity);
			Partida.Orden ("esperar 30");
		}
		Assert.True (Memoriadepotenciadores.EfectoDeParada && Memoriadepotenciadores.EfectoDeDisparo && Memoriadepotenciadores.EfectoDeVelocidad);
		// Two speed pickups take the paddle from 20 to 45, and the size pickup widens it from 4 to
		// 4.8, a factor of 1.2.
		Assert.Equal (45f, barra.velocidad, 3);
		Assert.Equal (4.8f, barra.transform.localScale.x, 3);
		// Losing the ball costs a life, 3 to 2, and undoes every effect: all flags off, speed 20,
		// width 4, colour white.
		Partida.Orden ("esperar 1 LeftAlt", "esperar 110");
		Assert.Equal (2, Vidas.vidas);
		Assert.False (Memoriadepotenciadores.EfectoDeParada || Memoriadepotenciadores.EfectoDeDisparo || Memoriadepotenciadores.EfectoDeVelocidad);
		Assert.Equal (20f, barra.velocidad, 3);
		Assert.Equal (4f, barra.transform.localScale.x, 3);
		Assert.Equal (Color.white, Partida.De<MeshRenderer> ("NuevaBarra").sharedMaterial.color);
	}

	static System.Collections.Generic.List<Color> Colores (int frames)
	{
		var colores = new System.Collections.Generic.List<Color> ();
		for (int i = 0; i < frames; i++) {
			// One sample after each single-frame wait, read from NuevaBarra's shared material, so
			// a tint that cycles shows up as changing values.
			Partida.Orden ("esperar 1");
			colores.Add (Partida.De<MeshRenderer> ("NuevaBarra").sharedMaterial.color);
		}
		return colores;
	}

	[Fact]
	public void ConDosPotenciadoresLaBarraAlternaDosColoresYConTresPasaPorLosTres ()
	{
		Partida.Empezar ("Nivel 12");
		// The ball glances off Bloqueparar's side and flies off while its pickup falls.
		Partida.Lanzar (-1.6f, "LeftAlt");
		Partida.Seguir ("EfectoParar(Clone)", () => Memoriadepotenciadores.EfectoDeParada);
		Partida.Seguir ("Pelota", () => Pelota.PorDisparar);
		Assert.True (Partida.De<Rigidbody> ("Pelota").isKinematic);
		Assert.Equal (Partida.Donde ("Disparo").ToString (), Partida.Donde ("Pelota").ToString ());
		Partida.Lanzar (5.6f, "LeftAlt");
		Partida.Seguir ("Pelota", () => Pelota.PorDisparar);
		// A pickup that falls on the waiting ball bounces off it, so the paddle takes it beside the ball.
		Partida.Seguir ("EfectoDisparo(Clone)", () => Memoriadepotenciadores.EfectoDeDisparo, 1.5f);
		var colores = Colores (160);
		// With two effects the samples must include a green below 0.02 and one above 0.9, and none
		// with blue above 0.5.
		Assert.Contains (colores, c => c.g < 0.02f);
		Assert.Contains (colores, c => c.g > 0.9f);
		Assert.DoesNotContain (colores, c => c.b > 0.5f);
		Partida.Lanzar (-12.5f, "LeftAlt");
		Partida.Seguir ("Pelota", () => Pelota.PorDisparar);
		Partida.Seguir ("EfectoVelocidad(Clone)", () => Memoriadepotenciadores.EfectoDeVelocidad, 1.5f);
		colores = Colores (240);
		// A third effect adds a strongly blue sample and one with neither green nor blue, besides
		// a green one; no life is lost along the way.
		Assert.Contains (colores, c => c.b > 0.98f && c.g < 0.02f);
		Assert.Contains (colores, c => c.b < 0.02f && c.g < 0.02f);
		Assert.Contains (colores, c => c.g > 0.9f);
		Assert.Equal (3, Vidas.vidas);
	}

	[Fact]
	public void LaPelotaEnElSueloCuestaUnaVidaYDevuelveBarraYPelota ()
	{
		Partida.Empezar ("Nivel 1");
		Partida.Orden ("esperar 1 LeftAlt", "esperar 5 RightArrow", "esperar 110");
		Assert.True (Partida.Dijo ("sonido Pelota: Muerte"));
		Assert.Equal ("Vidas: 2", Partida.De<Text> ("Vidas").text);
		Assert.True (Pelota.PorDisparar);
		// After the loss the ball waits again at (0,3,0), one unit above the paddle at (0,2,0).
		Assert.Equal (new Vector3 (0, 3, 0), Partida.Donde ("Pelota"));
		Assert.Equal (new Vector3 (0, 2, 0), Partida.Donde ("Barra"));
	}

	[Fact]
	public void SinVidasSeAcabaLaPartidaYVuelveAPortada ()
	{
		Partida.Empezar ("Nivel 4");
		// Three losses take lives from 3 to 0 without ending the game; only the fourth loss, at 0
		// lives, shows Has perdido.
		for (int i = 0; i < 3; i++) Partida.Orden ("esperar 1 LeftAlt", "esperar 110");
		Assert.Equal (0, Vidas.vidas);
		Assert.False (Partida.Dijo ("texto Muerte: Has perdido"));
		Partida.Orden ("esperar 1 LeftAlt", "esperar 110");
		Assert.True (Partida.Dijo ("texto Muerte: Has perdido"));
		Assert.True (Partida.Dijo ("sonido Gestor del juego: Perdido"));
		Assert.Null (GameObject.Find ("Pelota"));
		// Once the game is lost the ball is gone and every Bloque collider has become a trigger.
		Assert.All (GameObject.FindGameObjectsWithTag ("Bloque"), b => Assert.True (b.GetComponent<Collider> ().isTrigger));
		Partida.SinExcepciones ();
		Partida.Orden ("esperar 100");
		Assert.Equal ("Portada", Partida.Escena);
	}

	[Fact]
	public void EnElBonusNoSePierdenVidasYElSueloSeVuelveSolidoCincoSegundos ()
	{
		Partida.Empezar ("Bonus");
		Partida.Orden ("esperar 1 LeftControl", "esperar 100");
		Assert.True (Partida.Dijo ("sonido Pelota: Muerte"));
		// Losing the ball in Bonus plays the death sound but leaves lives at 3.
		Assert.Equal ("Vidas: 3", Partida.De<Text> ("Vidas").text);
		Partida.Orden ("esperar 1 LeftAlt", "esperar 30");
		Assert.Equal ("Estructura", GameObject.Find ("SueloIrrompible").tag);
		// 250 frames of 0.02 s are the five seconds after which Plane can be found again.
		Partida.Orden ("esperar 250");
		Assert.NotNull (GameObject.Find ("Plane"));
	}

	[Fact]
	public void ReiniciarQuitaUnaVidaYSoloLosPuntosDeEsteNivel ()
	{
		Partida.Empezar ("Nivel 1");
		Partida.Orden ("esperar 25 LeftArrow", "esperar 1 LeftControl", "esperar 140");
		Assert.Equal ("Nivel 2", Partida.Escena);
		Partida.Golpear ("Bloque");
		// One point from the Nivel 1 block and one from this block give 2; restarting drops back
		// to 1, keeping only the earlier level's point, and costs a life, 3 to 2.
		Assert.Equal (2, Puntos.puntos);
		Partida.Orden ("esperar 1 Escape", "clic Reiniciar", "esperar 30");
		Assert.Equal (1, Puntos.puntos);
		Assert.Equal (2, Vidas.vidas);
		Assert.NotNull (GameObject.Find ("Bloque"));
	}

	[Fact]
	public void LasExplosionesDuranTresSegundosYLosPotenciadoresCaenGirando ()
	{
		Partida.Empezar ("Nivel 4");
		Partida.Golpear ("Bloqueparar");
		Partida.Orden ("esperar 5");
		var efecto = GameObject.Find ("EfectoParar(Clone)");
		Assert.Equal (new Vector3 (0, -8, 0), efecto.GetComponent<Rigidbody> ().velocity);
		// The falling pickup moves straight down at 8 and spins, so its rotation is no longer the
		// identity.
		Assert.NotEqual (Quaternion.identity.w, efecto.transform.rotation.w);
		Partida.Empezar ("Nivel 2");
		Partida.Golpear ("Bloque");
		// 140 frames are 2.8 s and the explosion still exists; 10 more reach 3 s and it is gone.
		Partida.Orden ("esperar 140");
		Assert.NotNull (GameObject.Find ("Explosion(Clone)"));
		Partida.Orden ("esperar 10");
		Assert.Null (GameObject.Find ("Explosion(Clone)"));
	}

	[Fact]
	public void LasZonasTactilesMuevenLaBarraYLanzanLaPelota ()
	{
		Partida.Empezar ("Nivel 1");
		Partida.Orden ("pulsar FlechaDerecha", "esperar 5", "soltar FlechaDerecha", "esperar 5");
		// Five frames held at 20 units per second move the paddle 2, and the release stops it for
		// the next five.
		Assert.Equal (2f, Partida.Donde ("Barra").x, 3);
		Partida.Orden ("pulsar ImageDerecha", "esperar 1", "soltar ImageDerecha");
		// Touching ImageDerecha launches the ball with a rightward velocity.
		Assert.True (Partida.De<Rigidbody> ("Pelota").velocity.x > 0);
	}
}

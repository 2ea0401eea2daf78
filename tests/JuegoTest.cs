using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Jobs 3 to 7, 16 and 17: paddle, ball, blocks and score, power-ups, lives, projectiles, touch.
public class JuegoTest
{
	[Fact]
	public void LaBarraSeMueveEntreLasColumnasYDisparaConElPotenciador ()
	{
		Partida.Empezar ("Nivel 1");
		Partida.Orden ("esperar 10 RightArrow");
		Assert.Equal (4f, Partida.Donde ("Barra").x, 3);
		Assert.Equal (4f, Partida.Donde ("Pelota").x, 3);
		Partida.Orden ("esperar 40 RightArrow");
		Assert.Equal (12.5f, Partida.Donde ("Barra").x, 3);
		Partida.Orden ("esperar 1 LeftAlt", "esperar 53 LeftArrow");
		Memoriadepotenciadores.EfectoDeDisparo = true;
		Partida.Orden ("esperar 1 LeftControl");
		Assert.True (Partida.Dijo ("sonido Barra: Disparo"));
		Assert.NotNull (GameObject.Find ("Bolt(Clone)"));
		Partida.Orden ("esperar 30");
		Assert.Equal (1, Puntos.puntos);
		Partida.SinExcepciones ();
	}

	[Fact]
	public void LaPelotaEsperaEnLaBarraYRebotaEnColumnaYTejado ()
	{
		Partida.Empezar ("Nivel 1");
		var pelota = Partida.De<Rigidbody> ("Pelota");
		Partida.Orden ("esperar 5");
		Assert.True (pelota.isKinematic);
		Assert.Equal (new Vector3 (0, 3, 0).ToString (), Partida.Donde ("Pelota").ToString ());
		Partida.Orden ("esperar 1 LeftAlt");
		Assert.Null (pelota.transform.parent);
		Assert.Equal (new Vector3 (16, 16, 0).ToString (), pelota.velocity.ToString ());
		Partida.Orden ("esperar 55");
		Assert.Equal (new Vector3 (-16, -16, 0).ToString (), pelota.velocity.ToString ());
		Assert.Equal (2, Partida.Salida.Count (l => l == "sonido Pelota: Rebote"));
	}

	[Fact]
	public void LaPelotaRompeElBloqueYElNivelVacioPasaAlSiguiente ()
	{
		Partida.Empezar ("Nivel 1");
		Partida.Orden ("esperar 25 LeftArrow", "esperar 1 LeftControl", "esperar 40");
		Assert.True (Partida.Dijo ("sonido Pelota: Rebote"));
		Assert.Null (GameObject.Find ("Bloque"));
		Assert.Equal ("Puntos: 1", Partida.De<Text> ("Puntos").text);
		Assert.True (Partida.Dijo ("texto NivelCompletado: Nivel completado"));
		Assert.True (Partida.Dijo ("sonido Gestor del juego: Completado"));
		Partida.Orden ("esperar 100");
		Assert.Equal ("Nivel 2", Partida.Escena);
	}

	[Fact]
	public void CadaBloqueDaSusPuntos ()
	{
		Partida.Empezar ("Nivel 2");
		Partida.Golpear ("Bloque2golpes");
		Assert.Equal (0, Puntos.puntos);
		Partida.Golpear ("Bloque(Clone)");
		Assert.Equal (2, Puntos.puntos);
		Partida.Empezar ("Nivel 11");
		Partida.Orden ("esperar 60");
		Assert.Equal (4, GameObject.Find ("Bloques").transform.childCount);
		Partida.Golpear (GameObject.Find ("Bloquerojo(Clone)") != null ? "Bloquerojo(Clone)" : "Bloqueinstanciado(Clone)");
		Assert.Equal (0, Puntos.puntos);
		Partida.Golpear ("Bloqueinstanciador");
		Assert.Equal (3, Puntos.puntos);
	}
}

/*
 * Drives game scenes through Partida with key presses, clicks and frame waits, then checks engine
 * state and the lines the game wrote to Partida.Salida. It covers the pause prompt, level music
 * and ball sounds, and the help screen. Each test opens with Partida.Empezar, which resets the
 * game's static fields before loading the scene. The assembly runs tests one at a time, so that
 * reset holds for the whole test.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Pause and exit, music and sounds, the help screen.
public class MenusTest
{
	[Fact]
	public void EscapePausaYSSaleAPortadaMientrasVVuelveAlJuego ()
	{
		Partida.Empezar ("Nivel 1");
		// Kept across the return to Portada so the final assertions check this same player, not
		// whichever object is named Música by then.
		var musica = Partida.De<AudioSource> ("Música");
		var luz = Partida.De<Light> ("Directional Light");
		// One frame with Escape held, then 110 plain frames; the asserted light fade to zero needs
		// that wait.
		Partida.Orden ("esperar 1 Escape", "esperar 110");
		Assert.Equal (0f, Time.timeScale);
		Assert.True (Partida.Dijo ("pausa Música"));
		Assert.False (musica.isPlaying);
		Assert.NotNull (GameObject.Find ("ConfirmaciónSalida"));
		Assert.NotNull (GameObject.Find ("Reiniciar"));
		Assert.True (luz.intensity <= 0f);
		Partida.Orden ("esperar 1 V", "esperar 110");
		Assert.Equal (1f, Time.timeScale);
		Assert.True (musica.isPlaying);
		Assert.Null (GameObject.Find ("ConfirmaciónSalida"));
		Assert.Null (GameObject.Find ("Reiniciar"));
		Assert.True (luz.intensity >= 1f);
		// Escape reopens the pause prompt and S leaves for Portada; the copy has to be found right
		// then, while both Música objects exist.
		Partida.Orden ("esperar 1 Escape", "esperar 1 S");
		// Portada's own Música is a copy: the kept player takes its track and the copy stays silent.
		var copia = Motor.Activos ().Last (g => g.name == "Música").GetComponent<AudioSource> ();
		// The switch to Portada is only visible after this extra frame.
		Partida.Orden ("esperar 1");
		Assert.Equal ("Portada", Partida.Escena);
		Assert.Equal ("Portal", musica.clip.name);
		Assert.False (copia.isPlaying);
		Assert.Equal (1f, Time.timeScale);
		// Escape on Portada ends the run: Motor.Terminado is set and fin is the last output line.
		Partida.Orden ("esperar 1 Escape");
		Assert.True (Motor.Terminado);
		Assert.Equal ("fin", Partida.Salida.Last ());
	}

	[Fact]
	public void CadaGrupoDeNivelesTieneSuPistaYLaPelotaSuenaAlChocar ()
	{
		Partida.Empezar ("Nivel 4");
		Assert.True (Partida.Dijo ("sonido Música: SnakeWay"));
		Partida.Empezar ("Nivel 9");
		// LeftControl launches the ball; within 14 frames it has hit something, playing Punto and
		// raising the music pitch to 1.5.
		Partida.Orden ("esperar 1 LeftControl", "esperar 14");
		Assert.True (Partida.Dijo ("sonido Pelota: Punto"));
		Assert.True (Partida.Dijo ("tono Música: 1.5"));
		// After 100 more frames the test expects Muerte and the pitch back at 1.
		Partida.Orden ("esperar 100");
		Assert.True (Partida.Dijo ("sonido Pelota: Muerte"));
		Assert.True (Partida.Dijo ("tono Música: 1"));
	}

	[Fact]
	public void LaAyudaMuestraLosBloquesDesbloqueadosYExplicaElPulsado ()
	{
		Partida.Empezar ("Nivel 8");
		// From Nivel 8, Ayuda has no Bloquevelocidad, so clicking that name brings up no
		// explanation.
		Partida.Orden ("esperar 1 Escape", "esperar 1 S", "esperar 1 LeftControl", "clic Ayuda", "esperar 1", "clic Bloquevelocidad");
		Assert.Equal ("Ayuda", Partida.Escena);
		Assert.Null (GameObject.Find ("Bloquevelocidad"));
		Assert.Null (GameObject.Find ("TextoExplicacion"));
		Partida.Orden ("clic SistemaLáseres");
		Assert.Contains ("Cuando la pelota pasa por el blanco", Partida.De<Text> ("TextoExplicacion").text);
		Partida.Orden ("clic Bloque");
		Assert.StartsWith ("Bloque básico.", Partida.De<Text> ("TextoExplicacion").text);
		// Closing the explanation removes its button; the first-visit button goes the same way.
		Partida.Orden ("clic BotónExplicación");
		Assert.Null (GameObject.Find ("BotónExplicación"));
		Partida.Orden ("clic BotónPrimeraVez", "esperar 1");
		Assert.Null (GameObject.Find ("BotónPrimeraVez"));
		// Ayuda is reopened from Portada to check that the first-visit button stays gone.
		Partida.Orden ("clic Portada", "esperar 1", "esperar 1 LeftControl", "clic Ayuda", "esperar 2");
		Assert.Null (GameObject.Find ("BotónPrimeraVez"));
	}

	[Fact]
	public void ConTodoDesbloqueadoElToreteSeMueveYElInstanciadorNoCrea ()
	{
		Partida.Empezar ("Nivel 15");
		Partida.Orden ("esperar 1 Escape", "esperar 1 S", "esperar 1 LeftControl", "clic Ayuda", "esperar 2");
		Assert.NotNull (GameObject.Find ("LáserMortal"));
		var torete = Partida.Donde ("toretebasico");
		var esquivador = Partida.Donde ("Bloqueesquivador");
		// After 100 frames both the Torete and the dodging block must have left their starting
		// spots.
		Partida.Orden ("esperar 100", "clic toretebasico");
		Assert.NotEqual (torete, Partida.Donde ("toretebasico"));
		Assert.NotEqual (esquivador, Partida.Donde ("Bloqueesquivador"));
		Assert.StartsWith ("Torete. ", Partida.De<Text> ("TextoExplicacion").text);
		Partida.Orden ("clic SistemaLáseres");
		Assert.Contains ("Cuando la pelota o un Torete pasa", Partida.De<Text> ("TextoExplicacion").text);
		// Bloques has no children, so the instancing block in this view created nothing.
		Assert.Equal (0, GameObject.Find ("Bloques").transform.childCount);
		Partida.SinExcepciones ();
	}
}

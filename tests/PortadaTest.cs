/*
 * Checks Portada: the record text, the first press that resets the game and shows the level
 * buttons, and the unlocked and paged level buttons. It also checks the jump to Portada and Bonus
 * after the last level. Each test plays into Portada from a level started with Partida.Empezar.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The title screen and the level select.
public class PortadaTest
{
	[Fact]
	public void ElPrimerToqueReiniciaLaPartidaYMuestraLosBotones ()
	{
		Partida.Empezar ("Nivel 1");
		// Moves, launches, waits and presses LeftAlt in Nivel 1; by the end one life is gone.
		Partida.Orden ("esperar 25 LeftArrow", "esperar 1 LeftControl", "esperar 140", "esperar 1 LeftAlt", "esperar 110");
		Assert.Equal (2, Vidas.vidas);
		Partida.Orden ("esperar 1 Escape", "esperar 1 S", "esperar 1");
		Assert.Equal ("sonido Música: Portal", Partida.Salida.Last (l => l.StartsWith ("sonido Música")));
		// The record carried to Portada reads 1, and the level buttons are still hidden.
		Assert.Equal ("Record: 1", Partida.De<Text> ("Puntos").text);
		Assert.Null (GameObject.Find ("Nivel 1"));
		// The first LeftControl resets points to 0 and lives to 3, and swaps title and decoration
		// for the level buttons.
		Partida.Orden ("esperar 1 LeftControl");
		Assert.Equal (0, Puntos.puntos);
		Assert.Equal (3, Vidas.vidas);
		Assert.NotNull (GameObject.Find ("Nivel 1"));
		Assert.Null (GameObject.Find ("Título"));
		Assert.Null (GameObject.Find ("Decoración"));
		Partida.SinExcepciones ();
	}

	[Fact]
	public void SoloSeCarganLosNivelesJugadosYCadaUnoConSuMusica ()
	{
		Partida.Empezar ("Nivel 2");
		// Pressing and releasing Pantalla also brings up the level buttons.
		Partida.Orden ("esperar 1 Escape", "esperar 1 S", "esperar 1", "pulsar Pantalla", "esperar 1", "soltar Pantalla", "esperar 1");
		Assert.True (Partida.De<Button> ("Nivel 2").interactable);
		// Only played levels are enabled: Nivel 3 is off and Bonus absent, so clicking Nivel 3
		// stays on Portada.
		Assert.False (Partida.De<Button> ("Nivel 3").interactable);
		Assert.Null (GameObject.Find ("Bonus"));
		Partida.Orden ("clic Nivel 3", "esperar 1");
		Assert.Equal ("Portada", Partida.Escena);
		Partida.Orden ("clic Nivel 2", "esperar 1");
		Assert.Equal ("Nivel 2", Partida.Escena);
		Assert.Equal ("sonido Música: Cyriak", Partida.Salida.Last (l => l.StartsWith ("sonido Música")));
	}

	[Fact]
	public void LasFlechasPasanLasPaginasDeNiveles ()
	{
		Partida.Empezar ("Nivel 7");
		Partida.Orden ("esperar 1 Escape", "esperar 1 S", "esperar 1 LeftControl", "esperar 1");
		// On the first page the left arrow is off; two right turns reach the last page and disable
		// the right arrow.
		Assert.False (Partida.De<Button> ("VerNivel1").interactable);
		Partida.Orden ("clic VerNivel7");
		Assert.True (Partida.Dijo ("animacion Niveles: Pulsaderecha"));
		Assert.NotNull (GameObject.Find ("Estado2"));
		Assert.True (Partida.De<Button> ("VerNivel1").interactable);
		Partida.Orden ("clic VerNivel7");
		Assert.False (Partida.De<Button> ("VerNivel7").interactable);
		Partida.Orden ("clic VerNivel1");
		Assert.True (Partida.Dijo ("animacion Niveles: Pulsaizquierda"));
		Assert.NotNull (GameObject.Find ("Estado2"));
		Assert.True (Partida.De<Button> ("VerNivel7").interactable);
	}

	[Fact]
	public void TrasElUltimoNivelElJuegoAcabaYApareceElBonus ()
	{
		Partida.Empezar ("Nivel 15");
		// Nivel 15 is the last: 60 frames after launch it shows Juego finalizado, and 100 more
		// return to Portada, where Bonus now opens.
		Partida.Orden ("esperar 1 LeftControl", "esperar 60");
		Assert.Equal ("Juego finalizado", Partida.De<Text> ("NivelCompletado").text);
		Partida.Orden ("esperar 100");
		Assert.Equal ("Portada", Partida.Escena);
		Partida.Orden ("esperar 1 LeftControl", "esperar 1", "clic Bonus", "esperar 1");
		Assert.Equal ("Bonus", Partida.Escena);
	}
}

using UnityEngine;
using Xunit;

// The level order, from the build index to the next level and Portada after the last.
public class OrdenDeNivelesTest
{
	[Fact]
	public void SceneListCheckConoceLosNombresDelEnum ()
	{
		Assert.True (SceneListCheck.Has ("Nivel 3"));
		Assert.False (SceneListCheck.Has ("Nivel 16"));
		Assert.Equal ("_3Nivel", SceneListCheck.GetSafeSceneName ("3Nivel"));
	}

	[Fact]
	public void CadaNivelConoceElSiguienteYElUltimoLlevaAPortada ()
	{
		Partida.Empezar ("Nivel 3");
		Assert.Equal ("Nivel 4", Siguientenivel.NombreSiguienteNivel);
		Partida.Empezar ("Nivel 15");
		Assert.Equal ("Portada", Siguientenivel.NombreSiguienteNivel);
		Assert.True (GameObject.Find ("Gestor del juego").GetComponent<Siguientenivel> ().EsUltimoNivel ());
	}
}

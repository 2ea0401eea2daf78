using UnityEngine;
using Xunit;

// Job 8: the level order, from the build index to the next level and Portada after the last.
public class OrdenDeNivelesTest
{
	[Fact]
	public void SceneListCheckConoceLosNombresDelEnum ()
	{
		Assert.True (SceneListCheck.Has ("Nivel 3"));
		Assert.False (SceneListCheck.Has ("Nivel 16"));
		Assert.Equal ("_3Nivel", SceneListCheck.GetSafeSceneName ("3Nivel"));
	}
}

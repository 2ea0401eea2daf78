/*
 * Loads the ProBuilder example scene and checks the colours each pb_Object shows in mostrados:
 * HueCube corners by shared vertex group, and the one blue face that HighlightNearestFace keeps
 * nearest to itself.
 */
using System.Linq;
using ProBuilder2.Common;
using UnityEngine;
using Xunit;

// The ProBuilder examples, HueCube and HighlightNearestFace.
public class ProBuilderTest
{
	[Fact]
	public void HueCubePintaCadaEsquinaConSuTonoYLaCaraMasCercanaSeVuelveAzul ()
	{
		Partida.Empezar ("Ejemplos ProBuilder");
		Partida.Orden ("esperar 20");
		var cubo = Partida.De<pb_Object> ("Cube");
		// Groups 2 and 0 are corners expected at (0.5, 1, 0) and pure red.
		Assert.All (cubo.sharedIndices [2].array, i => Assert.Equal (new Color (0.5f, 1f, 0f), cubo.mostrados [i]));
		Assert.All (cubo.sharedIndices [0].array, i => Assert.Equal (Color.red, cubo.mostrados [i]));

		var plano = Partida.De<pb_Object> ("Plane");
		var azules = plano.faces.Where (f => f.distinctIndices.All (i => plano.mostrados [i].Equals (Color.blue))).ToList ();
		Assert.Single (azules);
		// A face has four distinct vertices, so four blue entries mean no other vertex is blue.
		Assert.Equal (4, plano.mostrados.Count (c => c.Equals (Color.blue)));
		var mas_cerca = plano.transform.InverseTransformPoint (Partida.Donde ("HighlightNearestFace"));
		// The mean of the four vertices, in the plane's local space, must lie within 1 on x and z
		// of the highlighter.
		Vector3 centro = azules [0].distinctIndices.Select (i => plano.vertices [i]).Aggregate ((a, b) => a + b) / 4f;
		Assert.True (Mathf.Abs (centro.x - mas_cerca.x) <= 1f && Mathf.Abs (centro.z - mas_cerca.z) <= 1f);
	}
}

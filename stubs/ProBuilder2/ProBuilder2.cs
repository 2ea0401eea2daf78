// Replacement for ProBuilder2.Common: pb_Object with its faces, vertices, shared indices and
// vertex colours, and the plane and cube generators, their geometry computed.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace ProBuilder2.Common
{
	public enum Axis { Up }

	public enum RefreshMask { All }

	public static class pb_Constant
	{
		public static readonly Material DefaultMaterial = new Material (Shader.Find ("Standard"));
	}

	public class pb_IntArray
	{
		public int[] array;
	}

	public class pb_Face
	{
		public int[] distinctIndices;
		public Material material;
	}

	public class pb_Object : Component
	{
		public pb_Face[] faces;
		public Vector3[] vertices;
		public pb_IntArray[] sharedIndices;
		public Color[] colors;
		// The colours the mesh shows, as of the last Refresh or RefreshColors.
		public Color[] mostrados = new Color[0];

		// Built from quads of four vertices each; vertices at one position share an index group.
		internal static pb_Object Crear (string nombre, List<Vector3[]> quads)
		{
			var pb = new GameObject (nombre).AddComponent<pb_Object> ();
			pb.vertices = quads.SelectMany (q => q).ToArray ();
			pb.faces = quads.Select ((q, i) => new pb_Face { distinctIndices = new[] { 4 * i, 4 * i + 1, 4 * i + 2, 4 * i + 3 } }).ToArray ();
			pb.sharedIndices = Enumerable.Range (0, pb.vertices.Length).GroupBy (i => pb.vertices [i].ToString ())
				.Select (g => new pb_IntArray { array = g.ToArray () }).ToArray ();
			pb.colors = Enumerable.Repeat (Color.white, pb.vertices.Length).ToArray ();
			return pb;
		}

		public void SetFaceMaterial (pb_Face[] caras, Material material)
		{
			foreach (var cara in caras) cara.material = material;
		}

		public void SetFaceColor (pb_Face cara, Color color)
		{
			foreach (int i in cara.distinctIndices) colors [i] = color;
		}

		public void SetColors (Color[] nuevos) { colors = nuevos.ToArray (); }

		// Faces and vertices are already the object's state; the colours reach the mesh on a refresh.
		public void ToMesh () { }
		public void Refresh (RefreshMask mask) { RefreshColors (); }
		public void RefreshColors () { mostrados = colors.ToArray (); }
	}

	public static class pb_ShapeGenerator
	{
		// A grid of (widthCuts + 1) x (heightCuts + 1) quads in the XZ plane, centred on its object.
		public static pb_Object PlaneGenerator (float width, float height, int widthCuts, int heightCuts, Axis axis, bool smooth)
		{
			int columnas = widthCuts + 1, filas = heightCuts + 1;
			float ancho = width / columnas, alto = height / filas;
			var quads = new List<Vector3[]> ();
			for (int f = 0; f < filas; f++)
				for (int c = 0; c < columnas; c++) {
					float x = -width / 2 + c * ancho, z = -height / 2 + f * alto;
					quads.Add (new[] { new Vector3 (x, 0, z), new Vector3 (x + ancho, 0, z), new Vector3 (x, 0, z + alto), new Vector3 (x + ancho, 0, z + alto) });
				}
			return pb_Object.Crear ("Plane", quads);
		}

		// Six faces of four vertices around the object's centre.
		public static pb_Object CubeGenerator (Vector3 size)
		{
			var quads = new List<Vector3[]> ();
			for (int eje = 0; eje < 3; eje++)
				foreach (float lado in new[] { -0.5f, 0.5f }) {
					var cara = new Vector3[4];
					for (int v = 0; v < 4; v++) {
						var p = new Vector3 ();
						p [eje] = lado;
						p [(eje + 1) % 3] = v % 2 == 0 ? -0.5f : 0.5f;
						p [(eje + 2) % 3] = v < 2 ? -0.5f : 0.5f;
						cara [v] = Vector3.Scale (p, size);
					}
					quads.Add (cara);
				}
			return pb_Object.Crear ("Cube", quads);
		}
	}
}

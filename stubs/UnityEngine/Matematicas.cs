// Stand-in for the Unity engine: Vector3, Quaternion, Color, Mathf and Random, computed for real.
using System;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 zero { get { return new Vector3 (0, 0, 0); } }
		public static Vector3 one { get { return new Vector3 (1, 1, 1); } }
		public float magnitude { get { return (float)Math.Sqrt (x * x + y * y + z * z); } }

		public float this [int i]
		{
			get { return i == 0 ? x : i == 1 ? y : z; }
			set { if (i == 0) x = value; else if (i == 1) y = value; else z = value; }
		}

		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator - (Vector3 a) { return new Vector3 (-a.x, -a.y, -a.z); }
		public static Vector3 operator * (Vector3 a, float k) { return new Vector3 (a.x * k, a.y * k, a.z * k); }
		public static Vector3 operator / (Vector3 a, float k) { return new Vector3 (a.x / k, a.y / k, a.z / k); }
		public static Vector3 Scale (Vector3 a, Vector3 b) { return new Vector3 (a.x * b.x, a.y * b.y, a.z * b.z); }
		public static float Distance (Vector3 a, Vector3 b) { return (a - b).magnitude; }

		public static Vector3 MoveTowards (Vector3 actual, Vector3 destino, float maximo)
		{
			Vector3 d = destino - actual;
			float distancia = d.magnitude;
			return distancia <= maximo || distancia == 0f ? destino : actual + d / distancia * maximo;
		}

		public override string ToString () { return string.Format ("({0:0.##}, {1:0.##}, {2:0.##})", x, y, z); }
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		public Quaternion (float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

		public override string ToString () { return string.Format ("({0:0.##}, {1:0.##}, {2:0.##}, {3:0.##})", x, y, z, w); }

		public static Quaternion identity { get { return new Quaternion (0, 0, 0, 1); } }

		static Quaternion Eje (float grados, float ex, float ey, float ez)
		{
			double m = grados * Math.PI / 360.0;
			float s = (float)Math.Sin (m);
			return new Quaternion (ex * s, ey * s, ez * s, (float)Math.Cos (m));
		}

		// Unity's order: about z, then x, then y.
		public static Quaternion Euler (float x, float y, float z) { return Eje (y, 0, 1, 0) * Eje (x, 1, 0, 0) * Eje (z, 0, 0, 1); }
		public static Quaternion Euler (Vector3 angulos) { return Euler (angulos.x, angulos.y, angulos.z); }
		public static Quaternion Inverse (Quaternion q) { return new Quaternion (-q.x, -q.y, -q.z, q.w); }

		public static Quaternion operator * (Quaternion a, Quaternion b)
		{
			return new Quaternion (
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
				a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		public static Vector3 operator * (Quaternion q, Vector3 v)
		{
			Quaternion r = q * new Quaternion (v.x, v.y, v.z, 0) * Inverse (q);
			return new Vector3 (r.x, r.y, r.z);
		}
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color (float r, float g, float b, float a = 1f) { this.r = r; this.g = g; this.b = b; this.a = a; }

		public static Color red { get { return new Color (1, 0, 0); } }
		public static Color green { get { return new Color (0, 1, 0); } }
		public static Color blue { get { return new Color (0, 0, 1); } }
		public static Color yellow { get { return new Color (1, 0.92f, 0.016f); } }
		public static Color magenta { get { return new Color (1, 0, 1); } }
		public static Color white { get { return new Color (1, 1, 1); } }
		public static Color black { get { return new Color (0, 0, 0); } }

		public static Color Lerp (Color a, Color b, float t)
		{
			t = Mathf.Clamp (t, 0f, 1f);
			return new Color (a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t);
		}

		public override string ToString () { return string.Format ("RGBA({0:0.###}, {1:0.###}, {2:0.###}, {3:0.###})", r, g, b, a); }
	}

	public static class Mathf
	{
		public static float Clamp (float valor, float min, float max) { return valor < min ? min : valor > max ? max : valor; }
		public static float Abs (float f) { return Math.Abs (f); }
		public static float Sign (float f) { return f >= 0f ? 1f : -1f; }
		public static float Floor (float f) { return (float)Math.Floor (f); }

		static readonly int[] permutacion = Permutacion ();
		static int[] Permutacion ()
		{
			var p = new int[512];
			var azar = new System.Random (0);
			for (int i = 0; i < 256; i++) p [i] = i;
			for (int i = 255; i > 0; i--) { int j = azar.Next (i + 1); int t = p [i]; p [i] = p [j]; p [j] = t; }
			for (int i = 0; i < 256; i++) p [256 + i] = p [i];
			return p;
		}
		static float Suavizar (float t) { return t * t * t * (t * (t * 6 - 15) + 10); }
		static float Gradiente (int h, float x, float y) { return ((h & 1) == 0 ? x : -x) + ((h & 2) == 0 ? y : -y); }
		static float Mezclar (float a, float b, float t) { return a + (b - a) * t; }

		// Two-dimensional gradient noise, mapped to about 0 to 1.
		public static float PerlinNoise (float x, float y)
		{
			int xi = (int)Math.Floor (x) & 255, yi = (int)Math.Floor (y) & 255;
			float xf = x - (float)Math.Floor (x), yf = y - (float)Math.Floor (y);
			float u = Suavizar (xf), v = Suavizar (yf);
			int[] p = permutacion;
			int aa = p [p [xi] + yi], ab = p [p [xi] + yi + 1], ba = p [p [xi + 1] + yi], bb = p [p [xi + 1] + yi + 1];
			float n = Mezclar (Mezclar (Gradiente (aa, xf, yf), Gradiente (ba, xf - 1, yf), u),
				Mezclar (Gradiente (ab, xf, yf - 1), Gradiente (bb, xf - 1, yf - 1), u), v);
			return (n + 1f) / 2f;
		}
	}

	public static class Random
	{
		/// <summary>
		/// The seed is fixed at 1, so each run repeats the same numbers, unlike Unity, which seeds
		/// differently on each start.
		/// </summary>
		internal static System.Random azar = new System.Random (1);
		public static int Range (int min, int max) { return azar.Next (min, max); }
		public static float Range (float min, float max) { return min + (max - min) * (azar.Next (0, (1 << 24) + 1) / (float)(1 << 24)); }
	}
}

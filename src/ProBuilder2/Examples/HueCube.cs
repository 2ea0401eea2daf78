/*
 * Creates a unit cube and gives each shared-vertex group its own evenly spaced, fully saturated
 * hue, so vertices at the same corner share one colour.
 */
using UnityEngine;
using ProBuilder2.Common;

namespace ProBuilder2.Examples
{
	public class HueCube : MonoBehaviour
	{
		pb_Object pb;
		
		// Use this for initialization
		void Start ()
		{
			pb = pb_ShapeGenerator.CubeGenerator(Vector3.one);

			int len = pb.sharedIndices.Length;
			Color[] rainbow = new Color[len];

			for(int i = 0; i < len; i++)
			{
				// With 8 groups the hues step by 45°, so group 2 gets 90°. The hue stays below 360
				// because i < len.
				rainbow[i] = HSVtoRGB( ((float)i/len)*360f, 1f, 1f );
			}

			Color[] colors = pb.colors;

			for(int i = 0; i < pb.sharedIndices.Length; i++)
				foreach(int n in pb.sharedIndices[i].array)
					colors[n] = rainbow[i];

			pb.SetColors(colors);
			pb.Refresh( RefreshMask.All );
		}

		static Color HSVtoRGB(float h, float s, float v)
		{
			// With zero saturation the result is a grey of brightness v.
			if (s == 0)
				return new Color(v, v, v, 1f);

			// Example: hue 90 gives h = 1.5, i = 1 and f = 0.5. With s = v = 1, q = 0.5 and p = 0,
			// so case 1 returns (0.5, 1, 0).
			h /= 60;			    // sector 0 to 5
			float f, p, q, t;

			int i = (int)Mathf.Floor(h);
			f = h - i;			    // fractional part of h
			p = v * (1 - s);
			q = v * (1 - s * f);
			t = v * (1 - s * (1 - f));

			switch(i)
			{
				case 0: return new Color(v,t,p,1f);
				case 1: return new Color(q,v,p,1f);
				case 2: return new Color(p,v,t,1f);
				case 3: return new Color(p,q,v,1f);
				case 4:	return new Color(t,p,v,1f);
				// Sector 5 falls through to default.
				default: return new Color(v,p,q,1f);
			}
		}
	}
}

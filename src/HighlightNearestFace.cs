/*
 * Builds a 25-by-25 ProBuilder plane, moves this object along a Perlin-noise path above it, and
 * each frame paints the face whose centre is nearest in blue. The face highlighted the frame
 * before is first reset to white. Start must create the mesh before Update searches it.
 */
using UnityEngine;
using ProBuilder2.Common;

public class HighlightNearestFace : MonoBehaviour
{
	pb_Object target;
	pb_Face nearest;
	public float travel = 50f, speed = .2f;

	// Use this for initialization
	void Start ()
	{
		target = pb_ShapeGenerator.PlaneGenerator(travel, travel, 25, 25, Axis.Up, false);

		target.SetFaceMaterial(target.faces, pb_Constant.DefaultMaterial) ;
		// Update's noise path covers 0 to travel on x and z, and the plane is shifted by half of
		// travel on both axes.
		target.transform.position = new Vector3(travel*.5f, 0, travel*.5f);
		target.ToMesh();
		target.Refresh( RefreshMask.All );
		Camera.main.transform.position = new Vector3(25f, 40f, 0f);
		Camera.main.transform.localRotation = Quaternion.Euler(new Vector3(65f, 0f, 0f));
	}
	
	// Update is called once per frame
	void Update ()
	{
		float offset = Time.time * speed;
		// The noise is scaled by travel. The +1 offset keeps z from tracking x, and the height
		// stays fixed at 2.
		Vector3 nextPosition = new Vector3(Mathf.PerlinNoise(offset,offset) * travel, 2f, Mathf.PerlinNoise(offset+1,offset+1) * travel);
		transform.position = nextPosition;

		if(target == null)
		{
			Debug.LogWarning("Missing the ProBuilder Mesh target!");
			return;
		}

		// Face centres are in the mesh's local space, so the search compares in local coordinates.
		Vector3 localPosition = target.transform.InverseTransformPoint(transform.position);

		if(nearest != null) {
			target.SetFaceColor(nearest, Color.white);
		}

		int n_faces = target.faces.Length;

		float distance = float.PositiveInfinity;
		nearest = target.faces[0];
		for(int i = 0; i < n_faces; i++)
		{
			float tmpDist = Vector3.Distance(localPosition, this.FaceCenter(target, target.faces[i]));
			// Strict < keeps the first face on a tie.
			if(tmpDist < distance)
			{
				distance = tmpDist;
				nearest = target.faces[i];
			}
		}

		target.SetFaceColor(nearest, Color.blue);
		// The colour changes are only sent to the mesh here.
		target.RefreshColors();
	}

	/**
	 * Simple method to find the center of a face.
	 */
	Vector3 FaceCenter(pb_Object pb, pb_Face face)
	{
		Vector3[] vertices = pb.vertices;
		Vector3 v = Vector3.zero;
		foreach(int i in face.distinctIndices)
		{
			v.x += vertices[i].x;
			v.y += vertices[i].y;
			v.z += vertices[i].z;
		}
		// Each vertex is averaged once, so the result is the mean of the face's vertex positions.
		float p = face.distinctIndices.Length;
		v.x /= p;
		v.y /= p;
		v.z /= p;
		return v;
	}
}

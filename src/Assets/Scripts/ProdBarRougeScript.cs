/*
 * Builds a bar mesh from inspector arrays at Start. Each frame it moves the bar's far edge to
 * track interfaceJ2androidtouch.production.
 */
using System;
using UnityEngine;

[Serializable]
public class ProdBarRougeScript : MonoBehaviour
{
	public Vector3[] newVertices;

	public Vector2[] newUV;

	public int[] newTriangles;

	public Vector3[] newNormals;

	public Mesh mesh;

	public ProdBarRougeScript()
	{
	}

	public virtual void Start()
	{
		mesh = new Mesh();
		((MeshFilter)GetComponent(typeof(MeshFilter))).mesh = mesh;
		mesh.vertices = newVertices;
		mesh.uv = newUV;
		mesh.triangles = newTriangles;
		mesh.normals = newNormals;
		mesh = ((MeshFilter)GetComponent(typeof(MeshFilter))).mesh;
	}

	public virtual void Update()
	{
		// Vertices 2 and 3 get x = production / 9 (production 90 gives x 10), with z kept at -19
		// and -5. The array needs at least four entries, and Start must have created the mesh
		// first.
		newVertices[2] = new Vector3(interfaceJ2androidtouch.production / 9, 0f, -19f);
		newVertices[3] = new Vector3(interfaceJ2androidtouch.production / 9, 0f, -5f);
		// The array must be reassigned because editing it alone does not update the mesh.
		mesh.vertices = newVertices;
	}
}

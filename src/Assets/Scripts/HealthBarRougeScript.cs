/*
 * Builds the object's mesh at Start from the vertex, UV, triangle and normal arrays set in the
 * inspector.
 */
using System;
using UnityEngine;

[Serializable]
public class HealthBarRougeScript : MonoBehaviour
{
	public Vector3[] newVertices;

	public Vector2[] newUV;

	public int[] newTriangles;

	public Vector3[] newNormals;

	public Mesh mesh;

	public HealthBarRougeScript()
	{
	}

	public virtual void Start()
	{
		mesh = new Mesh();
		((MeshFilter)GetComponent(typeof(MeshFilter))).mesh = mesh;
		// Vertices go in before triangles because each triangle index must point at an existing
		// vertex.
		mesh.vertices = newVertices;
		mesh.uv = newUV;
		mesh.triangles = newTriangles;
		mesh.normals = newNormals;
		mesh = ((MeshFilter)GetComponent(typeof(MeshFilter))).mesh;
	}
}

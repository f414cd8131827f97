/*
 * Casts a 2D shadow quad behind a polygon lit by a point light. LateUpdate finds silhouette
 * corners where the edge normals' facing toward the light changes sign, storing each corner plus a
 * point pushed away from the light. buildMesh then turns those four shared cutOffPoint entries
 * into a two-triangle mesh, so it relies on LateUpdate filling them first.
 */
using System;
using UnityEngine;

[Serializable]
public class shadow2D : MonoBehaviour
{
	public Transform pointLight;
	public Transform[] cornerPoint;
	public float shadowLength;
	public Color shadowColor;
	private Vector3 vectorToLight1 = Vector3.zero;
	private Vector3 vectorToLight2 = Vector3.zero;
	private Vector3 edge1;
	private Vector3 edge2;
	private Vector2 edge1Normal;
	private Vector2 edge2Normal;
	private Vector3[] cutOffPoint = new Vector3[4];
	private int pointIndex = 0;
	private int i = 0;

	public virtual void LateUpdate()
	{
		pointIndex = 0;
		for (i = 0; i < cornerPoint.Length; i++)
		{
			edge1 = cornerPoint[(i + 1) % cornerPoint.Length].position - cornerPoint[i].position;
			edge1Normal = new Vector2(-edge1.y, edge1.x);
			vectorToLight1 = cornerPoint[(i + 1) % cornerPoint.Length].position - pointLight.position;
			edge2 = cornerPoint[(i + 2) % cornerPoint.Length].position - cornerPoint[(i + 1) % cornerPoint.Length].position;
			edge2Normal = new Vector2(-edge2.y, edge2.x);
			vectorToLight2 = cornerPoint[(i + 2) % cornerPoint.Length].position - pointLight.position;

			// A product at or below zero means the edges on either side of corner i+1 face
			// opposite ways relative to the light; pointIndex < 4 keeps at most two corners.
			if ((Vector2.Dot(edge1Normal, vectorToLight1) * Vector2.Dot(edge2Normal, vectorToLight2) <= 0) && (pointIndex < 4))
			{
				cutOffPoint[pointIndex] = cornerPoint[(i + 1) % cornerPoint.Length].position;
				pointIndex++;
				// With shadowLength 3, this point lies on the light-to-corner ray at three times
				// the corner's distance.
				cutOffPoint[pointIndex] = vectorToLight1 * shadowLength + pointLight.position;
				pointIndex++;
			}
		}
		buildMesh();
	}

	public virtual void buildMesh()
	{
		Mesh mesh = ((MeshFilter)GetComponent(typeof(MeshFilter))).mesh;
		mesh.Clear();
		Vector3[] vertices = new Vector3[4];
		Color[] colors = new Color[4];
		Vector2[] uv = new Vector2[4];
		Vector3[] normals = new Vector3[4];
		int[] triangles = new int[6];
		//Points will be used to construct triangle and so need to be changed local space from world space
		Matrix4x4 worldToLocal = transform.worldToLocalMatrix;
		for (i = 0; i < 4; i++)
		{
			vertices[i] = worldToLocal.MultiplyPoint(cutOffPoint[i]);
			colors[i] = shadowColor;
			uv[i] = new Vector2(0, 0);
			normals[i] = Vector3.forward;
		}
		//First triangle
		triangles[0] = 0;
		triangles[1] = 1;
		triangles[2] = 2;
		//Second triangle
		triangles[3] = 2;
		triangles[4] = 1;
		triangles[5] = 3;
		mesh.vertices = vertices;
		mesh.colors = colors;
		mesh.uv = uv;
		mesh.normals = normals;
		mesh.triangles = triangles;
	}
}

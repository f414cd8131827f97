/*
 * Builds a 2D light shape as a triangle fan around a center vertex and reshapes it every frame by
 * raycasting out from physicsPos. Start precomputes one direction per ray. BuildMesh then creates
 * the fan on lightmeshholder's mesh, and its vertex array is kept for LateUpdate to edit. Each
 * LateUpdate resets every rim vertex to a circle of radius 3 and casts only every raysPerFrame-th
 * ray. When one of those rays hits, its neighbours are cast too, so the rim is pulled in to the
 * hit points near obstacles.
 */
using System;
using UnityEngine;

[Serializable]
public class VolumetricLighs2D : MonoBehaviour
{
	public GameObject lightmeshholder;

	private int raysToShoot;

	private int distance;

	private Vector3[] vertices;

	private Vector2[] vertices2d;

	private int[] triangles;

	private Mesh myMesh;

	private Vector3[] myAngles;

	private int updaterate;

	private bool[] angleChecked;

	private bool[] touched;

	public Transform physicsPos;

	private int thisInt;

	private int otherInt;

	private int anotherInt;

	private Transform thisTransform;

	private Vector3 tmp;

	private Vector3 tmp2;

	private int frameCounter;

	private int raysPerFrame;

	private RaycastHit hit;

	private Vector3 dir;

	public Vector3[] visibleObjects;

	public VolumetricLighs2D()
	{
		this.raysToShoot = 128;
		this.distance = 3;
		this.updaterate = 1;
		this.raysPerFrame = 4;
	}

	public virtual void Start()
	{
		this.myAngles = new Vector3[this.raysToShoot];
		this.angleChecked = new bool[this.raysToShoot];
		this.touched = new bool[this.raysToShoot];
		float angle = 0;
		this.thisInt = 0;
		// The body advances angle before the increment clause stores it, so ray i uses angle (i +
		// 1) times the step. The step is 2π / raysToShoot, scaled by sin(Time.deltaTime * 0.02) +
		// 1. x holds the sine and y the cosine.
		for (; this.thisInt < this.raysToShoot; this.myAngles[this.thisInt].z = angle, this.myAngles[this.thisInt].y = Mathf.Cos(angle), this.myAngles[this.thisInt].x = Mathf.Sin(angle), this.thisInt++)
		{
			angle += Mathf.PI * 2 / this.raysToShoot * (Mathf.Sin(Time.deltaTime * 0.02f) + 1);
		}
		this.vertices2d = new Vector2[this.raysToShoot];
		this.myMesh = ((MeshFilter)this.lightmeshholder.GetComponent(typeof(MeshFilter))).mesh;
		this.BuildMesh();
		this.thisTransform = this.lightmeshholder.transform;
		// Holds raysToShoot + 1 vertices; the last index is the fan center.
		this.vertices = this.myMesh.vertices;
	}

	public virtual void LateUpdate()
	{
		if (this.frameCounter == this.updaterate)
		{
			this.frameCounter = 0;
		}
		this.thisInt = 0;
		while (this.thisInt < this.raysToShoot)
		{
			this.dir = new Vector3(this.myAngles[this.thisInt].x, this.myAngles[this.thisInt].y, 0);
			// A ray that hits nothing keeps this rim point: its unit direction in the holder's
			// local space, tripled, at z 0.
			this.tmp2 = this.thisTransform.InverseTransformPoint(this.thisTransform.position + this.dir);
			this.vertices[this.thisInt] = new Vector3(this.tmp2.x * 3, this.tmp2.y * 3, 0);
			this.angleChecked[this.thisInt] = false;
			this.touched[this.thisInt] = false;
			this.thisInt++;
		}
		this.thisInt = 0;
		// With raysPerFrame 4, rays 0, 4, 8 and so on are cast. A hit at ray 8 also casts rays 7
		// down to 5 and 9 up to 11, and angleChecked keeps each ray to at most one cast per frame.
		// The bounds checks skip a side that would leave the array, e.g. below ray 0.
		for (; this.thisInt < this.raysToShoot; this.thisInt += this.raysPerFrame)
		{
			if (!this.angleChecked[this.thisInt])
			{
				this.dir = new Vector3(this.myAngles[this.thisInt].x, this.myAngles[this.thisInt].y, 0);
				if (Physics.Raycast(this.physicsPos.position, this.dir, out this.hit, this.distance))
				{
					// CreateVert reads the dir and hit left by the raycast just made, so it must
					// come straight after it.
					this.CreateVert(this.thisInt);
					this.angleChecked[this.thisInt] = true;
					this.otherInt = this.thisInt - 1;
					this.anotherInt = this.otherInt - this.raysPerFrame + 2;
					if (this.otherInt > 0 && this.anotherInt >= 0)
					{
						for (; this.otherInt >= this.anotherInt; this.otherInt--)
						{
							if (!this.angleChecked[this.otherInt])
							{
								this.dir = new Vector3(this.myAngles[this.otherInt].x, this.myAngles[this.otherInt].y, 0);
								if (Physics.Raycast(this.physicsPos.position, this.dir, out this.hit, this.distance))
								{
									this.CreateVert(this.otherInt);
								}
								this.angleChecked[this.otherInt] = true;
							}
						}
					}
					this.otherInt = this.thisInt + 1;
					this.anotherInt = this.otherInt + this.raysPerFrame - 2;
					if (this.otherInt < this.raysToShoot && this.anotherInt < this.raysToShoot)
					{
						for (; this.otherInt <= this.anotherInt; this.otherInt++)
						{
							if (!this.angleChecked[this.otherInt])
							{
								this.dir = new Vector3(this.myAngles[this.otherInt].x, this.myAngles[this.otherInt].y, 0);
								if (Physics.Raycast(this.physicsPos.position, this.dir, out this.hit, this.distance))
								{
									this.CreateVert(this.otherInt);
								}
								this.angleChecked[this.otherInt] = true;
							}
						}
					}
				}
			}
		}
		// The center vertex follows this object's position, expressed in the holder's local space.
		this.vertices[this.raysToShoot] = this.thisTransform.InverseTransformPoint(this.transform.position);
		this.myMesh.vertices = this.vertices;
		this.frameCounter++;
	}

	public virtual void CreateVert(int i)
	{
		// The hit distance is measured from physicsPos but laid off from the holder's position,
		// and the result is flattened to z 0.
		this.tmp = this.thisTransform.InverseTransformPoint(this.lightmeshholder.transform.position + this.dir * this.hit.distance);
		this.vertices[i] = new Vector3(this.tmp.x, this.tmp.y, 0);
		this.touched[i] = true;
	}

	public virtual void BuildMesh()
	{
		float angle = 0;
		int i = 0;
		float sin;
		float cos;
		Vector3 dir;
		RaycastHit raycastHit;
		Vector3 hitPoint;
		Vector3 rimPoint;
		for (; i < this.raysToShoot; i++)
		{
			sin = Mathf.Sin(angle);
			cos = Mathf.Cos(angle);
			angle += Mathf.PI * 2 / this.raysToShoot;
			dir = new Vector3(sin, cos, 0);
			if (Physics.Raycast(this.physicsPos.position, dir, out raycastHit, this.distance))
			{
				hitPoint = this.lightmeshholder.transform.InverseTransformPoint(raycastHit.point);
				this.vertices2d[i] = new Vector2(hitPoint.x, hitPoint.y);
			}
			else
			{
				rimPoint = this.lightmeshholder.transform.InverseTransformPoint(this.lightmeshholder.transform.position + dir);
				this.vertices2d[i] = new Vector2(rimPoint.x, rimPoint.y);
			}
		}
		Vector2[] zeroUvs = new Vector2[this.vertices2d.Length + 1];
		// Rim vertices sit at z -1. The last slot becomes the center at the origin further down.
		Vector3[] fanVertices = new Vector3[this.vertices2d.Length + 1];
		int j = 0;
		for (; j < fanVertices.Length - 1; j++)
		{
			fanVertices[j] = new Vector3(this.vertices2d[j].x, this.vertices2d[j].y, -1);
		}
		// There is one triangle slot per fan vertex. Each loop triangle joins the center, vertex i
		// + 1 and vertex i.
		this.triangles = new int[fanVertices.Length * 3];
		i = -1;
		j = 0;
		for (; j < this.triangles.Length - 3; j += 3)
		{
			i++;
			this.triangles[j] = fanVertices.Length - 1;
			if (i >= fanVertices.Length)
			{
				this.triangles[j + 1] = 0;
			}
			else
			{
				this.triangles[j + 1] = i + 1;
			}
			this.triangles[j + 2] = i;
		}
		i++;
		fanVertices[fanVertices.Length - 1] = new Vector3(0, 0, 0);
		// The last triangle closes the fan between rim vertex raysToShoot - 1 and rim vertex 0.
		this.triangles[this.triangles.Length - 3] = fanVertices.Length - 1;
		this.triangles[this.triangles.Length - 2] = 0;
		this.triangles[this.triangles.Length - 1] = i - 1;
		this.myMesh.vertices = fanVertices;
		this.myMesh.triangles = this.triangles;
		// Zero UVs of matching length are assigned first; the final UVs come from each vertex's x
		// and z.
		this.myMesh.uv = zeroUvs;
		this.myMesh.RecalculateNormals();
		Vector2[] uvs = new Vector2[this.myMesh.vertices.Length];
		for (int k = 0; k < uvs.Length; k++)
		{
			uvs[k] = new Vector2(this.myMesh.vertices[k].x, this.myMesh.vertices[k].z);
		}
		this.myMesh.uv = uvs;
	}
}

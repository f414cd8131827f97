/*
 * Draws a 2D shadow as a quad whose four corners each follow their own bone at full weight, so
 * placing the bones in world space reshapes the quad directly. KickStart must run first, since it
 * builds the quad, bones and SkinnedMeshRenderer that the other methods use. SetTransformToFollow
 * attaches the shadow to a target and sizes it; UpdateMesh, given the light's position, puts the
 * two lower corners beside the target and casts the two upper corners far away from the light,
 * clamped so the shadow cannot fan out too wide.
 */
using System;
using UnityEngine;

[Serializable]
public class ShadowCaster : MonoBehaviour
{
    public Transform myTransform;

    public Material myMaterial;

    private Transform myMeshTransform;

    private Transform meshTransform;

    private Mesh myMesh;

    private Mesh myMesh2;

    private Mesh thisMesh;

    private SkinnedMeshRenderer meshRenderer;

    private MeshFilter meshFilter;

    private Vector3 tmp;

    private Vector3 tmp2;

    private Vector3[] thisVertices;

    private float size;

    private Vector3 dir;

    private Vector3 centerOffset;

    private float heightDif;

    private Transform[] bones;

    private Matrix4x4[] bindPoses;

    private BoneWeight[] weights;

    private Vector3 myEuler;

    private float myZ;

    /// <summary>
    /// When true, UpdateMesh rebuilds both sides on every call instead of alternating.
    /// </summary>
    private bool precise;

    private bool stable;

    private bool destroying;

    private Vector3 lastPosition;

    public Transform transformToFollow;

    private bool justSet;

    /// <summary>
    /// Cycles 0, 1 to choose which side UpdateMesh refreshes when it alternates.
    /// </summary>
    private int frameCounter;

    private Vector3 sunPosition;

    private Vector3 newLocation;

    /// <summary>
    /// Set in KickStart when the stored "HD" setting is 1; forces every target to be precise.
    /// </summary>
    public bool perfectMode;

    public virtual void KickStart()
    {
        if (PlayerPrefs.GetInt("HD") == 1)
        {
            this.perfectMode = true;
        }
        this.meshRenderer = (SkinnedMeshRenderer)this.gameObject.AddComponent(typeof(SkinnedMeshRenderer));
        this.meshFilter = (MeshFilter)this.GetComponent(typeof(MeshFilter));
        this.myMesh = this.meshFilter.mesh;
        this.meshTransform = this.transform;
        this.myMesh2 = new Mesh();
        // Unit quad: vertices 0 and 1 are the bottom corners at y 0, vertices 2 and 3 the top
        // corners at y 1; the two triangles share the edge from vertex 1 to vertex 2.
        this.myMesh2.vertices = new Vector3[] { new Vector3(-1f, 0f, 0f), new Vector3(1f, 0f, 0f), new Vector3(-1f, 1f, 0f), new Vector3(1f, 1f, 0f) };
        this.myMesh2.uv = new Vector2[] { new Vector2(0f, 0f), new Vector2(1f, 0f), new Vector2(0f, 1f), new Vector2(1f, 1f) };
        this.myMesh2.triangles = new int[] { 0, 1, 2, 1, 3, 2 };
        this.myMesh2.RecalculateNormals();
        // Each vertex follows exactly one bone with weight 1, so vertex i sits wherever bone i is
        // placed, with no blending.
        this.weights = new BoneWeight[4];
        this.weights[0].boneIndex0 = 0;
        this.weights[0].weight0 = 1f;
        this.weights[1].boneIndex0 = 1;
        this.weights[1].weight0 = 1f;
        this.weights[2].boneIndex0 = 2;
        this.weights[2].weight0 = 1f;
        this.weights[3].boneIndex0 = 3;
        this.weights[3].weight0 = 1f;
        this.myMesh2.boneWeights = this.weights;
        this.bones = new Transform[4];
        this.bindPoses = new Matrix4x4[4];
        // Bones start as children at their vertex positions so each bind pose maps the quad's
        // local space into that bone's space; bones 0 and 1 are the lower corners, 2 and 3 the
        // upper.
        this.bones[0] = new GameObject("Lower").transform;
        this.bones[0].parent = this.meshTransform;
        this.bones[0].localRotation = Quaternion.identity;
        this.bones[0].localPosition = new Vector3(-1f, 0f, 0f);
        this.bindPoses[0] = this.bones[0].worldToLocalMatrix * this.meshTransform.localToWorldMatrix;
        this.bones[1] = new GameObject("Lower").transform;
        this.bones[1].parent = this.meshTransform;
        this.bones[1].localRotation = Quaternion.identity;
        this.bones[1].localPosition = new Vector3(1f, 0f, 0f);
        this.bindPoses[1] = this.bones[1].worldToLocalMatrix * this.meshTransform.localToWorldMatrix;
        this.bones[2] = new GameObject("Upper").transform;
        this.bones[2].parent = this.meshTransform;
        this.bones[2].localRotation = Quaternion.identity;
        this.bones[2].localPosition = new Vector3(-1f, 1f, 0f);
        this.bindPoses[2] = this.bones[2].worldToLocalMatrix * this.meshTransform.localToWorldMatrix;
        this.bones[3] = new GameObject("Upper").transform;
        this.bones[3].parent = this.meshTransform;
        this.bones[3].localRotation = Quaternion.identity;
        this.bones[3].localPosition = new Vector3(1f, 1f, 0f);
        this.bindPoses[3] = this.bones[3].worldToLocalMatrix * this.meshTransform.localToWorldMatrix;
        this.myMesh2.bindposes = this.bindPoses;
        this.meshRenderer.bones = this.bones;
        this.meshRenderer.sharedMesh = this.myMesh2;
        this.meshRenderer.sharedMaterial = this.myMaterial;
        // Unparented only after the bind poses are taken, so the bones are then placed purely in
        // world space and no longer follow this transform.
        this.bones[0].parent = null;
        this.bones[1].parent = null;
        this.bones[2].parent = null;
        this.bones[3].parent = null;
        this.thisMesh = this.myMesh2;
        this.meshRenderer.updateWhenOffscreen = true;
        this.lastPosition = this.myTransform.position;
        // Places the lower corners half of size either side of this transform along its local x.
        this.bones[1].position = this.meshTransform.position + this.meshTransform.TransformDirection(Vector3.right * this.size * 0.5f);
        this.bones[0].position = this.meshTransform.position + this.meshTransform.TransformDirection(-Vector3.right * this.size * 0.5f);
        this.myZ = this.meshTransform.position.z;
    }

    public virtual void Die()
    {
        UnityEngine.Object.Destroy(this.gameObject);
    }

    public virtual void SetTransformToFollow(Transform target, Vector2 myScale, bool isPrecise, bool isStable)
    {
        this.transformToFollow = target;
        this.stable = isStable;
        // size is the smaller signed scale component, then made positive: (2, 3) gives 2, but (2,
        // -3) gives 3.
        if (!(myScale.x > myScale.y))
        {
            this.size = myScale.x;
        }
        else
        {
            this.size = myScale.y;
        }
        this.size = Mathf.Abs(this.size);
        // Snaps to the target's x and y only; this transform's own z is kept.
        Vector3 position = this.meshTransform.position;
        position.x = this.transformToFollow.position.x;
        this.meshTransform.position = position;
        Vector3 position2 = this.meshTransform.position;
        position2.y = this.transformToFollow.position.y;
        this.meshTransform.position = position2;
        this.meshRenderer.enabled = true;
        this.precise = isPrecise;
        // Makes the next UpdateMesh rebuild both sides even when the shadow is not precise.
        this.justSet = true;
        if (this.perfectMode)
        {
            this.precise = true;
        }
    }

    /// <summary>
    /// Disables the renderer unless the shadow is stable, and returns stable so the caller knows
    /// whether it stayed shown.
    /// </summary>
    public virtual bool Hide()
    {
        if (!this.stable && this.meshRenderer != null)
        {
            this.meshRenderer.enabled = false;
        }
        return this.stable;
    }

    /// <summary>
    /// Needs KickStart and a target first. Only the x and y of sun are used.
    /// </summary>
    public virtual void UpdateMesh(Vector3 sun)
    {
        if (this.frameCounter == 2)
        {
            this.frameCounter = 0;
        }
        this.sunPosition = this.transformToFollow.position;
        this.sunPosition.z = this.myZ;
        this.meshTransform.position = this.sunPosition;
        this.tmp = this.sunPosition;
        this.sunPosition = sun;
        // tmp2 points from the target to the light in the xy plane.
        this.tmp2 = this.Subtract2d(this.sunPosition, this.tmp);
        // Faces along -z with local up pointing away from the light, so local +y is the direction
        // the shadow falls.
        this.meshTransform.rotation = Quaternion.LookRotation(new Vector3(0f, 0f, -1f), -this.tmp2);
        Vector3 position2 = this.meshTransform.position;
        // Shifts depth by a tenth of the horizontal offset to the light: a light 2 units to the
        // right lowers z by 0.2.
        position2.z = this.myZ - this.tmp2.x * 0.1f;
        this.meshTransform.position = position2;
        // Precise shadows, and the first update after a target is set, rebuild both sides.
        if (this.precise || this.justSet)
        {
            this.tmp = this.meshTransform.TransformPoint(-Vector3.right * (this.size * 0.1f));
            this.bones[0].position = this.tmp;
            // The upper corner is placed 100 times the corner's 2D offset from the light further
            // along the line from the light through the corner: a corner 1 unit right of the light
            // gets its upper corner 100 units further right.
            this.dir = this.Subtract2d(this.tmp, this.sunPosition);
            this.dir.x = this.dir.x * 100;
            this.dir.y = this.dir.y * 100;
            this.tmp += this.dir;
            // A projected point not right of local x -3 is replaced by local (-3, 10), capping how
            // wide the shadow fans on this side; the right side uses +3 the same way.
            if (!(this.meshTransform.InverseTransformPoint(this.tmp).x > -3))
            {
                this.tmp = this.meshTransform.TransformPoint(new Vector3(-3f, 10f, 0f));
            }
            this.bones[2].position = this.tmp;
            this.tmp = this.meshTransform.TransformPoint(Vector3.right * (this.size * 0.1f));
            this.bones[1].position = this.tmp;
            this.dir = this.Subtract2d(this.tmp, this.sunPosition);
            this.dir.x = this.dir.x * 100;
            this.dir.y = this.dir.y * 100;
            this.tmp += this.dir;
            if (!(this.meshTransform.InverseTransformPoint(this.tmp).x < 3))
            {
                this.tmp = this.meshTransform.TransformPoint(new Vector3(3f, 10f, 0f));
            }
            this.bones[3].position = this.tmp;
            this.justSet = false;
        }
        else if (!(this.SqrMagnitude2d(this.tmp2) >= 0.4f))
        {
            this.tmp = this.meshTransform.TransformPoint(-Vector3.right * (this.size * 0.1f));
            this.bones[0].position = this.tmp;
            this.dir = this.Subtract2d(this.tmp, this.sunPosition);
            this.dir.x = this.dir.x * 100;
            this.dir.y = this.dir.y * 100;
            this.tmp += this.dir;
            if (!(this.meshTransform.InverseTransformPoint(this.tmp).x > -3))
            {
                this.tmp = this.meshTransform.TransformPoint(new Vector3(-3f, 10f, 0f));
            }
            this.bones[2].position = this.tmp;
            this.tmp = this.meshTransform.TransformPoint(Vector3.right * (this.size * 0.1f));
            this.bones[1].position = this.tmp;
            this.dir = this.Subtract2d(this.tmp, this.sunPosition);
            this.dir.x = this.dir.x * 100;
            this.dir.y = this.dir.y * 100;
            this.tmp += this.dir;
            if (!(this.meshTransform.InverseTransformPoint(this.tmp).x < 3))
            {
                this.tmp = this.meshTransform.TransformPoint(new Vector3(3f, 10f, 0f));
            }
            this.bones[3].position = this.tmp;
        }
        else if (this.frameCounter == 0)
        {
            this.tmp = this.meshTransform.TransformPoint(-Vector3.right * (this.size * 0.1f));
            this.bones[0].position = this.tmp;
            this.dir = this.Subtract2d(this.tmp, this.sunPosition);
            this.dir.x = this.dir.x * 100;
            this.dir.y = this.dir.y * 100;
            this.tmp += this.dir;
            if (!(this.meshTransform.InverseTransformPoint(this.tmp).x > -3))
            {
                this.tmp = this.meshTransform.TransformPoint(new Vector3(-3f, 10f, 0f));
            }
            this.bones[2].position = this.tmp;
        }
        else
        {
            this.tmp = this.meshTransform.TransformPoint(Vector3.right * (this.size * 0.1f));
            this.bones[1].position = this.tmp;
            this.dir = this.Subtract2d(this.tmp, this.sunPosition);
            this.dir.x = this.dir.x * 100;
            this.dir.y = this.dir.y * 100;
            this.tmp += this.dir;
            if (!(this.meshTransform.InverseTransformPoint(this.tmp).x < 3))
            {
                this.tmp = this.meshTransform.TransformPoint(new Vector3(3f, 10f, 0f));
            }
            this.bones[3].position = this.tmp;
        }
        this.frameCounter++;
    }

    /// <summary>
    /// Clamped lerp: howMuch below 0, or NaN, returns from, and above 1 returns to; from 2, to 6,
    /// howMuch 0.25 gives 3.
    /// </summary>
    public virtual float SNFloatLerp(float from, float to, float howMuch)
    {
        if (!(howMuch >= 0))
        {
            return from;
        }
        if (!(howMuch <= 1f))
        {
            return to;
        }
        return (to - from) * howMuch + from;
    }

    /// <summary>
    /// Unclamped lerp of x and y only; z is taken from from.
    /// </summary>
    public virtual Vector3 SNVector3Lerp(Vector3 from, Vector3 to, float howMuch)
    {
        return new Vector3((to.x - from.x) * howMuch + from.x, (to.y - from.y) * howMuch + from.y, from.z);
    }

    /// <summary>
    /// Difference in the xy plane with z forced to 0.
    /// </summary>
    public virtual Vector3 Subtract2d(Vector3 v, Vector3 v2)
    {
        return new Vector3(v.x - v2.x, v.y - v2.y, 0f);
    }

    public virtual float SqrMagnitude2d(Vector3 v)
    {
        return v.x * v.x + v.y * v.y;
    }

    public virtual float MathAbs(float f)
    {
        if (!(f >= 0))
        {
            f *= -1;
        }
        return f;
    }
}

/*
 * Builds a flat ribbon mesh along a list of 2D points and scrolls its texture over time. AddPoint,
 * RemoveLast and Clear edit the point list, and each one rebuilds the whole mesh through
 * BuildMesh, which refills four reused buffers. Awake must run first because it creates the mesh
 * and the material copy that Update animates and OnDestroy frees.
 */
using System.Collections.Generic;
using UnityEngine;

[RequireComponent(typeof(MeshRenderer))]
[RequireComponent(typeof(MeshFilter))]
public class SimpleTrailMesh : MonoBehaviour
{
    private const int MAX_POINTS = 80;

    private Mesh mesh;
    private Material animatedMaterial;
    private List<Vector2> points = new List<Vector2>();

    public float width = 40;

    public float uvSpeed = 1;

    private BetterList<Vector3> meshVerts = new BetterList<Vector3>();
    private BetterList<Vector2> meshUvs = new BetterList<Vector2>();
    private BetterList<Color> meshColors = new BetterList<Color>();
    private BetterList<int> meshTris = new BetterList<int>();

    private float uvMultiplier = 0.01f;

    void Awake()
    {
        mesh = new Mesh();
        GetComponent<MeshFilter>().sharedMesh = mesh;
        // The copied material lets this trail scroll its offset without changing other renderers
        // that share the original material.
        animatedMaterial = new Material(GetComponent<MeshRenderer>().sharedMaterial);
        GetComponent<MeshRenderer>().sharedMaterial = animatedMaterial;
    }

    void OnDestroy()
    {
        Destroy(mesh);
        mesh = null;
        Destroy(animatedMaterial);
        animatedMaterial = null;
    }

    void Update()
    {
        // Repeat wraps the offset into [0, 1).
        float offset = Mathf.Repeat(Time.timeSinceLevelLoad * uvSpeed, 1f);

        GetComponent<MeshRenderer>().sharedMaterial.SetTextureOffset("_MainTex", new Vector2(offset, 0));
    }

    /// <summary>
    /// Each point gives two vertices, half the width to either side along a normal. With fewer than
    /// two points, the buffers stay empty and the mesh ends up cleared.
    /// </summary>
    private void BuildMesh()
    {
        float distance = 0;

        meshVerts.Clear();
        meshColors.Clear();
        meshUvs.Clear();
        meshTris.Clear();

        if (points.Count > 1)
        {
            Vector2 n = Vector2.zero;

            for (int i = 0; i < points.Count; i++)
            {
                Vector2 p1 = points[i];

                if (i < points.Count - 1)
                {
                    Vector2 p2 = points[i + 1];
                    Vector2 tangent = p2 - p1;
                    n = tangent.GetNormal();
                }

                // Adding the incoming segment's normal and normalizing blends adjacent segments.
                // The last point has no outgoing segment, so it reuses the previous n.
                if (i > 0)
                {
                    n += (points[i] - points[i - 1]).GetNormal();
                    n.Normalize();
                }

                if (i > 0)
                {
                    distance += (points[i] - points[i - 1]).magnitude;
                }

                meshVerts.Add(p1 + n * width * 0.5f);
                meshVerts.Add(p1 + n * -width * 0.5f);

                meshColors.Add(Color.white);
                meshColors.Add(Color.white);

                // At 0.01 per unit of path length, 100 units span one texture repeat.
                float uv = distance * uvMultiplier;

                meshUvs.Add(new Vector2(uv, 0));
                meshUvs.Add(new Vector2(uv, 1));
            }

            // N points give 2N vertices and N-1 quads. For example, 3 points give 12 indices.
            for (int i = 0; i < meshVerts.size - 2; i += 2)
            {
                meshTris.Add(i); meshTris.Add(i + 1); meshTris.Add(i + 2);
                meshTris.Add(i + 1); meshTris.Add(i + 3); meshTris.Add(i + 2);
            }
        }

        mesh.Clear();
        mesh.vertices = meshVerts.ToArray();
        mesh.uv = meshUvs.ToArray();
        mesh.colors = meshColors.ToArray();
        mesh.triangles = meshTris.ToArray();
        mesh.RecalculateBounds();
    }

    public void AddPoint(Vector2 p)
    {
        // Shows the object again after Clear hid it.
        gameObject.SetActive(true);
        points.Add(p);
        BuildMesh();
    }

    public void RemoveLast()
    {
        if (points.Count > 0)
        {
            points.RemoveAt(points.Count - 1);
            BuildMesh();
        }
    }

    public void Clear()
    {
        points.Clear();
        BuildMesh();
        gameObject.SetActive(false);
    }
}

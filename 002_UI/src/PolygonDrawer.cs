/*
 * Draws a custom polygon through a CanvasRenderer from serialized vertices, UVs and triangle
 * indices. Every vertex change rebuilds the mesh and resubmits material, texture, colour and mesh;
 * the mesh is created in Awake, so the setters need Awake to have run.
 */
using UnityEngine;

public class PolygonDrawer : MonoBehaviour
{
    public CanvasRenderer CanvasRenderer;
    public Material Material;
    public Texture Texture;
    public Color Color;

    private Mesh _mesh;

    [SerializeField]
    private Vector3[] _vertices;
    [SerializeField]
    private Vector2[] _uvs;
    [SerializeField]
    private int[] _triangles;

    private void Awake()
    {
        _mesh = new Mesh();
    }

    private void Start()
    {
        UpdateMesh();
        Draw();
    }

    public void SetVertices(Vector3[] vertices)
    {
        // Keeps the caller's array itself, not a copy.
        _vertices = vertices;
        UpdateMesh();
        Draw();
    }

    public void SetVertex(int index, Vector3 vertex)
    {
        _vertices[index] = vertex;
        UpdateMesh();
        Draw();
    }

    private void Draw()
    {
        CanvasRenderer.SetMaterial(Material, Texture);
        CanvasRenderer.SetColor(Color);
        CanvasRenderer.SetMesh(_mesh);
    }

    private void UpdateMesh()
    {
        _mesh.Clear();
        _mesh.vertices = _vertices;
        // Triangles are set after vertices because Unity rejects indices that point past the
        // current vertex count.
        _mesh.triangles = _triangles;
        _mesh.uv = _uvs;
    }
}

/*
 * Inspector tool for this object's MeshFilter mesh. Setting showMesh copies the mesh's vertices,
 * UVs and triangles into the public arrays. Setting updataMesh, or using the UpdateMesh context
 * menu, writes the arrays back. Each flag is handled once in the next Update and then cleared.
 */
using UnityEngine;

public class MeshEditor : MonoBehaviour
{
    public Vector3[] newVertices;
    public Vector2[] newUV;
    public int[] newTriangles = new int[] { 0, 1, 2};

    public bool showMesh;
    public bool updataMesh;

    MeshFilter mf
    {
        get { return GetComponent<MeshFilter>(); }
    }

    [ContextMenu("UpdateMesh")]
    void UpdateMesh()
    {
        var mesh = mf.mesh;

        // Cleared first so the new arrays are not checked against the old vertex count and
        // indices.
        mesh.Clear();

        mesh.vertices = newVertices;
        mesh.uv = newUV;
        mesh.triangles = newTriangles;

        mesh.RecalculateNormals();
        mesh.RecalculateBounds();
    }

    void Start()
    {
        
    }
    
    void Update()
    {
        if (updataMesh)
        {
            updataMesh = false;
            UpdateMesh();
            
        }

        if(showMesh)
        {
            showMesh = false;
            var mesh = mf.mesh;

            newVertices = mesh.vertices;
            newUV = mesh.uv;
            newTriangles = mesh.triangles;
        }

    }
}

// Stands in for UnityEngine.Mesh, MeshFilter and CombineInstance (engine mesh data): the mesh keeps its arrays and
// works out its bounds; nothing is drawn.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class Mesh : Object
    {
        Vector3[] verts = new Vector3[0];
        readonly List<string> shapes = new List<string>();
        readonly List<List<Frame>> frames = new List<List<Frame>>();
        [Serializable] class Frame { public float weight; public Vector3[] dv, dn, dt; }

        public Vector3[] vertices { get => (Vector3[])verts.Clone(); set { verts = value == null ? new Vector3[0] : (Vector3[])value.Clone(); RecalculateBounds(); } }
        public Vector3[] normals { get; set; } = new Vector3[0];
        public Vector4[] tangents { get; set; } = new Vector4[0];
        public Vector2[] uv { get; set; } = new Vector2[0];
        public Vector2[] uv2 { get; set; } = new Vector2[0];
        public Color[] colors { get; set; } = new Color[0];
        public Color32[] colors32 { get; set; } = new Color32[0];
        public int[] triangles { get; set; } = new int[0];
        public Bounds bounds { get; set; }
        public int vertexCount => verts.Length;
        public int blendShapeCount => shapes.Count;

        public void Clear()
        {
            verts = new Vector3[0]; normals = new Vector3[0]; tangents = new Vector4[0]; uv = new Vector2[0]; uv2 = new Vector2[0];
            colors = new Color[0]; colors32 = new Color32[0]; triangles = new int[0]; bounds = default;
        }
        /// <summary>
        /// keepVertexLayout is ignored and everything is cleared, while Unity uses the flag to keep
        /// the vertex attribute layout, which this stub does not track.
        /// </summary>
        public void Clear(bool keepVertexLayout) => Clear();
        public void SetColors(List<Color> inColors) => colors = inColors.ToArray();
        public void AddBlendShapeFrame(string shapeName, float frameWeight, Vector3[] deltaVertices, Vector3[] deltaNormals, Vector3[] deltaTangents)
        {
            int i = shapes.IndexOf(shapeName);
            if (i < 0) { shapes.Add(shapeName); frames.Add(new List<Frame>()); i = shapes.Count - 1; }
            frames[i].Add(new Frame { weight = frameWeight, dv = (Vector3[])deltaVertices?.Clone(), dn = (Vector3[])deltaNormals?.Clone(), dt = (Vector3[])deltaTangents?.Clone() });
        }
        public int GetBlendShapeFrameCount(int shapeIndex) => frames[shapeIndex].Count;
        public float GetBlendShapeFrameWeight(int shapeIndex, int frameIndex) => frames[shapeIndex][frameIndex].weight;
        public void GetBlendShapeFrameVertices(int shapeIndex, int frameIndex, Vector3[] deltaVertices, Vector3[] deltaNormals, Vector3[] deltaTangents)
        {
            Frame f = frames[shapeIndex][frameIndex];
            if (deltaVertices != null && f.dv != null) Array.Copy(f.dv, deltaVertices, Math.Min(f.dv.Length, deltaVertices.Length));
            if (deltaNormals != null && f.dn != null) Array.Copy(f.dn, deltaNormals, Math.Min(f.dn.Length, deltaNormals.Length));
            if (deltaTangents != null && f.dt != null) Array.Copy(f.dt, deltaTangents, Math.Min(f.dt.Length, deltaTangents.Length));
        }
        public string GetBlendShapeName(int shapeIndex) => shapes[shapeIndex];

        public void RecalculateBounds()
        {
            if (verts.Length == 0) { bounds = default; return; }
            Vector3 lo = verts[0], hi = verts[0];
            foreach (Vector3 v in verts) { lo = Vector3.Min(lo, v); hi = Vector3.Max(hi, v); }
            bounds = new Bounds((lo + hi) * 0.5f, hi - lo);
        }

        // Face normals of the triangles, summed at each vertex and normalized.
        public void RecalculateNormals()
        {
            var n = new Vector3[verts.Length];
            int[] t = triangles;
            for (int i = 0; i + 2 < t.Length; i += 3)
            {
                Vector3 f = Vector3.Cross(verts[t[i + 1]] - verts[t[i]], verts[t[i + 2]] - verts[t[i]]);
                n[t[i]] += f; n[t[i + 1]] += f; n[t[i + 2]] += f;
            }
            for (int i = 0; i < n.Length; i++) n[i] = n[i].normalized;
            normals = n;
        }

        public void CombineMeshes(CombineInstance[] combine) => CombineMeshes(combine, true, true);
        public void CombineMeshes(CombineInstance[] combine, bool mergeSubMeshes) => CombineMeshes(combine, mergeSubMeshes, true);
        /// <summary>
        /// Only vertices, uv and triangles are combined, and missing uv entries are filled with
        /// zero. Normals, tangents, colors, uv2 and blend shapes are dropped, and mergeSubMeshes
        /// and subMeshIndex are ignored. Unity carries those attributes over and can keep
        /// sub-meshes apart.
        /// </summary>
        public void CombineMeshes(CombineInstance[] combine, bool mergeSubMeshes, bool useMatrices)
        {
            var v = new List<Vector3>(); var u = new List<Vector2>(); var tri = new List<int>();
            foreach (CombineInstance c in combine)
            {
                if (!c.mesh) continue;
                int start = v.Count;
                foreach (Vector3 p in c.mesh.verts) v.Add(useMatrices ? c.transform.MultiplyPoint3x4(p) : p);
                Vector2[] cu = c.mesh.uv;
                for (int i = 0; i < c.mesh.verts.Length; i++) u.Add(i < cu.Length ? cu[i] : Vector2.zero);
                foreach (int i in c.mesh.triangles) tri.Add(start + i);
            }
            vertices = v.ToArray(); uv = u.ToArray(); triangles = tri.ToArray();
        }
    }

    public struct CombineInstance
    {
        public Mesh mesh { get; set; }
        public int subMeshIndex { get; set; }
        public Matrix4x4 transform { get; set; }
    }

    public sealed class MeshFilter : Component
    {
        Mesh shared;
        [NonSerialized] bool owned;

        public Mesh sharedMesh { get => shared; set { shared = value; owned = false; } }
        public Mesh mesh
        {
            get
            {
                // The copy takes only vertices, normals, uv, uv2, colors and triangles, so
                // tangents, colors32 and blend shapes are lost. Unity's instanced mesh copies all
                // of the mesh's data.
                if (!owned && shared)
                {
                    var copy = new Mesh { name = shared.name + " Instance" };
                    copy.vertices = shared.vertices; copy.normals = shared.normals; copy.uv = shared.uv; copy.uv2 = shared.uv2;
                    copy.colors = shared.colors; copy.triangles = shared.triangles;
                    shared = copy; owned = true;
                }
                return shared;
            }
            set => sharedMesh = value;
        }
    }
}

/*
 * Editor tool that scatters copies of a blade mesh over the surfaces below this object and
 * combines them into one mesh on grassPanel. Each blade picks a random uv over the object's
 * footprint. If a texture is set, its alpha must reach threshold and also scales the blade, and a
 * downward raycast onto supportLayer gives the position. A single temporary clone of target is
 * moved for each blade, and its matrix relative to grassPanel is recorded before the clone is
 * destroyed. Get and Set copy mesh arrays out and back, Clear removes the generated mesh and
 * filter, and the gizmos preview raycast hits on a grid.
 */
using System.Collections.Generic;
using Nornerio.Bamboo.Utils;
using UnityEngine;

namespace Components.Effects.ShaderEffects
{
    [Components.Attributes.AllowNone]
    public class GrassCreater
        : MonoBehaviour
    {
        public MeshFilter target;
        public int count;

        public Vector3 baseScale = Vector3.one;
        public Vector3 randomScale = Vector3.zero;

        public Vector3[] vertices;
        public int[] triangles;
        public Vector2[] uvs;

        public int supportLayer = 20;
        public Transform grassPanel;

        public string MeshName = "GrassMesh";

        public Texture2D tex;
        [Range(0, 1)] 
        public float threshold = 0;

        [SerializeField]
        private float testDrawRadius = 0.05f;
        [SerializeField]
        private float sampleGap = 100;

        [Cheers.ClickMe]
        public void CreateAndCombineMeshes()
        {
            // One clone is reused for every blade; only its transform changes between
            // CombineInstance entries.
            Transform tempBladeOfGrass = Instantiate(target.transform, grassPanel);
            List<CombineInstance> combine = new List<CombineInstance>();
            MeshFilter meshFilter = grassPanel.GetOrAddComponent<MeshFilter>();

            for (int i = 0; i < count; i++)
            {
                // A single failed placement aborts the whole run before any mesh is assigned,
                // although the MeshFilter added above stays on grassPanel.
                if (!TryGetTransformInfo(out var info))
                {
                    DebugWrapper.LogError("找不到合适的生成点");
                    if (Application.isPlaying)
                        Destroy(tempBladeOfGrass.gameObject);
                    else
                        DestroyImmediate(tempBladeOfGrass.gameObject);

                    return;
                }
                
                // Each axis gets a factor in [1 - r, 1 + r], multiplied by baseScale and by the
                // texture alpha. For example, randomScale.x 0.2 gives 0.8 to 1.2; with baseScale
                // 1, a factor of 1.1 and alpha 0.5, the x scale is 0.55.
                tempBladeOfGrass.localScale =
                    Vector3.Scale(new Vector3(Random.Range(1 - randomScale.x, 1 + randomScale.x),
                        Random.Range(1 - randomScale.y, 1 + randomScale.y),
                        Random.Range(1 - randomScale.z, 1 + randomScale.z)), baseScale) * info.scaleFactor;
                tempBladeOfGrass.position = info.position;
                // The integer overload of Random.Range excludes its maximum, so the yaw is a whole
                // number of degrees from 0 to 179.
                tempBladeOfGrass.localEulerAngles = Vector3.up * Random.Range(0, 180);
                combine.Add(new CombineInstance
                {
                    mesh = tempBladeOfGrass.GetComponent<MeshFilter>().sharedMesh,
                    transform = grassPanel.worldToLocalMatrix * tempBladeOfGrass.localToWorldMatrix
                });
            }

            Mesh realMesh = new Mesh();
            realMesh.CombineMeshes(combine.ToArray());
            meshFilter.sharedMesh = realMesh;

            if (Application.isPlaying)
                Destroy(tempBladeOfGrass.gameObject);
            else
                DestroyImmediate(tempBladeOfGrass.gameObject);
        }

        private bool TryGetTransformInfo(out (float scaleFactor, Vector3 position) info)
        {
            Vector2 uv = default;
            int tryCount = 0;

            info = (0f, Vector3.zero);
            
            do
            {
                tryCount += 1;
                // After 1000 failed attempts the loop exits with tryCount at 1001, so the method
                // returns false.
                if (tryCount > 1000)
                {
                    break;
                }

                uv.x = Random.value;
                uv.y = Random.value;

                // Without a texture the factor is 1, which passes any threshold in [0, 1]. With a
                // texture, alpha 0.3 and threshold 0.5 are rejected and a new uv is drawn.
                info.scaleFactor = tex != null ? tex.GetPixelBilinear(uv.x, uv.y).a : 1;
            } while (info.scaleFactor < threshold || !TryGetHitPoint(uv, out info.position));
            
            return tryCount <= 1000;
        }


        private bool TryGetHitPoint(Vector2 uv, out Vector3 point)
        {
            // The uv is shifted to [-0.5, 0.5] on x and z, scaled by localScale, rotated and
            // offset by position, which gives a footprint the size of localScale centered on this
            // object. For example, uv (0.75, 0.25) with scale (10, 1, 20) gives offset (2.5, 0,
            // -5), then the ray is cast 100 units down against supportLayer only.
            if (Physics.Raycast(transform.rotation * Vector3.Scale(new Vector3(uv.x - 0.5f, 0, uv.y - 0.5f),
                transform.localScale) + transform.position, Vector3.down, out var hit, 100, 1 << supportLayer))
            {
                point = hit.point;
                return true;
            }

            point = Vector3.zero;
            return false;
        }


        [Cheers.ClickMe]
        void Get()
        {
            // Reading .mesh gives the filter its own mesh instance, so these arrays come from that
            // instance.
            vertices = target.mesh.vertices;
            triangles = target.mesh.triangles;
            uvs = target.mesh.uv;
        }

        [Cheers.ClickMe]
        void Set()
        {
            // Builds a new mesh from the stored arrays, for example after editing them in the
            // inspector, and gives it to target.
            Mesh mesh = new Mesh();
            mesh.vertices = vertices;
            mesh.triangles = triangles;
            mesh.uv = uvs;
            target.mesh = mesh;
        }

        [Cheers.ClickMe]
        public void Clear()
        {
            MeshFilter filter = grassPanel.GetComponent<MeshFilter>();
            if (filter == null)
                return;
            if (Application.isPlaying)
            {
                // The generated mesh is destroyed along with the filter, because it is not stored
                // anywhere else.
                Object.Destroy(filter.sharedMesh);
                Object.Destroy(filter);
            }
            else
            {
                Object.DestroyImmediate(filter.sharedMesh);
                Object.DestroyImmediate(filter);
            }
        }

        private void OnDrawGizmos()
        {
            Vector3 scale = transform.localScale;

            // Grid steps are capped at 100 per axis. For example, scale.x 1000 with sampleGap 100
            // gives 10 steps, so i runs from 0 to 10 and samples 11 points along x.
            float row = Mathf.Min(scale.x / sampleGap, 100);
            float col = Mathf.Min(scale.z / sampleGap, 100);
            for (float i = 0; i <= row; i++)
            {
                for (float j = 0; j <= col; j++)
                {
                    Vector3 point;
                    if (TryGetHitPoint(new Vector2(i / row, j / col), out point))
                    {
                        Gizmos.color = Color.cyan;
                        // The serialized radius is scaled by 0.01 before drawing.
                        Gizmos.DrawSphere(point, testDrawRadius * 0.01f
                        );
                    }
                }
            }
        }

        [Cheers.ClickMe]
        public void TestGrayscale()
        {
            Vector2 uv = default;
            uv.x = Random.value;
            uv.y = Random.value;
            Color color = tex.GetPixelBilinear(Random.value, Random.value);
            DebugWrapper.LogError($"uv: {uv.ToString("f2")}, grayscale: {color.grayscale}, color: {color.ToString("f2")}");
        }
    }
}

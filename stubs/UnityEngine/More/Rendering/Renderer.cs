// Stands in for UnityEngine.Renderer and its kinds (MeshRenderer, SkinnedMeshRenderer, SpriteRenderer, LineRenderer)
// with UnityEngine.Rendering's LightProbeUsage: nothing is drawn; each keeps what is
// set on it. Reading .material gives the renderer its own copy of the shared material, as the engine does.
using System;
using System.Collections.Generic;
using UnityEngine.Rendering;

namespace UnityEngine.Rendering
{
    public enum LightProbeUsage { Off = 0, BlendProbes = 1, UseProxyVolume = 2, CustomProvided = 4 }
}

namespace UnityEngine
{
    public class Renderer : Component
    {
        Material[] shared = new Material[0];
        // Which slots hold this renderer's own copy; a copy made by Instantiate shares the materials and owns none.
        [NonSerialized] bool[] owned = new bool[0];
        readonly Map<int, MaterialPropertyBlock> blocks = new Map<int, MaterialPropertyBlock>();

        public bool enabled { get; set; } = true;
        /// <summary>
        /// Only the enabled flag and the object's active state count here, while Unity reports
        /// whether any camera currently sees the renderer.
        /// </summary>
        public bool isVisible => enabled && gameObject.activeInHierarchy;
        public int sortingOrder { get; set; }
        public int sortingLayerID { get; set; }
        public LightProbeUsage lightProbeUsage { get; set; } = LightProbeUsage.BlendProbes;
        /// <summary>
        /// This gives a zero-size box at the transform's position, while Unity gives the
        /// world-space bounding box of what the renderer draws.
        /// </summary>
        public virtual Bounds bounds => new Bounds(transform.position, Vector3.zero);

        public Material sharedMaterial
        {
            get => shared.Length > 0 ? shared[0] : null;
            set { if (shared.Length == 0) sharedMaterials = new[] { value }; else { shared[0] = value; if (owned.Length > 0) owned[0] = false; } }
        }
        public Material[] sharedMaterials
        {
            get => (Material[])shared.Clone();
            set { shared = value == null ? new Material[0] : (Material[])value.Clone(); owned = new bool[shared.Length]; }
        }
        public Material material
        {
            get => shared.Length > 0 ? Own(0) : null;
            set => sharedMaterial = value;
        }
        public Material[] materials
        {
            get { for (int i = 0; i < shared.Length; i++) Own(i); return (Material[])shared.Clone(); }
            set => sharedMaterials = value;
        }

        Material Own(int i)
        {
            if (owned.Length != shared.Length) Array.Resize(ref owned, shared.Length);
            if (!owned[i] && shared[i])
            {
                shared[i] = new Material(shared[i]) { name = shared[i].name + " (Instance)" };
                owned[i] = true;
            }
            return shared[i];
        }

        // Blocks are kept for the whole renderer (index -1) or for one material slot.
        public void SetPropertyBlock(MaterialPropertyBlock properties) => SetPropertyBlock(properties, -1);
        public void SetPropertyBlock(MaterialPropertyBlock properties, int materialIndex)
        {
            if (properties == null || properties.isEmpty) { blocks.Remove(materialIndex); return; }
            var copy = new MaterialPropertyBlock();
            foreach (var kv in properties.values) copy.values[kv.Key] = kv.Value;
            blocks[materialIndex] = copy;
        }
        public void GetPropertyBlock(MaterialPropertyBlock dest) => GetPropertyBlock(dest, -1);
        public void GetPropertyBlock(MaterialPropertyBlock dest, int materialIndex)
        {
            dest.Clear();
            if (blocks.TryGetValue(materialIndex, out MaterialPropertyBlock b)) foreach (var kv in b.values) dest.values[kv.Key] = kv.Value;
        }
    }

    public class MeshRenderer : Renderer
    {
        public override Bounds bounds
        {
            get
            {
                MeshFilter f = GetComponent<MeshFilter>();
                if (!f || !f.sharedMesh) return base.bounds;
                Bounds b = f.sharedMesh.bounds;
                // The box size is only scaled by lossyScale and is not turned by the rotation.
                // Unity instead fits an axis-aligned box around the rotated mesh bounds.
                return new Bounds(transform.TransformPoint(b.center), Vector3.Scale(b.size, transform.lossyScale));
            }
        }
    }

    public class SkinnedMeshRenderer : Renderer
    {
        readonly Map<int, float> weights = new Map<int, float>();

        public Mesh sharedMesh { get; set; }
        public Transform rootBone { get; set; }
        public Transform[] bones { get; set; } = new Transform[0];
        public void SetBlendShapeWeight(int index, float value) => weights[index] = value;
    }

    public sealed class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }
        public Color color { get; set; } = Color.white;
        public SpriteMaskInteraction maskInteraction { get; set; }
        public Vector2 size { get; set; }
    }

    public sealed class LineRenderer : Renderer
    {
        Vector3[] points = new Vector3[0];

        public bool loop { get; set; }
        public Color startColor { get; set; } = Color.white;
        public int positionCount { get => points.Length; set => Array.Resize(ref points, value); }
        public void SetPosition(int index, Vector3 position) => points[index] = position;
        public void SetPositions(Vector3[] positions)
        {
            for (int i = 0; i < positions.Length && i < points.Length; i++) points[i] = positions[i];
        }
    }

}

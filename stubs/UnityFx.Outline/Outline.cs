// Stand-in for UnityFx.Outline: layers of outlined game objects (by layer index), their render objects, the resources asset and the renderer; nothing is drawn.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Rendering;

namespace UnityFx.Outline
{
    public struct OutlineRenderObject
    {
        public GameObject Go { get; }
        public IReadOnlyList<Renderer> Renderers { get; }
        public OutlineLayer Layer { get; }
        public OutlineRenderObject(GameObject go, IReadOnlyList<Renderer> renderers, OutlineLayer layer) { Go = go; Renderers = renderers; Layer = layer; }
    }

    public class OutlineResources : ScriptableObject
    {
        public Shader RenderShader, OutlineShader;
    }

    [Serializable]
    public class OutlineLayer
    {
        readonly List<GameObject> objects = new List<GameObject>();
        public string Name { get; set; }
        public bool Enabled { get; set; } = true;
        public int Index { get; internal set; }
        public int Count => objects.Count;

        public void Add(GameObject go) { if (go != null && !objects.Contains(go)) objects.Add(go); }
        public bool Remove(GameObject go) => objects.Remove(go);
        public bool Contains(GameObject go) => objects.Contains(go);
        public void Clear() => objects.Clear();

        public void GetRenderObjects(IList<OutlineRenderObject> renderObjects)
        {
            objects.RemoveAll(o => o == null);
            foreach (var go in objects)
                if (go.activeInHierarchy) renderObjects.Add(new OutlineRenderObject(go, go.GetComponentsInChildren<Renderer>(), this));
        }
    }

    [CreateAssetMenu(fileName = "OutlineLayerCollection", menuName = "UnityFx/Outline/Outline Layer Collection")]
    public class OutlineLayerCollection : ScriptableObject
    {
        readonly List<OutlineLayer> layers = new List<OutlineLayer>();
        public int Count => layers.Count;
        public OutlineLayer this[int index] => layers[index];

        // The layer with this index, created (with the ones before it) when missing.
        public OutlineLayer GetOrAddLayer(int index)
        {
            while (layers.Count <= index) layers.Add(new OutlineLayer { Index = layers.Count, Name = "Layer " + layers.Count });
            return layers[index];
        }

        public void GetRenderObjects(IList<OutlineRenderObject> renderObjects)
        {
            foreach (var layer in layers.Where(l => l.Enabled)) layer.GetRenderObjects(renderObjects);
        }
    }

    // Records the outline of each render object into the command buffer (which only holds its name here).
    public readonly struct OutlineRenderer : IDisposable
    {
        readonly CommandBuffer commandBuffer;
        /// <summary>
        /// Only the command buffer is kept and checked for null. The resources, render targets and
        /// texture descriptor are ignored here, whereas the library's renderer uses them to set up
        /// its outline passes.
        /// </summary>
        public OutlineRenderer(CommandBuffer cmd, OutlineResources resources, RenderTargetIdentifier dst, RenderTargetIdentifier depth, RenderTextureDescriptor rtDesc)
        {
            commandBuffer = cmd ?? throw new ArgumentNullException(nameof(cmd));
        }

        /// <summary>
        /// This stub records nothing for the given objects. The library's Render adds the commands
        /// that draw each object's outline into the command buffer.
        /// </summary>
        public void Render(IReadOnlyList<OutlineRenderObject> renderObjects) { }
        public void Dispose() { }
    }
}

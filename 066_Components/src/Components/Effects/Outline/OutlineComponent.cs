/*
 * Marks an object with a renderer for outlining: Awake caches its renderer components, and the
 * object registers itself with the UrpOutlineBridge singleton while enabled and unregisters when
 * disabled. The color field selects the outline layer. OnEnable reads UrpOutlineBridge.Instance
 * directly, so a bridge must have run its Awake before any of these components are enabled.
 */
using System;
using System.Collections.Generic;
using EasyButtons;
using UnityEngine;
using UnityEngine.Rendering;
using UnityEngine.Rendering.Universal;
using UnityFx.Outline;
using Object = UnityEngine.Object;

namespace Components.Effects.Outline
{
    [RequireComponent(typeof(Renderer))]
    public class OutlineComponent
        : MonoBehaviour
    {
        public Renderer Renderer { get; private set; }
        public SpriteRenderer SpriteRenderer { get; private set; }
        public SkinnedMeshRenderer SkinnedMeshRenderer { get; private set; }
        public MeshFilter MeshFilter { get; private set; }
        /// <summary>
        /// This value is passed to the bridge as the layer index. Changing it while the component
        /// is enabled makes Remove look in a different layer from the one Add used.
        /// </summary>
        public int color;

        public bool eraseRenderer;

        private void Awake()
        {
            Renderer = GetComponent<Renderer>();
            SkinnedMeshRenderer = GetComponent<SkinnedMeshRenderer>();
            SpriteRenderer = GetComponent<SpriteRenderer>();
            MeshFilter = GetComponent<MeshFilter>();
        }

        private void OnEnable()
        {
            UrpOutlineBridge.Instance.Add(this);
        }

        private void OnDisable()
        {
            UrpOutlineBridge.Instance.Remove(this);
        }

        private Material[] _SharedMaterials;
        /// <summary>
        /// The array is read from the renderer on first access and cached, so later material
        /// changes on the renderer are not reflected.
        /// </summary>
        public Material[] SharedMaterials => _SharedMaterials ?? (_SharedMaterials = Renderer.sharedMaterials);
    }
}

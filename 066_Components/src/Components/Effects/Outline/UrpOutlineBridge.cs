/*
 * Holds outlined objects in layers and adds an outline pass to the URP renderer of a single target
 * camera. OutlineComponents call Add and Remove, which put their game object into the layer for
 * their color index. Both calls do nothing while the bridge is disabled or has no camera. When
 * enabled, the bridge creates its pass once and subscribes to beginCameraRendering. Each time the
 * target camera begins rendering, it refills the shared render-object list from the layers and
 * enqueues the pass only if any renderers are present. Disabling unsubscribes and clears the list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EasyButtons;
using UnityEngine;
using UnityEngine.Rendering;
using UnityEngine.Rendering.Universal;
using UnityFx.Outline;
using ViewComponents.Runtime.Script.Ext;
using Object = UnityEngine.Object;

namespace Components.Effects.Outline
{
    public class UrpOutlineBridge
        : MonoBehaviour
    {
        [SerializeField]
        private RenderPassEvent outlinePassEvent = RenderPassEvent.BeforeRenderingPostProcessing;

        [SerializeField]
        private OutlineLayerCollection outlineLayerCollection;

        [SerializeField]
        private OutlineResources outlineResources;
        [SerializeField]
        private Camera targetCamera;
        
        public static UrpOutlineBridge Instance { get; private set; }
        
        /// <summary>
        /// False when the component is disabled, which Awake does on mobile, or when no camera is
        /// assigned.
        /// </summary>
        private bool EnableOutline
        {
            get
            {
                if (enabled == false)
                {
                    return false;
                }
                if (targetCamera == null)
                {
                    return false;
                }
                return true;
            }
        }

        private void Awake()
        {
            // A second instance destroys itself and leaves Instance pointing at the first one.
            if (Instance != null)
            {
                this.SafeDestroy();
                return;
            }

            Instance = this;
            // On mobile the bridge turns itself off, so Add and Remove return early through
            // EnableOutline.
            this.enabled = !FeatureConfig.IsMobile;
        }

        public void Add(OutlineComponent outlineComponent)
        {
            if (!EnableOutline)
            {
                return;
            }    
            // GetOrAddLayer creates the layer the first time a color index is used.
            outlineLayerCollection.GetOrAddLayer(outlineComponent.color).Add(outlineComponent.gameObject);
        }
        
        public void Remove(OutlineComponent outlineComponent)
        {
            if (!EnableOutline)
            {
                return;
            }
            outlineLayerCollection.GetOrAddLayer(outlineComponent.color).Remove(outlineComponent.gameObject);
        }

        private void OnEnable()
        {
            if (!EnableOutline)
            {
                return;
            }
            InitRenderPass();
        }

        private void OnDisable()
        {
            RenderPipelineManager.beginCameraRendering -= OnBeginCameraRendering;
            _renderObjects.Clear();
        }
        
        private readonly List<OutlineRenderObject> _renderObjects = new List<OutlineRenderObject>();
        private OutlineRenderPass outlinePass;
        
        private void InitRenderPass()
        {
            // The pass is built once and reused across enable cycles; it holds the same
            // _renderObjects list instance that OnBeginCameraRendering refills.
            if (outlinePass == null)
            {
                outlinePass = new OutlineRenderPass(outlineResources, _renderObjects);
                outlinePass.renderPassEvent = outlinePassEvent;
            }

            // Each enable subscribes once and OnDisable unsubscribes, so the handler is attached
            // at most once at a time.
            RenderPipelineManager.beginCameraRendering += OnBeginCameraRendering;
        }

        private void OnBeginCameraRendering(ScriptableRenderContext a, Camera c)
        {
            // Every camera raises this event, including scene-view cameras, so cameras other than
            // the target are skipped.
            if (c != targetCamera)
            {
                return;
            }
            
            // The list is cleared and refilled on every render of the target camera, so objects
            // added or removed since the last frame are picked up.
            _renderObjects.Clear();
            outlineLayerCollection.GetRenderObjects(_renderObjects);
            // For example, two layers whose render objects hold no renderers sum to 0, so no pass
            // is queued for that frame.
            if (_renderObjects.Sum(i => i.Renderers.Count) == 0)
            {
                return;
            }
            
            var camData = c.GetUniversalAdditionalCameraData();
            // A camera without a scriptable renderer is skipped silently.
            camData.scriptableRenderer?.EnqueuePass(outlinePass);
        }
    }
}

/*
 * A URP render pass that draws outlines for a list of render objects shared by reference with the
 * object that created it. Execute takes a pooled command buffer, records the outline drawing
 * through an OutlineRenderer aimed at the camera's color and depth targets, hands the buffer to
 * the context, and returns it to the pool. Because the list is shared, refilling it elsewhere
 * before each camera render changes what this pass draws without rebuilding the pass.
 */
using System;
using System.Collections.Generic;
using Nornerio.Bamboo.Utils;
using UnityEngine;
using UnityEngine.Rendering;
using UnityEngine.Rendering.Universal;
using UnityFx.Outline;
using Object = UnityEngine.Object;

namespace Components.Effects.Outline
{
    internal class OutlineRenderPass
        : ScriptableRenderPass
    {
        public OutlineRenderPass(OutlineResources outlineResources, List<OutlineRenderObject> renderObjects)
        {
            this.outlineResources = outlineResources;
            _renderObjects = renderObjects;
        }

        public override void Execute(ScriptableRenderContext context, ref RenderingData renderingData)
        {
            // With no objects to draw, the pass returns before requesting a command buffer.
            if (_renderObjects.IsNullOrEmpty())
            {
                return;
            }
            
            var commandBuffer = CommandBufferPool.Get("Outline Effect");
            var cameraData = renderingData.cameraData;
            using (var renderer = new OutlineRenderer(commandBuffer, outlineResources, cameraData.renderer.cameraColorTarget, cameraData.renderer.cameraDepthTarget, cameraData.cameraTargetDescriptor))
            {
                renderer.Render(_renderObjects);
            }

            // The buffer is returned to the pool only after its commands have been handed to the
            // context.
            context.ExecuteCommandBuffer(commandBuffer);
            CommandBufferPool.Release(commandBuffer);
        }
        
        private OutlineResources outlineResources;
        private List<OutlineRenderObject> _renderObjects;
    }
}

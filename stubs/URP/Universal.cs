// Stand-in for the Universal Render Pipeline (UnityEngine.Rendering.Universal, with the SRP core CommandBufferPool): the pipeline asset's settings, per-camera data, render passes and the renderer's pass queue; nothing is drawn.
using System.Collections.Generic;

namespace UnityEngine.Rendering.Universal
{
    public enum CameraRenderType { Base, Overlay }
    public enum AntialiasingMode { None, FastApproximateAntialiasing, SubpixelMorphologicalAntiAliasing }
    public enum AntialiasingQuality { Low, Medium, High }

    public enum RenderPassEvent
    {
        BeforeRendering = 0, BeforeRenderingShadows = 50, AfterRenderingShadows = 100, BeforeRenderingPrePasses = 150, AfterRenderingPrePasses = 200,
        BeforeRenderingGbuffer = 210, AfterRenderingGbuffer = 220, BeforeRenderingDeferredLights = 230, AfterRenderingDeferredLights = 240,
        BeforeRenderingOpaques = 250, AfterRenderingOpaques = 300, BeforeRenderingSkybox = 350, AfterRenderingSkybox = 400,
        BeforeRenderingTransparents = 450, AfterRenderingTransparents = 500, BeforeRenderingPostProcessing = 550, AfterRenderingPostProcessing = 600,
        AfterRendering = 1000
    }

    public class UniversalRenderPipelineAsset : RenderPipelineAsset
    {
        public float renderScale { get; set; } = 1;
    }

    public struct CameraData
    {
        public Camera camera;
        public ScriptableRenderer renderer;
        public RenderTextureDescriptor cameraTargetDescriptor;
        public CameraRenderType renderType;
    }

    public struct RenderingData
    {
        public CameraData cameraData;
    }

    public abstract class ScriptableRenderPass
    {
        public RenderPassEvent renderPassEvent { get; set; } = RenderPassEvent.AfterRenderingOpaques;
        public abstract void Execute(ScriptableRenderContext context, ref RenderingData renderingData);
    }

    public abstract class ScriptableRenderer
    {
        readonly List<ScriptableRenderPass> queue = new List<ScriptableRenderPass>();
        public RenderTargetIdentifier cameraColorTarget { get; protected set; }
        public RenderTargetIdentifier cameraDepthTarget { get; protected set; }
        /// <summary>
        /// Nothing in this stub reads the queue back, so an enqueued pass's Execute is never
        /// called. In URP, the renderer sorts its queued passes by renderPassEvent and runs them
        /// every frame.
        /// </summary>
        public void EnqueuePass(ScriptableRenderPass pass) => queue.Add(pass);
    }

    [DisallowMultipleComponent]
    [RequireComponent(typeof(Camera))]
    public class UniversalAdditionalCameraData : MonoBehaviour
    {
        public CameraRenderType renderType { get; set; }
        public AntialiasingMode antialiasing { get; set; }
        /// <summary>
        /// This stub always returns null. In URP, this property returns the renderer that the
        /// pipeline asset assigns to this camera.
        /// </summary>
        public ScriptableRenderer scriptableRenderer => null;
    }

    public static class CameraExtensions
    {
        public static UniversalAdditionalCameraData GetUniversalAdditionalCameraData(this Camera camera) =>
            camera.GetComponent<UniversalAdditionalCameraData>() ?? camera.gameObject.AddComponent<UniversalAdditionalCameraData>();
    }
}

namespace UnityEngine.Rendering
{
    // Stand-in for the SRP core package's CommandBufferPool: named command buffers handed out and taken back.
    public static class CommandBufferPool
    {
        static readonly Stack<CommandBuffer> pool = new Stack<CommandBuffer>();
        public static CommandBuffer Get() => Get("");
        public static CommandBuffer Get(string name)
        {
            var cmd = pool.Count > 0 ? pool.Pop() : new CommandBuffer();
            cmd.name = name;
            return cmd;
        }
        public static void Release(CommandBuffer buffer) { buffer.Clear(); pool.Push(buffer); }
    }
}

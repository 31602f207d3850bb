// Stands in for the engine's scriptable render pipeline hooks (UnityEngine.Rendering's ScriptableRenderContext,
// RenderPipelineManager, CommandBuffer, RenderTargetIdentifier and UnityEngine.RenderTextureDescriptor) that render
// pipeline packages build on. Nothing is rendered, so no camera rendering event is raised and command buffers only
// hold their name.
using System;

namespace UnityEngine
{
    public struct RenderTextureDescriptor
    {
        public RenderTextureDescriptor(int width, int height) : this(width, height, RenderTextureFormat.Default, 0) { }
        public RenderTextureDescriptor(int width, int height, RenderTextureFormat colorFormat, int depthBufferBits) : this()
        {
            this.width = width; this.height = height; this.colorFormat = colorFormat; this.depthBufferBits = depthBufferBits; msaaSamples = 1;
        }
        public int width { get; set; }
        public int height { get; set; }
        public int msaaSamples { get; set; }
        public int depthBufferBits { get; set; }
        public RenderTextureFormat colorFormat { get; set; }
    }
}

namespace UnityEngine.Rendering
{
    public class CommandBuffer : IDisposable
    {
        public string name { get; set; } = "";
        public void Clear() { }
        public void Release() { }
        public void Dispose() { }
    }

    public struct RenderTargetIdentifier
    {
        readonly Texture texture;
        readonly int nameID;

        public RenderTargetIdentifier(Texture tex) { texture = tex; nameID = 0; }
        public RenderTargetIdentifier(int nameID) { texture = null; this.nameID = nameID; }
        public RenderTargetIdentifier(string name) : this(Shader.PropertyToID(name)) { }
        public static implicit operator RenderTargetIdentifier(Texture tex) => new RenderTargetIdentifier(tex);
        public static implicit operator RenderTargetIdentifier(int nameID) => new RenderTargetIdentifier(nameID);
        public static implicit operator RenderTargetIdentifier(string name) => new RenderTargetIdentifier(name);
        public override string ToString() => texture ? texture.name : "NameID " + nameID;
    }

    /// <summary>
    /// ExecuteCommandBuffer and Submit do nothing here, while in Unity they schedule the buffer's
    /// commands and send the scheduled work to the GPU.
    /// </summary>
    public struct ScriptableRenderContext
    {
        public void ExecuteCommandBuffer(CommandBuffer commandBuffer) { }
        public void Submit() { }
    }

    public static class RenderPipelineManager
    {
        public static event Action<ScriptableRenderContext, Camera[]> beginFrameRendering;
        public static event Action<ScriptableRenderContext, Camera[]> endFrameRendering;
        public static event Action<ScriptableRenderContext, Camera> beginCameraRendering;
        public static event Action<ScriptableRenderContext, Camera> endCameraRendering;
    }

}

/*
 * Shows a render texture on a mesh by giving the renderer its own copy of the material, with the
 * texture as the main texture. The size comes from the serialized renderTextureSize.
 */
using UnityEngine;

namespace Components.Portrait
{
    public class MeshRendererWithRenderTexture : RenderTextureViewHandler
    {
        [SerializeField]
        private Vector2Int renderTextureSize;

        [SerializeField]
        private MeshRenderer targetMeshRenderer;

        private Material _material;

        public override Vector2Int GetRenderTextureSize() => renderTextureSize;

        public override void SetRenderTexture(RenderTexture renderTexture)
        {
            if (_material == null)
            {
                // Copied once, so later calls only swap the texture on this private material.
                _material = new Material(targetMeshRenderer.material);
            }
            
            _material.mainTexture = renderTexture;
            targetMeshRenderer.material = _material;
        }

        public override void SetEnable(bool enable)
        {
            targetMeshRenderer.enabled = enable;
        }
    }
}

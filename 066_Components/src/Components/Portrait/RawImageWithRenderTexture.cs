/*
 * Shows a render texture in a RawImage. The image rect's size, truncated to whole pixels, sets the
 * texture size; for example, a 200.7×100.2 rect asks for 200×100.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Components.Portrait
{
    public class RawImageWithRenderTexture : RenderTextureViewHandler
    {
        [SerializeField]
        private RawImage rawImage;

        public override Vector2Int GetRenderTextureSize()
        {
            var rect = rawImage.rectTransform.rect.size;
            return new Vector2Int((int)rect.x, (int)rect.y);
        }

        public override void SetRenderTexture(RenderTexture renderTexture)
        {
            rawImage.texture = renderTexture;
        }

        public override void SetEnable(bool enable)
        {
            rawImage.enabled = enable;
        }
    }
}

/*
 * Draws a sprite's texture as a single quad over the whole rect, with UVs chosen so the texture is
 * not stretched to fit. The UV span comes from the screen size. With the rect covering the screen,
 * the texture's 0 to 1 range fills a centred square logoEdgeLength pixels wide, or as wide as the
 * screen's short side if that is smaller. Without a sprite, Unity's black texture is used.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Common
{
    public class CutSceneLogo : Graphic
    {
        public Sprite sprite;
        public float logoEdgeLength;

        public override Texture mainTexture
        {
            get { return sprite == null ? Texture2D.blackTexture : sprite.texture; }
        }

        protected override void OnPopulateMesh(VertexHelper vh)
        {
            vh.Clear();

            UIVertex[] verts = new UIVertex[4];
            for (int i = 0; i < verts.Length; ++i)
                verts[i] = UIVertex.simpleVert;
            Vector2 pivot = rectTransform.pivot;

            // 以屏幕长边等比缩放至边长为logoEdgeLength
            Vector2 screen = new Vector2(Screen.width, Screen.height);
            // Example: on a 1920×1080 screen with logoEdgeLength 512, factor is 0.5/512. U then
            // runs from 0.5−1.875 = −1.375 to 2.375 and V from about −0.555 to 1.555, so the 0 to
            // 1 range covers the centre 512×512 pixels.
            float factor = 0.5f / Mathf.Min(screen.x, screen.y, logoEdgeLength);
            float halfScreenWidthScaled = screen.x * factor;
            float halfScreenHeightScaled = screen.y * factor;
            float x1 = 0.5f - halfScreenWidthScaled;
            float y1 = 0.5f - halfScreenHeightScaled;
            float x2 = 0.5f + halfScreenWidthScaled;
            float y2 = 0.5f + halfScreenHeightScaled;

            // Vertices go bottom-left, top-left, top-right, bottom-right, offset by the pivot so
            // the quad matches the rect in local space.
            verts[0].position = new Vector2(-pivot.x * rectTransform.rect.width, -pivot.y * rectTransform.rect.height);
            verts[0].uv0 = new Vector2(x1, y1);
            verts[1].position = new Vector2(-pivot.x * rectTransform.rect.width, (1 - pivot.y) * rectTransform.rect.height);
            verts[1].uv0 = new Vector2(x1, y2);
            verts[2].position = new Vector2((1 - pivot.x) * rectTransform.rect.width, (1 - pivot.y) * rectTransform.rect.height);
            verts[2].uv0 = new Vector2(x2, y2);
            verts[3].position = new Vector2((1 - pivot.x) * rectTransform.rect.width, -pivot.y * rectTransform.rect.height);
            verts[3].uv0 = new Vector2(x2, y1);

            vh.AddUIVertexQuad(verts);
        }
    }
}

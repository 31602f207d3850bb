// Stand-in for Unity's UI module types in namespace UnityEngine: Canvas, CanvasGroup, CanvasRenderer, RectTransformUtility, UIVertex.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum RenderMode { ScreenSpaceOverlay = 0, ScreenSpaceCamera = 1, WorldSpace = 2 }

    [Flags]
    public enum AdditionalCanvasShaderChannels { None = 0, TexCoord1 = 1, TexCoord2 = 2, TexCoord3 = 4, Normal = 8, Tangent = 16 }

    public sealed class Canvas : Behaviour
    {
        public delegate void WillRenderCanvases();
        /// <summary>
        /// willRenderCanvases is never raised in this stub. Unity raises it before canvases are
        /// rendered.
        /// </summary>
        public static event WillRenderCanvases willRenderCanvases;

        public RenderMode renderMode { get; set; }
        public bool isRootCanvas => transform.parent == null || transform.parent.GetComponentInParent<Canvas>() == null;
        public Canvas rootCanvas
        {
            get
            {
                var root = this;
                for (var t = transform.parent; t != null; t = t.parent)
                    if (t.GetComponent<Canvas>() is Canvas c) root = c;
                return root;
            }
        }
        public Camera worldCamera { get; set; }
        public float scaleFactor { get; set; } = 1;
        public float referencePixelsPerUnit { get; set; } = 100;
        public bool overridePixelPerfect { get; set; }
        public float planeDistance { get; set; } = 100;
        public bool overrideSorting { get; set; }
        public int sortingOrder { get; set; }
        public int sortingLayerID { get; set; }
        /// <summary>
        /// This is always the full screen, whatever the render mode or camera. In Unity, a
        /// camera-space canvas follows its camera's pixel rect.
        /// </summary>
        public Rect pixelRect => new Rect(0, 0, Screen.width, Screen.height);

    }

    public sealed class CanvasGroup : Behaviour
    {
        public float alpha { get; set; } = 1;
        public bool interactable { get; set; } = true;
        public bool blocksRaycasts { get; set; } = true;
        public bool ignoreParentGroups { get; set; }
    }

    public sealed class CanvasRenderer : Component
    {
        Color color = Color.white;
        public bool cull { get; set; }
        public void SetColor(Color c) => color = c;
        public Color GetColor() => color;
        public void SetAlpha(float alpha) => color.a = alpha;
        public float GetAlpha() => color.a;
        /// <summary>
        /// Clear, SetMaterial and SetTexture do nothing here, while Unity's CanvasRenderer clears
        /// or submits geometry, materials and textures.
        /// </summary>
        public void Clear() { }
        public void SetMaterial(Material material, int index) { }
        public void SetTexture(Texture texture) { }
    }

    [Serializable]
    public struct UIVertex
    {
        public Vector3 position;
        public Vector3 normal;
        public Vector4 tangent;
        public Color32 color;
        public Vector4 uv0, uv1, uv2, uv3;
        public static UIVertex simpleVert = new UIVertex
            { position = Vector3.zero, normal = Vector3.back, tangent = new Vector4(1, 0, 0, -1), color = new Color32(255, 255, 255, 255) };
    }

    public sealed class RectTransformUtility
    {
        static Vector2 ToPlane(RectTransform rect, Vector2 screenPoint, Camera cam)
        {
            if (cam == null) return rect.InverseTransformPoint(new Vector3(screenPoint.x, screenPoint.y, 0));
            var ray = cam.ScreenPointToRay(screenPoint);
            var plane = new Plane(rect.rotation * Vector3.back, rect.position);
            plane.Raycast(ray, out var enter);
            return rect.InverseTransformPoint(ray.GetPoint(enter));
        }

        /// <summary>
        /// This always returns true, and the ignored result of Plane.Raycast can leave the point
        /// wrong. Unity returns false when the screen ray misses the rectangle's plane.
        /// </summary>
        public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
        {
            localPoint = ToPlane(rect, screenPoint, cam);
            return true;
        }

        public static bool ScreenPointToWorldPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector3 worldPoint)
        {
            worldPoint = rect.TransformPoint(ToPlane(rect, screenPoint, cam));
            return true;
        }

        public static bool RectangleContainsScreenPoint(RectTransform rect, Vector2 screenPoint) => RectangleContainsScreenPoint(rect, screenPoint, null);
        public static bool RectangleContainsScreenPoint(RectTransform rect, Vector2 screenPoint, Camera cam) =>
            rect != null && rect.rect.Contains(ToPlane(rect, screenPoint, cam));

        public static Vector2 WorldToScreenPoint(Camera cam, Vector3 worldPoint) =>
            cam == null ? new Vector2(worldPoint.x, worldPoint.y) : (Vector2)cam.WorldToScreenPoint(worldPoint);

        public static Bounds CalculateRelativeRectTransformBounds(Transform root, Transform child)
        {
            var corners = new Vector3[4];
            var min = new Vector3(float.MaxValue, float.MaxValue, float.MaxValue);
            var max = new Vector3(float.MinValue, float.MinValue, float.MinValue);
            bool any = false;
            foreach (var r in child.GetComponentsInChildren<RectTransform>())
            {
                r.GetWorldCorners(corners);
                foreach (var c in corners)
                {
                    var p = root.InverseTransformPoint(c);
                    min = Vector3.Min(min, p);
                    max = Vector3.Max(max, p);
                    any = true;
                }
            }
            if (!any) return new Bounds(Vector3.zero, Vector3.zero);
            var b = new Bounds(min, Vector3.zero);
            b.Encapsulate(max);
            return b;
        }

        public static Bounds CalculateRelativeRectTransformBounds(Transform trans) => CalculateRelativeRectTransformBounds(trans, trans);
        /// <summary>
        /// This returns the point unchanged. Unity snaps it to whole pixels when the canvas renders
        /// pixel-perfect.
        /// </summary>
        public static Vector2 PixelAdjustPoint(Vector2 point, Transform elementTransform, Canvas canvas) => point;
    }
}

// Stands in for engine types the code only holds or asks little of: TextAsset, Font and the text-layout enums
// (FontStyle, TextAnchor, HorizontalWrapMode, VerticalWrapMode), Gizmos (editor drawing, a no-op here), ScreenCapture,
// UnityEngine.U2D.SpriteAtlas, Unity.Collections.NativeArray, Unity.Mathematics.bool4 and UnityEngine.Rendering.AsyncGPUReadback.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        readonly byte[] data;

        public TextAsset() : this("") { }
        public TextAsset(string text) { data = Encoding.UTF8.GetBytes(text ?? ""); }

        public string text => Encoding.UTF8.GetString(data);
        public byte[] bytes => (byte[])data.Clone();
        public override string ToString() => text;
    }

    public enum FontStyle { Normal = 0, Bold = 1, Italic = 2, BoldAndItalic = 3 }
    public enum TextAnchor { UpperLeft = 0, UpperCenter = 1, UpperRight = 2, MiddleLeft = 3, MiddleCenter = 4, MiddleRight = 5, LowerLeft = 6, LowerCenter = 7, LowerRight = 8 }
    public enum HorizontalWrapMode { Wrap = 0, Overflow = 1 }
    public enum VerticalWrapMode { Truncate = 0, Overflow = 1 }

    public sealed class Font : Object
    {
        public Font() { }
        public Font(string name) { this.name = name; }
        public int fontSize { get; set; }
        public Material material { get; set; }
    }

    public sealed class Gizmos
    {
        public static Color color { get; set; } = Color.white;
        public static void DrawLine(Vector3 from, Vector3 to) { }
        public static void DrawRay(Vector3 from, Vector3 direction) { }
        public static void DrawSphere(Vector3 center, float radius) { }
        public static void DrawWireCube(Vector3 center, Vector3 size) { }
    }

    // Nothing is drawn, so a capture of the screen is black.
    public static class ScreenCapture
    {
        public static void CaptureScreenshotIntoRenderTexture(RenderTexture renderTexture) => renderTexture.Fill(Color.black);
    }
}

namespace UnityEngine.U2D
{
    // Packed art is not part of the build: an atlas hands out a blank placeholder sprite for each name asked of it,
    // named "<name>(Clone)" as the engine names its copies.
    public class SpriteAtlas : Object
    {
        readonly Map<string, Sprite> made = new Map<string, Sprite>();

        public string tag => name;
        public Sprite GetSprite(string name)
        {
            if (string.IsNullOrEmpty(name)) return null;
            // Each name keeps one sprite, returned on every call until it is destroyed, while
            // Unity's GetSprite makes a new clone on each call.
            if (!made.TryGetValue(name, out Sprite s) || !s)
            {
                var t = new Texture2D(4, 4) { name = name };
                made[name] = s = Sprite.Create(t, new Rect(0f, 0f, 4f, 4f), new Vector2(0.5f, 0.5f));
                s.name = name + "(Clone)";
            }
            return s;
        }
    }
}

namespace Unity.Collections
{
    public enum Allocator { Invalid = 0, None = 1, Temp = 2, TempJob = 3, Persistent = 4 }

    public struct NativeArray<T> : IDisposable, IEnumerable<T> where T : struct
    {
        T[] items;

        /// <summary>
        /// The allocator is ignored; the items live in a managed array rather than in Unity's
        /// native memory.
        /// </summary>
        public NativeArray(int length, Allocator allocator) { items = new T[length]; }
        public NativeArray(T[] array, Allocator allocator) { items = (T[])array.Clone(); }
        internal NativeArray(T[] array) { items = array; }

        public int Length => items?.Length ?? 0;
        public T this[int index] { get => items[index]; set => items[index] = value; }
        public T[] ToArray() => (T[])items.Clone();
        public void CopyFrom(T[] array) => Array.Copy(array, items, items.Length);
        public void CopyTo(T[] array) => Array.Copy(items, array, items.Length);
        public void Dispose() => items = null;
        public IEnumerator<T> GetEnumerator() => ((IEnumerable<T>)(items ?? new T[0])).GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}

namespace Unity.Mathematics
{
    public struct bool4
    {
        public bool x, y, z, w;
        public bool4(bool v) { x = y = z = w = v; }
        public bool4(bool x, bool y, bool z, bool w) { this.x = x; this.y = y; this.z = z; this.w = w; }
    }
}

namespace UnityEngine.Rendering
{
    public struct AsyncGPUReadbackRequest
    {
        internal byte[] bytes;

        /// <summary>
        /// Done from the start, while in Unity it stays false until the GPU data arrives.
        /// </summary>
        public bool done => true;
        public bool hasError => bytes == null;
        public int width { get; internal set; }
        public int height { get; internal set; }
        public Unity.Collections.NativeArray<T> GetData<T>(int layer = 0) where T : struct
        {
            // Unity reinterprets the bytes as any struct type; this stub accepts byte only.
            if (typeof(T) != typeof(byte)) throw new ArgumentException("Only byte data is read back here.");
            return new Unity.Collections.NativeArray<T>((T[])(object)bytes);
        }
        public void Update() { }
        public void WaitForCompletion() { }
    }

    // Reads a texture's pixels back (RGBA32, or RGB24 when asked) and hands them to the callback on a later frame.
    public static class AsyncGPUReadback
    {
        public static AsyncGPUReadbackRequest Request(Texture src, int mipIndex, TextureFormat dstFormat, Action<AsyncGPUReadbackRequest> callback = null)
        {
            // mipIndex is ignored; Unity reads back the mip level asked for.
            int step = dstFormat == TextureFormat.RGB24 ? 3 : 4;
            var bytes = new byte[src.w * src.h * step];
            for (int i = 0; i < src.pixels.Length; i++)
            {
                Color32 c = src.pixels[i];
                bytes[i * step] = c.r; bytes[i * step + 1] = c.g; bytes[i * step + 2] = c.b;
                if (step == 4) bytes[i * step + 3] = c.a;
            }
            var request = new AsyncGPUReadbackRequest { bytes = bytes, width = src.w, height = src.h };
            if (callback != null) MainThread.Post(MainThread.Capture(), () => callback(request));
            return request;
        }
        public static AsyncGPUReadbackRequest Request(Texture src, int mipIndex = 0, Action<AsyncGPUReadbackRequest> callback = null) => Request(src, mipIndex, TextureFormat.RGBA32, callback);
    }
}

/*
 * Fetches an image over HTTP, decodes it into a texture and keeps that texture in a per-url
 * dictionary, so a later request for the same url returns the same object without a new download.
 * GetMaterialFromUrl builds on GetResourceAsync to hand out a material showing the image and turns
 * any failure into the base material. Dispose(url) removes the cached texture and destroys it.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using BestHTTP;
using UnityEngine;

namespace Components.ResourceProvider
{
    /// <summary>
    /// Downloads images by url and keeps each decoded texture until Dispose(url).
    /// </summary>
    public class WebImageDownloader : IWebResourceDownloader
    {
        /// <summary>
        /// Holds only finished downloads, so until the first download for a url completes, another
        /// call for that url starts its own request.
        /// </summary>
        private readonly Dictionary<string, Texture2D> _textures = new Dictionary<string, Texture2D>();

        public async Task<object> GetResourceAsync(string url)
        {
            if (_textures.TryGetValue(url, out var cached)) return cached;
            // Bridges BestHTTP's callback to await: a missing or unsuccessful response becomes an
            // exception that the await below rethrows.
            var download = new TaskCompletionSource<byte[]>();
            new HTTPRequest(new Uri(url), (req, resp) =>
            {
                if (resp != null && resp.IsSuccess) download.TrySetResult(resp.Data);
                else download.TrySetException(req.Exception ?? new Exception($"status {resp?.StatusCode}: {url}"));
            }).Send();
            var data = await download.Task;
            // The 1x1 size is only a placeholder, because LoadImage resizes the texture to the
            // decoded image.
            var texture = new Texture2D(1, 1, TextureFormat.ARGB32, false);
            texture.LoadImage(data);
            _textures[url] = texture;
            return texture;
        }

        public void Dispose(string url)
        {
            if (_textures.TryGetValue(url, out var texture))
            {
                _textures.Remove(url);
                UnityEngine.Object.Destroy(texture);
            }
        }

        /// <summary>
        /// A copy of baseMat showing the image, cached by url in cacheMgr. An empty url or a failed
        /// download gives baseMat itself.
        /// </summary>
        public async Task<Material> GetMaterialFromUrl(MaterialCacheMgr cacheMgr, Material baseMat, string url)
        {
            if (string.IsNullOrEmpty(url)) return baseMat;
            try
            {
                var texture = (Texture2D) await GetResourceAsync(url);
                return cacheMgr.GetCachedMat(baseMat, url, mat => mat.mainTexture = texture);
            }
            catch (Exception e)
            {
                PrettyLog.Warn("图片下载失败: " + e.Message);
                return baseMat;
            }
        }
    }
}

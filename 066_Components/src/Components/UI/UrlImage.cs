/*
 * Loads a remote image into the attached Image. SetUrl shows the placeholder sprite, disposes any
 * earlier download, then either decodes cached bytes or fetches the url over HTTP. All bytes pass
 * through SetWithBytes. It builds a texture and sprite, destroys the previously loaded pair,
 * assigns the new sprite and raises onImageSet. With cacheImg set, downloaded bytes are also
 * written to the cache under a name derived from the url.
 */
using System;
using BestHTTP;
using GameBase;
using GameBase.Http;
using Components.Attributes;
using UnityEngine;
using UnityEngine.Assertions;
using UnityEngine.UI;
using UniRx;

namespace Components.UI
{
    [RequireComponent(typeof (Image))]
    public class UrlImage : MonoBehaviour
    {
        [SerializeField]
        private Sprite posTokenImg;

        [SerializeField]
        private bool cacheImg;

        [AllowNone]
        [SerializeField]
        private Image _imgComponent;
        /// <summary>
        /// Falls back to the Image on this object when none is assigned; RequireComponent keeps one
        /// present.
        /// </summary>
        private Image m_imgComponent
        {
            get
            {
                if (_imgComponent == null)
                {
                    _imgComponent = GetComponent<Image>();
                }
                return _imgComponent;
            }
        }

        // The sprite SetWithBytes made last, destroyed with its texture when the next one replaces
        // it; posTokenImg is an asset and is never destroyed here.
        private Sprite _loadedSprite;

        private IDisposable _download;

        public event Action<Image> onImageSet;

        public void SetUrl(string url)
        {
            // A null url leaves the current sprite and any running download as they are.
            if (url == null)
                return;
            m_imgComponent.sprite = posTokenImg;
            _download?.Dispose();

            // The cache read is synchronous, so a hit sets the image before SetUrl returns and no
            // request is started.
            if (cacheImg && UseCache(url))
            {
                return;
            }
            
            DownloadImg(url);
        }

        private void DownloadImg(string picUrl)
        {
            // Each call starts its own request; SetUrl drops the one before, so a late answer to an
            // earlier url cannot replace a newer image.
            _download = GameBase.Http.ObservableHttp.CreateHttp(picUrl, HTTPMethods.Get)
                .Select((r) => r.Data)
                .Subscribe((data) =>
                {
                    SetWithBytes(data);

                    if (cacheImg)
                    {
                        CacheHelper.WriteCache(data, CacheHelper.url2CacheName(picUrl), "cache");
                    }
                },
                (e) =>
                {
                    PrettyLog.Warn("活动图片下载失败: " + e.Message);
                });
        }

        private bool UseCache(string picUrl)
        {
            var fileName = CacheHelper.url2CacheName(picUrl);
            if (CacheHelper.ContainCache(fileName))
            {

                PrettyLog.Log("Use Cache For Pic {0} at {1}", fileName, picUrl);
                SetWithBytes(CacheHelper.ReadCache(fileName));
                return true;
            }
            return false;
        }

        private void SetWithBytes(byte[] imgData)
        {
            // The 1x1 size is temporary; LoadImage resizes the texture to the decoded image.
            var posTokenTexture = new Texture2D(1, 1, TextureFormat.ARGB32, false);
            posTokenTexture.LoadImage(imgData);
            var spr = Sprite.Create(posTokenTexture,
                new Rect(0, 0, posTokenTexture.width, posTokenTexture.height), Vector2.one * 0.5f, 100.0f);
            // The old pair is destroyed only after the new sprite exists, just before it is
            // replaced on the Image.
            if (_loadedSprite != null)
            {
                Destroy(_loadedSprite.texture);
                Destroy(_loadedSprite);
            }
            _loadedSprite = spr;
            m_imgComponent.sprite = spr;
            if (onImageSet != null)
            {
                onImageSet(m_imgComponent);
            }
        }
    }
}

/*
 * Hands out a new UnityResource per request, addressing the asset as id or domain/id, so domain
 * "ui" and id "button" give "ui/button". Each resource loads lazily through Resources and keeps
 * the last asset it loaded.
 */
using System;
using System.Threading.Tasks;
using UnityEngine;
using Object = UnityEngine.Object;

namespace Nornerio.ResourceManager.Unity
{
    /// <summary>
    /// Loads assets through the engine's resources by address: the id, under the domain's folder
    /// when a domain is given.
    /// </summary>
    public class UnityAddressableProvider : IResourceProvider
    {
        public IResource GetResource(string domain, string id)
        {
            return new UnityResource(domain == null ? id : domain + "/" + id);
        }

        private class UnityResource : IResource
        {
            private readonly string _address;
            private Object _asset;
            private bool _disposed;

            public UnityResource(string address)
            {
                _address = address;
            }

            public T Resource<T>()
            {
                if (_disposed) throw new ObjectDisposedException(_address);
                // A cached asset of another type is replaced, so alternating Resource<Texture2D>
                // and Resource<Sprite> reloads each time; a failed load returns default.
                if (!(_asset is T))
                {
                    _asset = Resources.Load(_address, typeof(T));
                }
                return _asset is T asset ? asset : default;
            }

            public Task<object> ResourceAsync()
            {
                if (_disposed) throw new ObjectDisposedException(_address);
                if (_asset == null)
                {
                    _asset = Resources.LoadAsync(_address).asset;
                }
                // The task is created already complete, so awaiting it never yields.
                return Task.FromResult<object>(_asset);
            }

            public void Dispose()
            {
                // Only drops the reference; later calls throw ObjectDisposedException.
                _disposed = true;
                _asset = null;
            }
        }
    }
}

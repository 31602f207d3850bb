/*
 * Reference-counts resources from an inner provider per (domain, id) pair. GetResource creates the
 * inner resource on first request, bumps the entry's count and hands out a Handle; each Handle
 * forwards loads to the shared inner resource and, when disposed, calls Release, which disposes
 * and forgets the entry at zero.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Nornerio.ResourceManager
{
    /// <summary>
    /// Shares one inner resource among all holders of the same domain and id. The inner resource
    /// is released when the last holder disposes its handle.
    /// </summary>
    public class CachedResourceProvider : IResourceProvider
    {
        private readonly IResourceProvider _inner;
        private readonly Dictionary<(string, string), Entry> _cache = new Dictionary<(string, string), Entry>();

        private class Entry
        {
            public IResource Resource;
            public int Count;
        }

        private class Handle : IResource
        {
            private readonly CachedResourceProvider _owner;
            private readonly (string, string) _key;
            /// <summary>
            /// Nulled on the first Dispose so a second Dispose does not decrement the count again.
            /// </summary>
            private Entry _entry;

            public Handle(CachedResourceProvider owner, (string, string) key, Entry entry)
            {
                _owner = owner;
                _key = key;
                _entry = entry;
            }

            public T Resource<T>() => _entry.Resource.Resource<T>();

            public Task<object> ResourceAsync() => _entry.Resource.ResourceAsync();

            public void Dispose()
            {
                if (_entry == null) return;
                _owner.Release(_key, _entry);
                _entry = null;
            }
        }

        public CachedResourceProvider(IResourceProvider inner)
        {
            _inner = inner;
        }

        public IResource GetResource(string domain, string id)
        {
            var key = (domain, id);
            if (!_cache.TryGetValue(key, out var entry))
            {
                // If the inner provider throws, nothing is cached and no count changes.
                entry = new Entry { Resource = _inner.GetResource(domain, id) };
                _cache[key] = entry;
            }
            // Example: two requests for ("ui", "icon") give count 2; disposing one handle leaves 1
            // and the inner resource alive, disposing the other removes the entry and disposes the
            // inner resource.
            entry.Count++;
            return new Handle(this, key, entry);
        }

        private void Release((string, string) key, Entry entry)
        {
            entry.Count--;
            if (entry.Count == 0)
            {
                _cache.Remove(key);
                entry.Resource.Dispose();
            }
        }
    }
}

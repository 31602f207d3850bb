/*
 * Wraps a Unity object so that Dispose or a using block destroys it, either deferred or
 * immediately, as chosen at construction.
 */
using UnityEngine;
using ViewComponents.Runtime.Script.Ext;

namespace ViewComponents.Ext
{
    public class DisposableResource<T> : System.IDisposable where T : Object
    {
        private bool _disposeImmediate;
        public T Resource { get; }

        public DisposableResource(T resource, bool disposeImmediate = false)
        {
            Resource = resource;
            _disposeImmediate = disposeImmediate;
        }

        /// <summary>
        /// A second Dispose does nothing, because the destroy helpers skip objects that are already
        /// destroyed.
        /// </summary>
        public void Dispose()
        {
            if (_disposeImmediate)
            {
                Resource.SafeDestroyImmediate();
            }
            else
            {
                Resource.SafeDestroy();
            }
        }
    }
}

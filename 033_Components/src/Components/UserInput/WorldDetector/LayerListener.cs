/*
 * Groups listeners by layer index, one set per layer, so a listener is stored at most once per
 * layer and can be enumerated layer by layer as read-only sequences.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Components.UserInput.WorldDetector
{
    public class LayerListener<TListener> : IEnumerable<KeyValuePair<int, IEnumerable<TListener>>>
    {
        //key : layer index, value: listeners
        private readonly Dictionary<int, HashSet<TListener>> _listeners = new Dictionary<int, HashSet<TListener>>();


        // return is need register
        public bool RegisterLayer(int layerId, TListener listener)
        {
            if (!_listeners.ContainsKey(layerId))
                _listeners[layerId] = new HashSet<TListener>();
            // Returns false when the listener was already registered on that layer.
            return _listeners[layerId].Add(listener);
        }

        // return is need unregister
        public bool UnregisterLayer(int layerId, TListener listener)
        {
            return _listeners.ContainsKey(layerId) && _listeners[layerId].Remove(listener);
        }


        /// <summary>
        /// Emptied layer sets stay in the dictionary, so emptiness is checked across all sets
        /// rather than by key count; having no layers at all also counts as empty.
        /// </summary>
        public bool IsEmpty => _listeners.Values.All((hashSet) => hashSet.Count <= 0);


        public IEnumerator<KeyValuePair<int, IEnumerable<TListener>>> GetEnumerator()
        {
            return _listeners.Select(keyValue => new KeyValuePair<int, IEnumerable<TListener>>(
                keyValue.Key, keyValue.Value)).GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}

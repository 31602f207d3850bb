/*
 * ScriptableObject that stores an audio routing tree, which it saves through Unity serialization
 * by flattening it. Before serialization the tree becomes a list of records keyed by path, with
 * each record's children stored as path strings, plus the root path. After deserialization the
 * records are indexed by path and the tree is rebuilt from the root. When there is no route, the
 * stored fields keep their earlier values. When there are no stored records, mixerRoute is left as
 * it was.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Nornerio.Bamboo;
using UnityEngine;
using UnityEngine.Audio;

namespace Components.Audio
{
    [CreateAssetMenu(fileName = AudioMixerConfig.audioMixerRouteAssetPath, menuName = nameof(AudioMixerRouteAsset))]
    public class AudioMixerRouteAsset : ScriptableObject, ISerializationCallbackReceiver
    {
        [Serializable]
        class AudioMixerRouteStore
        {
            public string Path;
            public AudioMixerGroup Group;
            public string[] SubGroups;
            public string[] SubMixers;
        }

        /// <summary>
        /// Private and without SerializeField, so Unity does not serialize it directly;
        /// OnAfterDeserialize rebuilds it from the stored records.
        /// </summary>
        private AudioMixerRoute mixerRoute;
        public AudioMixerRoute MixerRoute => mixerRoute;
        [SerializeField, HideInInspector] private List<AudioMixerRouteStore> _mixerRouteStores;
        [SerializeField, HideInInspector] private string _rootPath;
        
        void ISerializationCallbackReceiver.OnBeforeSerialize()
        {
            if (mixerRoute == null)
            {
                return;
            }

            _rootPath = mixerRoute.Path;
            _mixerRouteStores = new List<AudioMixerRouteStore>();
            ToStore(mixerRoute, _mixerRouteStores);
        }

        void ISerializationCallbackReceiver.OnAfterDeserialize()
        {
            if (_mixerRouteStores == null)
            {
                return;
            }
            
            // ToDictionary throws on a repeated key, so every route in the tree needs a distinct
            // Path.
            mixerRoute = ToRoute(_mixerRouteStores.ToDictionary(s => s.Path), _rootPath);
        }

        /// <summary>
        /// Adds records in pre-order: a route's record comes first, then its sub-groups, then its
        /// sub-mixers. A root R with sub-group A and sub-mixer B gives the records R, A, B.
        /// </summary>
        private void ToStore(AudioMixerRoute route, List<AudioMixerRouteStore> store)
        {
            store.Add(new AudioMixerRouteStore
            {
                Group = route.Current,
                Path = route.Path,
                SubGroups = route.SubGroups.Select(g => g.Path).ToArray(),
                SubMixers = route.SubMixers.Select(m => m.Path).ToArray(),
            });
            route.SubGroups.ForEach(g => ToStore(g, store));
            route.SubMixers.ForEach(m => ToStore(m, store));
        }

        /// <summary>
        /// Returns null for a path that has no record, so a missing child becomes a null entry in
        /// its parent's array instead of an error.
        /// </summary>
        private AudioMixerRoute ToRoute(Dictionary<string, AudioMixerRouteStore> stores, string path)
        {
            if (!stores.TryGetValue(path, out var s))
            {
                return null;
            }

            return new AudioMixerRoute
            {
                Path = s.Path,
                Current = s.Group,
                SubGroups = s.SubGroups.Select(g => ToRoute(stores, g)).ToArray(),
                SubMixers = s.SubMixers.Select(m => ToRoute(stores, m)).ToArray(),
            };
        }
    }
}

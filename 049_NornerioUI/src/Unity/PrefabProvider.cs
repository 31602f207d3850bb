/*
 * A serialized asset that maps string ids to prefab entries, which GetPrefabInfo looks up. Each
 * Config entry exposes its prefab wrapped in a UnityView, along with its prefab type and safety
 * radius. The lookup table is built from the configs array on the first lookup and reused
 * afterwards.
 */
using System;
using System.Collections.Generic;
using Nornerio.ClojureTool;
using UnityEngine;

namespace Nornerio.UI.Unity
{
    [CreateAssetMenu(menuName = "NORNERIO/Create PrefabProvider", fileName = "PrefabProvider", order = 0)]
    public class PrefabProvider : ScriptableObject, IPrefabProvider
    {
        [Serializable]
        public class Config : IPrefabInfo
        {
            public string id;
            public APrefabView prefab;
            public PrefabType prefabType;
            public float safetyRadius;
            
            private UnityView _view;
            public IUIEntity Prefab
            {
                get
                {
                    // The wrapper is created once per entry and cached, so every read of Prefab
                    // returns the same UnityView instance.
                    if (_view == null)
                    {
                        _view = new UnityView
                        {
                            Comp = prefab
                        };
                    }

                    return _view;
                }
            }

            public PrefabType PrefabType => prefabType;

            public float SafetyRadius => safetyRadius;
        }
        
        [SerializeField] Config[] configs;

        private Dictionary<string, IPrefabInfo> _dict;

        
        /// <summary>
        /// Called on every lookup but builds the table only once, so later edits to configs are not
        /// seen. A duplicate or null id makes Dictionary.Add throw.
        /// </summary>
        private void Initialize()
        {
            if (_dict == null)
            {
                _dict = new Dictionary<string, IPrefabInfo>();
                foreach (var c in configs)
                {
                    _dict.Add(c.id, c);
                }
            }
        }
        

        public IPrefabInfo GetPrefabInfo(string id)
        {
            Initialize();
            // An unknown id gives null rather than an exception.
            return _dict.TryGetValue(id, out var value) ? value : null;
        }
    }
}

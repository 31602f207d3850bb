/*
 * ScriptableObject mapping enum values to prefabs, keyed by reading each prefab's GameObject name
 * as a TNameEnum member.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Components.Game.MatchThree.View.Config
{
    public class PrefabConfig<TNameEnum, TPrefab> : ScriptableObject where TPrefab : MonoBehaviour
    {
        [SerializeField]
        protected TPrefab[] RawPrefabs;

        private Dictionary<TNameEnum, TPrefab> _pieces;

        public TPrefab GetPrefab(TNameEnum type)
        {
            TPrefab prefab;
            // Built on first lookup and kept afterward; a name that is no member makes Enum.Parse
            // throw, a repeated name keeps the later prefab, and an unmapped type returns null.
            if (_pieces == null)
            {
                _pieces = new Dictionary<TNameEnum, TPrefab>();
                foreach (TPrefab pieceView in RawPrefabs)
                {
                    string typeStr = pieceView.gameObject.name;
                    TNameEnum pieceType = (TNameEnum)Enum.Parse(typeof(TNameEnum), typeStr);
                    _pieces[pieceType] = pieceView;
                }
            }
            
            _pieces.TryGetValue(type, out prefab);
            return prefab;
        }
    }
}

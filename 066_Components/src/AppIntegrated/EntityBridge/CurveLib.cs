/*
 * Asset that maps string ids to animation curves set in the inspector, looked up by id.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace AppIntegrated.EntityBridge
{
    [CreateAssetMenu(menuName = "NORNERIO/CurveLib", fileName = "CurveLib")]
    public class CurveLib : ScriptableObject
    {
        [System.Serializable]
        public class Item
        {
            public string id;
            public AnimationCurve curve;
        }

        [SerializeField] private Item[] items;
        private Dictionary<string, Item> _dict;

        public AnimationCurve Get(string id)
        {
            // The dictionary is built from items on the first Get only, so later changes to items
            // are not seen. Duplicate ids make this construction throw.
            _dict ??= new Dictionary<string, Item>(items.Select(i => new KeyValuePair<string, Item>(i.id, i)));
            // An unknown id returns null.
            return _dict.TryGetValue(id, out var it) ? it.curve : null;
        }
    }
}

/*
 * Maps named points of interest on an avatar, such as neck, head or fingertips, to transforms in
 * its hierarchy. Load reads the character's JSON config through AvatarRuntimeManager and parses it
 * with LitJson. LoadPoiBones then resolves each key to a bone by searching for transform names
 * that contain any of the configured keywords. The indexer and Attach read the resulting
 * dictionary. If parsing fails, an empty instance is returned, so every lookup yields null.
 */
using System.Collections.Generic;
using System.Linq;
using Components.Addressable;
using LitJson;
using UnityEngine;

namespace Components.Avatar
{
    public class AvatarPoi
    {
        public enum Interest
        {
            Root,
            Neck,
            Chest,
            IndexFingerTipL,
            IndexFingerTipR,
            Head,
            BodyRoot,
            IndexThumbFingerTipR,
            WaistSpine,
        }

        public static AvatarPoi Empty = new AvatarPoi();

        /// <summary>
        /// Yields null both for keys absent from the config and for keys whose bone search found
        /// nothing.
        /// </summary>
        public Transform this[Interest key] => pois.TryGetValue(key, out var t) ? t : null;

        private Dictionary<Interest, Transform> pois = new Dictionary<Interest, Transform>();


        /// <summary>
        /// Reparents with worldPositionStays false, so obj keeps its local position, rotation and
        /// scale relative to the bone; returns false and leaves obj untouched when the point has no
        /// bone.
        /// </summary>
        public bool Attach(Interest poi, Transform obj)
        {
            var node = this[poi];
            if (node == null) return false;
            obj.SetParent(node, false);
            return true;
        }

        /// <summary>
        /// Breadth-first search that starts with node itself, so the shallowest matching transform
        /// wins; keywords are lowercased once up front so IsTarget can compare against lowercased
        /// names.
        /// </summary>
        private Transform FindTarget(Transform node, IEnumerable<string> keywords)
        {
            keywords = keywords.Select(kw => kw?.ToLower()).ToArray();
            var remaining = new Queue<Transform>();
            remaining.Enqueue(node);

            while (remaining.Count > 0)
            {
                var current = remaining.Dequeue();

                if (IsTarget(current, keywords)) return current;

                foreach (Transform child in current)
                {
                    remaining.Enqueue(child);
                }
            }

            return null;
        }

        /// <summary>
        /// Case-insensitive substring test; for example, keyword "neck" matches a transform named
        /// "Bip001 Neck". Null or empty keywords are skipped, which covers non-string array
        /// elements left null by LoadPoiBones.
        /// </summary>
        private bool IsTarget(Transform t, IEnumerable<string> keywords)
        {
            var str = t.name.ToLower();
            foreach (var kw in keywords)
            {
                if (string.IsNullOrEmpty(kw)) continue;
                if (str.Contains(kw)) return true;
            }

            return false;
        }

        public static TextAsset GetAvatarPoiConfig(AvatarCharacter character, AddressableResourcesLoader loader)
        {
            // Builds the addressable path "Avatar/{character}/AvatarPoiConfig" from the enum's
            // name.
            var fPath = $"Avatar/{character}/";
            var path = fPath + "AvatarPoiConfig";
            var cfg = loader.Load<TextAsset>(path);
            
            return cfg;
        }
        
        public static AvatarPoi Load(AvatarCharacter character, AvatarPlayer avatar)
        {
            var cfg = AvatarRuntimeManager.Load(character).avatarPoiConfig;
            try
            {
                // Only JsonException is caught here; any other exception from parsing or bone
                // lookup propagates to the caller.
                var d = JsonMapper.ToObject(cfg.text);

                var poi = new AvatarPoi();
                poi.LoadPoiBones(avatar, d);
                return poi;
            }
            catch (JsonException e)
            {
                PrettyLog.Error("Failed to load avatar POIs: {0}", e);
                return new AvatarPoi();
            }
        }


        /// <summary>
        /// For example, {"neck": ["Neck", 5]} gives keywords ["Neck", null], and the non-string
        /// element is later ignored. A plain string value gives one keyword, and any other value is
        /// warned about and skipped.
        /// </summary>
        private void LoadPoiBones(AvatarPlayer avatar, JsonData configs)
        {
            foreach (string key in configs.Keys)
            {
                var val = configs[key];
                string[] toFind;
                if (val.IsArray)
                {
                    toFind = new string[val.Count];
                    for (int i = 0; i < val.Count; i++)
                    {
                        if(val[i].IsString)
                            toFind[i] = val[i].ToString();
                    }
                }
                else if (val.IsString)
                {
                    toFind = new[] {val.ToString()};
                }
                else
                {
                    PrettyLog.Warn("Invalid avatar POI config: {0} -> {1}", key, val);
                    continue;
                }

                // Parsing ignores case, so "neck" and "Neck" map to the same Interest and the
                // later key overwrites the earlier one.
                if (System.Enum.TryParse(key, true, out Interest poi))
                {
                    // The entry is stored even when FindTarget returns null, which makes the
                    // indexer return null for it.
                    pois[poi] = FindTarget(avatar.avatar.transform, toFind);
                }
                else
                {
                    PrettyLog.Error("Invalid POI key: " + key);
                }
            }
        }
    }
}

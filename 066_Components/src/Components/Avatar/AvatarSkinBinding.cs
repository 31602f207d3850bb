/*
 * Maps a skin id and category to a list of allowed ids, read from the ScriptableObject at
 * "Avatar/{name}/AvatarSkinBinding".
 */
using System;
using System.Collections.Generic;
using Components.Addressable;
using UnityEngine;

namespace Components.Avatar
{
    [CreateAssetMenu(fileName = "AvatarSkinBinding")]
    public class AvatarSkinBinding : ScriptableObject
    {
        [Serializable]
        public class Bind
        {
            public string Skin;
            public AvatarCategory category;
            public string[] Allows;
        }
        
        public List<Bind> binds = new List<Bind>();


        /// <summary>
        /// Bindings are scanned in order and skin ids are compared ignoring case. A missing binding
        /// returns null, while a binding with no Allows returns an empty array, so callers can tell
        /// the two apart.
        /// </summary>
        public string[] GetBind(string skinId, AvatarCategory category)
        {
            foreach (var bind in binds)
            {
                if (bind.category == category && bind.Skin.Equals(skinId, StringComparison.OrdinalIgnoreCase))
                    return bind.Allows ?? Array.Empty<string>();
            }

            return null;
        }
        
        public static AvatarSkinBinding Load(string avatarName, AddressableResourcesLoader loader)
        {
            var fPath = $"Avatar/{avatarName}/";
            var path = fPath + "AvatarSkinBinding";
            var e = loader.Load<AvatarSkinBinding>(path);
            // Here name is Unity's object name, set to the avatar name.
            e.name = avatarName;
            return e;
        }
    }
}

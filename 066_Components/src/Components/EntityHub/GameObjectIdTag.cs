/*
 * Publishes GameObjects under string ids in a static registry. Each tag adds itself on Awake and
 * removes itself on OnDestroy, and TryGet resolves an id to the tagged object, or to its bridge
 * object when useBridge is set.
 */
using System.Collections.Generic;
using Components.Attributes;
using Components.EntityHub;

namespace Components.EntityHub
{
    #region 
    using UnityEngine;
    
    #endregion

    public class GameObjectIdTag : MonoBehaviour
    {
        [SerializeField]
        private string id;

        [SerializeField]
        private bool useBridge;

        [AllowNone]
        [SerializeField]
        private GameObject bridge;

        private static readonly Dictionary<string, GameObjectIdTag> GameObjects = new Dictionary<string, GameObjectIdTag>();

        public static bool TryGet(string id, out GameObject gameObject)
        {
            gameObject = null;
            if (GameObjects.TryGetValue(id, out var tag))
            {
                if (tag != null)
                {
                    gameObject = tag.useBridge ? tag.bridge : tag.gameObject;
                }

                // A registered tag that has been destroyed, or whose bridge is unset, yields null
                // here; the entry is then dropped and logged, so later lookups for that id fail
                // without logging again.
                if (gameObject != null)
                {
                    return true;
                }
                
                GameObjects.Remove(id);
                DebugWrapper.LogError("Invalid GameObjectId. GameObject is null. " + id);
                return false;
            }

            return false;
        }
        
        public void Awake()
        {
            if (string.IsNullOrEmpty(id))
            {
                DebugWrapper.LogError("Invalid GameObjectId. Id Can't be empty.", this);
                return;
            }

            // Dictionary.Add throws if another tag already registered this id and has not been
            // destroyed.
            GameObjects.Add(id, this);
        }

        public void OnDestroy()
        {
            // Only the tag that owns the entry removes it, so a tag that failed to register cannot
            // remove another tag's entry.
            if (id == null || !GameObjects.TryGetValue(id, out var tag) || tag != this)
            {
                return;
            }
            
            GameObjects.Remove(id);
        }
    }
}

using Components.Attributes;
using UnityEngine;
using Common;

namespace PokerGames.SDH.Room.View.SwitchByGameType
{
    /// <summary>
    /// Per-object table mapping game types to objects for Switcher. UnApplyForMismatchItems sends
    /// non-matching entries to UnApply. ApplyDefaultIfNoFire applies defaultApplyObject when no
    /// entry was handled.
    /// </summary>
    public class SwitcherConfig : MonoBehaviour
    {
        [System.Serializable]
        public class Item
        {
            public GameType GameType;
            public Object Object;
        }
        
        [SerializeField] public Item[] Config;
        public bool UnApplyForMismatchItems;
        public bool ApplyDefaultIfNoFire;
        
        [AllowNone]
        public Object defaultApplyObject;
    }
}

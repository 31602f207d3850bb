/*
 * Stores animation clips indexed by a flag value such as a gesture, stance or emotion. RandomClip
 * picks one clip for a flag, stance group and key. The base pool records the flag type and holds
 * two arrays of clip collections: plain clips and clip groups. GetClipsByFlag turns the flag into
 * an integer index, and values of 1001 and above select from the group array. RandomClip filters
 * that collection by stance and prefers clips whose key matches. When none match the key, it falls
 * back to any stance-matching clip. The three concrete pools only set a title, and the gesture
 * pool also sets BindEmotionSequence.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Components.Addressable;
using GameAnalyticsSDK;
using LitJson;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

namespace Components.Avatar
{
    public class AvatarAnimDiuPai : MonoBehaviour
    {
    }

    public abstract class AvatarAnimPool
    {
        public interface IClipCollection
        {
            Clip this[int index] { get; }
            int Length { get; }

            IEnumerable<Clip> FindByStance(AvatarStanceGroup stance);
        }

        public class ClipCollectionBase<T> : IClipCollection where T : Clip
        {
            [SerializeField] private T[] _clips;
            public int Length => _clips.Length;

            public Clip this[int index] => _clips[index];

            /// <summary>
            /// The Empty stance returns every clip. Any other stance keeps clips that have no
            /// stance limit or whose limit equals it.
            /// </summary>
            public IEnumerable<Clip> FindByStance(AvatarStanceGroup stance)
            {
                if (stance == AvatarStanceGroup.Empty)
                {
                    return _clips;
                }else{
                    return _clips.Where(c => c.stanceLimit == AvatarStanceGroup.Empty || c.stanceLimit == stance).Cast<Clip>();
                }
            }
        }

        [Serializable]
        public class ClipCollection : ClipCollectionBase<Clip>
        {
        }

        [Serializable]
        public class ClipGroupCollection : ClipCollectionBase<ClipGroup>
        {
        }

        public System.Type flagType { get; private set; }
        public ClipCollection[] flaggedClips;
        public ClipGroupCollection[] flaggedClipGroups;

        public string title;
        public bool BindEmotionSequence = false;
        protected AvatarAnimPool(System.Type t, string title)
        {
            flagType = t;
            this.title = title;
        }

        /// <summary>
        /// Only enum, int, short and byte flag types are accepted; FlagToIndex returns -1 for any
        /// other type.
        /// </summary>
        protected bool __isValidFlagType()
        {
            return flagType.IsEnum ||
                   flagType == typeof(int) ||
                   flagType == typeof(short) ||
                   flagType == typeof(byte);
        }
    }

    [Serializable]
    public abstract class AvatarAnimPool<T> : AvatarAnimPool where T : struct
    {
        protected AvatarAnimPool(string title) : base(typeof(T), title)
        {
        }

        protected int FlagToIndex(T flag)
        {
            if (!__isValidFlagType()) return -1;
            // An enum flag converts to its underlying numeric value.
            return Convert.ToInt32(flag);
        }

        // return null if index of flag is negative
        protected IClipCollection GetClipsByFlag(T flag)
        {
            // Because this check comes first, an empty flaggedClips array returns null even for
            // flags that would index flaggedClipGroups.
            if (flaggedClips == null || flaggedClips.Length == 0)
            {
                return null;
            }

            var index = FlagToIndex(flag);
            if (index < 0) return null;

            IClipCollection[] target = flaggedClips;
            // For example, flag 1003 becomes index 2 of flaggedClipGroups, while flag 3 stays
            // index 3 of flaggedClips.
            if (index >= 1001)
            {
                index -= 1001;
                target = flaggedClipGroups;
            }

            // An index past the end is logged and yields null; for example, flag 5 with three
            // collections.
            if (index >= target.Length)
            {
                Debug.LogErrorFormat("Invalid avatar anim flag: {0}({1})", flag, index);
                return null;
            }

            return target[index];
        }

        /// <summary>
        ///  Get a clip which different key meet
        ///  if could not find a clip with key. use a random clip
        /// </summary>
        /// <param name="flag"></param>
        /// <param name="key"></param>
        /// <returns></returns>
        public Clip RandomClip(T flag, AvatarStanceGroup stance, string key)
        {
            var collection = GetClipsByFlag(flag);
            if (collection == null || collection.Length == 0)
            {
                return null;
            }
            var clips = collection.FindByStance(stance);

            // Zero clips for the stance gives null rather than a random pick.
            var count = clips.Count();
            if (count == 0)
            {
                return null;
            }

            var keyClips = clips;
            var isempty = string.IsNullOrEmpty(key);
            // An empty key keeps only clips with no key; otherwise keys are compared ignoring
            // case. For example, with four stance-matching clips and one keyed "wave", key "WAVE"
            // returns that clip, and key "jump" falls back to any of the four.
            keyClips = clips.Where(c =>
            {
                return isempty ? string.IsNullOrEmpty(c.key) : c.key.Equals(key, StringComparison.OrdinalIgnoreCase);
            });

            var count2 = keyClips.Count();
            if (count2 == 0)
            {
                // The Where query is lazy, so clips and keyClips are enumerated again by each
                // Count and ElementAt call.
                return clips.ElementAt(UnityEngine.Random.Range(0, count));
            }
            return keyClips.ElementAt(UnityEngine.Random.Range(0, count2));
        }
    }

    [Serializable]
    public class AvatarGestureAnimPool : AvatarAnimPool<Nornerio.CoreData.Hyperlink.Extends.Types.AvatarGesture>
    {
        protected AvatarGestureAnimPool():base("手势(上半身)动画池")
        {
            // Only the gesture pool sets this flag.
            BindEmotionSequence = true;
        }
    }

    [Serializable]
    public class AvatarStanceAnimPool : AvatarAnimPool<Nornerio.CoreData.Hyperlink.Extends.Types.AvatarStance>
    {
        protected AvatarStanceAnimPool() : base("姿势(下半身)动画池")
        {
        }
    }

    [Serializable]
    public class AvatarEmotionAnimPool : AvatarAnimPool<Nornerio.CoreData.Hyperlink.Extends.Types.AvatarEmotion>
    {
        protected AvatarEmotionAnimPool() : base("表情动画池")
        {
        }
    }
}

/*
 * Picks a sound for an avatar animation from a serialized list of configuration items.
 * TryFindRandomMatch takes the first item whose bound gesture, emotion and stance all agree with
 * the animation mix. It gets that item's clips for the avatar's character and draws one by
 * cumulative percentage. Any exception is logged and reported as no match.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Components.Audio;
using Components.EditorExtension;
using Cheers;
using Nornerio.CoreData.Hyperlink.Extends.Types;
using UnityEngine;

namespace Components.Avatar.Scripts.Configs
{
    [CreateAssetMenu(fileName = "AvatarAudio",menuName = "NORNERIO/Avatar/人物音效配置表", order = 0)]
    public class AvatarAudioConfig : ScriptableObject
    {
        [SerializeField] private ConfigItem[] items;

        public bool TryFindRandomMatch(AvatarCharacter character, AvatarAnimMix animMix,out AudioClipItem clipItem)
        {
            clipItem = null;
            try
            {
                // Items are tried in array order, so an earlier match wins over a later one.
                var matchItem = items.FirstOrDefault(i => Match(i, animMix));
                if (matchItem != null)
                {
                    var availableItems = matchItem[character];
                    if (!availableItems.IsNullOrEmpty())
                    {
                        clipItem = GetItemByProbability(availableItems);
                    }
                }
            }
            catch (Exception e)
            {
                DebugWrapper.LogException(e);
            }
            return clipItem != null;
        }

        private AudioClipItem GetItemByProbability(IEnumerable<AudioClipItem> source)
        {
            int all = 0;
            // Draws an integer from 1 to 100, because Range's upper bound is exclusive for ints.
            int currProbability = UnityEngine.Random.Range(0, 100) + 1;
            foreach (var item in source)
            {
                // Walks the running sum of percentages: with 30 and 50, a roll of 1–30 picks the
                // first clip, 31–80 the second, and 81–100 returns null, so weights summing under
                // 100 leave a chance of no sound.
                all += item.Probability;
                if (currProbability <= all)
                {
                    return item;
                }
            }

            return null;
        }
        
        /// <summary>
        /// Returns true on a mismatch of a bound dimension: a must equal b, and a null b never
        /// does; a non-empty akey must also equal bkey. An unbound dimension never reports a
        /// mismatch.
        /// </summary>
        internal static bool IsBinding<T>(bool isBinding, T a, T? b,string akey,string bkey)where T : struct,Enum
        {
            if (isBinding)
            {
                if (!Equals(a, b))
                {
                    return true;
                }

                if (!string.IsNullOrEmpty(akey) && akey != bkey)
                {
                    return true;
                }
            }
            return false;
        }

        private bool Match(ConfigItem item,AvatarAnimMix animMix)
        {
            // An item matches only if none of its bound dimensions reports a mismatch, so an item
            // with nothing bound matches every mix.
            return !( IsBinding(item.bindingGesture, item.targetGesture, animMix.gesture, item.targetGestureKey, animMix.gestureKey) || 
                      IsBinding(item.bindingEmotion, item.targetEmotion, animMix.emotion, item.targetEmotionKey, animMix.emotionKey) ||
                      IsBinding(item.bindingStance, item.targetStance, animMix.stance, item.targetStanceKey, animMix.stanceKey));
        }

        [Serializable]
        public class AudioClipItem
        {
            public AudioClip AudioClip;
            public AvatarCharacter Character;
            [ShowAs("延时播放")] public float DelaySec;
            public AudioSourceType AudioType;
            /// <summary>
            /// GetItemByProbability sums these percentages across an item's clips in order.
            /// </summary>
            [ShowAs("播放概率百分比")][Range(1,100)]public int Probability = 50;
        }
        

        [Serializable]
        private class ConfigItem
        {
            public string Description;
            
            #region 绑定项
            public bool bindingGesture;
            public AvatarGesture targetGesture;
            public string targetGestureKey;
            
            public bool bindingStance;
            public AvatarStance targetStance;
            public string targetStanceKey;

            public bool bindingEmotion;
            public AvatarEmotion targetEmotion;
            public string targetEmotionKey;
            #endregion

            public AudioClipItem[] audios;
            
            Dictionary<AvatarCharacter, AudioClipItem[]>_audioMap;
            public AudioClipItem[] this[AvatarCharacter character]
            {
                get
                {
                    // Built once on first access and cached, so later changes to audios are not
                    // picked up.
                    if (_audioMap == null)
                    {
                        List<AudioClipItem> female = new List<AudioClipItem>();
                        List<AudioClipItem> male = new List<AudioClipItem>();
                        foreach (var item in audios)
                        {
                            //去除音乐文件为空的配置项
                            if(item.AudioClip == null) continue;
                            
                            // The female list collects clips not tagged femaleGeneric and the male
                            // list clips not tagged maleGeneric, so clips tagged with any other
                            // character land in both.
                            if (item.Character != AvatarCharacter.femaleGeneric)
                            {
                                female.Add(item);
                            }

                            if (item.Character != AvatarCharacter.maleGeneric)
                            {
                                male.Add(item);
                            }
                        }
                        // The lists are stored crosswise, so femaleGeneric maps to clips not
                        // tagged maleGeneric and the reverse, and Unknown gets none. Any other
                        // character throws KeyNotFoundException, which TryFindRandomMatch catches.
                        _audioMap = new Dictionary<AvatarCharacter, AudioClipItem[]>(2)
                        {
                            {AvatarCharacter.femaleGeneric,male.ToArray()},
                            {AvatarCharacter.maleGeneric,female.ToArray()},
                            {AvatarCharacter.Unknown,Array.Empty<AudioClipItem>()},
                        };
                    }
                    
                    return _audioMap[character];
                }
            }
        }
    }
}

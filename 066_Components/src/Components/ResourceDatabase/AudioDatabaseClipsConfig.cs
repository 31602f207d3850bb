/*
 * Holds the serialized list of AudioItems and answers lookups by id, by tag set, by the "default"
 * tag, and by trash region and gender. A tag query requires an item to carry every requested tag.
 * GetAudioItems falls back to the single defaultAudioItem when nothing matches, while
 * GetAudioItemsWithoutDefault returns an empty result, which lets the trash lookup retry with the
 * default region. AudioTagGenerator converts AudioTag values into the tag strings stored on items.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GameBase;
using UnityEngine;
using UnityEngine.AddressableAssets;
namespace Components.ResourceDatabase
{
    /// <summary>
    /// A single playable entry: an Addressables reference plus the id and tags that lookups match
    /// against. AudioManager returns length as the play duration. Both length and description are
    /// still serialized even though they are hidden in the inspector.
    /// </summary>
    [Serializable]
    public class AudioItem
    {
        [HideInInspector]
        public string description;
        public string audioId;
        public string[] tags;
        public AssetReference audioClip;
        [HideInInspector]
        public float length;
    }

    [CreateAssetMenu(menuName = "ScriptableObject/音频数据库配置文件", fileName = "AudioDatabaseClipsConfig")]
    public class AudioDatabaseClipsConfig : ScriptableObject
    {
        public List<AudioItem> audioItems = new List<AudioItem>();
        [SerializeField] private AudioItem defaultAudioItem;
        [SerializeField] private string defaultTrashRegionId = "0000";

        private IEnumerable<AudioItem> _defaultItems;
        /// <summary>
        /// Recomputed on every access, so it reflects the current audioItems list; an item
        /// qualifies when its tags include "default".
        /// </summary>
        private IEnumerable<AudioItem> DefaultItems =>
            audioItems.Where(i => i.tags.Contains("default"));

        public string DefaultTrashRegionId => defaultTrashRegionId;

        public AssetReference GetAudioClip(IEnumerable<string> tags)
        {
            return GetAudioItems(tags).Select(x=>x.audioClip).FirstOrDefault();
        }

        public AudioItem GetAudioItem(string audioId)
        {
            if (audioId == null) return null;
            // Matches by substring, not by equality: the query only has to contain the item's id.
            // So "pack/song12" matches an item with id "song1" if that item comes first. Items
            // with an empty id never match, and a null query returns null.
            return audioItems.FirstOrDefault(item =>
                !string.IsNullOrEmpty(item.audioId) && audioId.Contains(item.audioId));
        }

        public IEnumerable<AudioItem> GetAudioItems(string audioId)
        {
            // Unlike GetAudioItem, this requires an exact id match; a null or empty id gives an
            // empty array.
            if (string.IsNullOrEmpty(audioId)) return new AudioItem[0];
            return audioItems.Where(x => x.audioId == audioId);
        }

        public IEnumerable<AudioItem> GetAudioItems(IEnumerable<string> tags)
        {
            // All() over an empty tag list is true, so passing no tags selects every item. The
            // fallback array holds exactly one element, defaultAudioItem.
            var items = audioItems.Where(x => tags.All(y => x.tags.Contains(y)));
            if (!items.Any())
            {
                items = new[] { defaultAudioItem };
            }
            
            if (!items.Any())
            {
                var tagsStr = "";
                tags.ForEach(t=> tagsStr += t + " ");
            }

            return items;
        }

        public IEnumerable<AudioItem> GetAudioItemsWithoutDefault(IEnumerable<string> tags)
        {
            return audioItems.Where(x => tags.All(y => x.tags.Contains(y)));
        }

        public IEnumerable<AudioItem> GetDefaultAudioClips(IEnumerable<string> tags)
        {
            // Only items tagged "default" are candidates. Items carrying every requested tag come
            // first; if there are none, items carrying at least one are used. For example, with
            // tags {"bgm","x"} and no default item holding both, it returns every default item
            // that holds "bgm" or "x".
            var items = DefaultItems.Where(x => tags.All(y => x.tags.Contains(y)));
            return items.Any() ? items : DefaultItems.Where(x => tags.Any(y=> x.tags.Contains(y)));
        }

        public AudioItem GetTrashAudioItem(string regionId, TSex gender, string audioKey)
        {
            // Any gender other than sxMale is treated as female.
            var genderText = gender == TSex.sxMale ? "male" : "female";
            var trashItemsWithoutDefault = GetAudioItemsWithoutDefault(new []{"trash", regionId, genderText, audioKey});
            if (!trashItemsWithoutDefault.Any())
            {
                // If the requested region has no item for this gender and key, the configured
                // default trash region is tried before returning null. Neither step falls back to
                // defaultAudioItem.
                trashItemsWithoutDefault = GetAudioItemsWithoutDefault(new []{"trash",DefaultTrashRegionId, genderText, audioKey});
            }

            if (!trashItemsWithoutDefault.Any())
            {
                return null;
            }
            return trashItemsWithoutDefault.First();
        }

        public IEnumerable<AudioItem> GetTrashAudioItems(string regionId, TSex gender)
        {
            var genderText = gender == TSex.sxMale ? "male" : "female";
            // Unlike GetTrashAudioItem, this uses the tag lookup that falls back to
            // defaultAudioItem, and it does not retry the default trash region.
            var trashItemsWithoutDefault = GetAudioItems(new []{"trash", regionId, genderText});
            return trashItemsWithoutDefault;
        }
    }

    public static class AudioTagGenerator
    {
        /// <summary>
        /// Must be called as AudioTagGenerator.ToString(tag), because tag.ToString() resolves to
        /// the enum's own instance method, which takes precedence over extensions. Unknown maps to
        /// an empty tag, and any AudioTag value without a case throws ArgumentOutOfRangeException,
        /// so each new enum member needs a case here.
        /// </summary>
        public static string ToString(this AudioTag tag) 
        {
            switch (tag)
            {
                case AudioTag.Unknown:
                    return "";
                case AudioTag.Bgm:
                    return "bgm";
                case AudioTag.SoundEffectWin:
                     return "sound-effect-win";
                case AudioTag.SoundEffectLose:
                     return "sound-effect-lose";
                case AudioTag.SoundEffectStartPlay:
                     return "sound-effect-start-play";
                case AudioTag.MusicServerScene:
                     return "music-server-scene1";
                case AudioTag.MusicWaiting:
                     return "music-waiting1";
                case AudioTag.MusicUrgency:
                     return "music-urgency1";
                case AudioTag.MusicGongStart:
                     return "music-gong-start";
                case AudioTag.SoundEffectMjPopupMenu:
                     return "sound-effect-popup-menu";
                case AudioTag.SoundEffectChipenggang:
                     return "sound-effect-chipenggang";
                case AudioTag.SoundEffectBoom:
                     return "sound-effect-boom";
                case AudioTag.SoundEffectFallDown:
                     return "sound-effect-fall-down";
                case AudioTag.SoundEffectPutTogether:
                     return "sound-effect-put-together";
                case AudioTag.SoundEffectMjStart:
                     return "sound-effect-mj-start";
                case AudioTag.SoundEffectZpChiPengBi:
                    return "sound-effect-zp-chi-peng-bi";
                case AudioTag.SoundCollisionZp:
                    return "sound-collision-zp";
                case AudioTag.SoundComposition:
                    return "sound-composition";
                case AudioTag.SoundDrag:
                    return "sound-drag";
                case AudioTag.SoundHu:
                    return "sound-hu";
                case AudioTag.SoundMachine:
                    return "sound-machine";
                case AudioTag.SoundPopup:
                    return "sound-popup";
                case AudioTag.SoundScore:
                    return "sound-score";
                case AudioTag.SoundTakeItBack:
                    return "sound-take-it-back";
                case AudioTag.SoundLicensing:
                    return "sound-licensing";
                case AudioTag.SoundMagicMove:
                    return "sound-magic-move";
                case AudioTag.SoundHonor0:
                    return "sound-honor-0";
                case AudioTag.SoundHonor1:
                    return "sound-honor-1";
                case AudioTag.SoundHonor2:
                    return "sound-honor-2";
                case AudioTag.MissionFailedSerious:
                    return "mission-failed-serious";
                case AudioTag.SoundDecideSuits:
                    return "sound-decide-suits";
                case AudioTag.SoundPokerLight:
                    return "sound-poker-light";
                case AudioTag.SoundButtonScore:
                        return "sound-button-score";
                case AudioTag.SoundKuaZhuang:
                        return "sound-kua-zhuang";
                case AudioTag.VO_Listen:
                    return "vo-listen";
                case AudioTag.VO_CancelListen:
                    return "vo-cancel-listen";
                case AudioTag.Default:
                    return "default";
                default:
                    throw new ArgumentOutOfRangeException(nameof(tag), tag, null);
            }
        }
    }
}

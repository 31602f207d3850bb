/*
 * Exposes the AudioDatabaseClipsConfig to scene code through a static Instance and loads the
 * matching clips through Addressables. Most lookups pass straight through to the config. The clip
 * getters block on WaitForCompletion, so they return an already loaded clip. For an AudioHyperlink
 * it builds a tag set from the link's audio id, region and gender, and an optional Selector
 * chooses among the matching items.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Components.Extend;
using Components.HyperlinkOpeners;
using Nornerio.CoreData.Hyperlink.Extends;
using Nornerio.CoreData.Hyperlink.Extends.Types;
using Nornerio.CoreData.StoredItem.Basic;
using UnityEngine;
using UnityEngine.AddressableAssets;
using GameBase;

namespace Components.ResourceDatabase
{
    public class AudioDatabase : MonoBehaviour, IAudioClipDatabase
    {
        [SerializeField]
        private AudioDatabaseClipsConfig config;

        public static AudioDatabase Instance { get; private set; }

        private void Awake()
        {
            // Each Awake overwrites Instance, so static callers see the database that woke most
            // recently, and Instance is null until one has woken.
            Instance = this;
        }

        /// <summary>
        /// Optional chooser used by GetAudioClip(AudioHyperlink); when it is null, the first
        /// matching item is used.
        /// </summary>
        public Func<IEnumerable<AudioItem>, AudioItem> Selector;

        public AudioClip GetAudioClip(AudioHyperlink link)
        {
            var items = config.GetAudioItems(GetTags(link)); 
            var audioClip = Selector != null ? Selector(items)?.audioClip : items.FirstOrDefault()?.audioClip;
            if (audioClip == null)
            {
                return null;
            }
            // WaitForCompletion blocks the calling thread until the asset has finished loading.
            return Addressables.LoadAssetAsync<AudioClip>(audioClip).WaitForCompletion();
        }

        public AudioClip GetAudioClip(string audioId)
        {
            var audioClip = config.GetAudioItem(audioId)?.audioClip;
            if (audioClip == null)
            {
                return null;
            }
            return Addressables.LoadAssetAsync<AudioClip>(audioClip).WaitForCompletion();
        }

        public AudioItem GetAudioItem(string audioId)
        {
            return config.GetAudioItem(audioId);
        }

        public IEnumerable<AudioItem> GetAudioItems(string audioId)
        {
            return config.GetAudioItems(audioId);
        }

        public IEnumerable<AudioItem> GetAudioItems(IEnumerable<string> tags)
        {
            return config.GetAudioItems(tags);
        }

        public IEnumerable<AudioItem> GetDefaultAudioItems(IEnumerable<string> tags)
        {
            return config.GetDefaultAudioClips(tags);
        }
        
        public static string AudioHyperlinkIdToAudioTag(string audioHyperlinkId)
        {
            // Keeps only the text after the last slash, so "a/b/c" gives "c"; an id without a
            // slash is returned unchanged.
            var index = audioHyperlinkId.LastIndexOf('/');
            if (index < 0)
            {
                return audioHyperlinkId;
            }

            return audioHyperlinkId.Substring(index + 1);
        }

        private IEnumerable<string> GetTags(AudioHyperlink link)
        {
            if (link == null)
            {
                yield break;
            }

            // The matched item must carry every yielded tag, for example "c", "Region_12" and
            // "Gender_Female". An empty region adds no region tag, and a gender other than Male or
            // Female adds no gender tag.
            yield return AudioHyperlinkIdToAudioTag(link.audio.GetCommField().GetBindName());

            if (!string.IsNullOrEmpty(link.regionId))
            {
                yield return $"Region_{link.regionId}";
            }

            switch (link.gender)
            {
                case StoredAvatarGenderType.Male:
                    yield return "Gender_Male";
                    break;
                case StoredAvatarGenderType.Female:
                    yield return "Gender_Female";
                    break;
            }
        }

        public IEnumerable<AudioItem> GetTrashAudioItems(string regionId, TSex gender)
        {
            return config.GetTrashAudioItems(regionId, gender);
        }

        public AudioItem GetTrashAudioItem(string regionId, TSex gender, string audioKey)
        {
            return config.GetTrashAudioItem(regionId, gender, audioKey);
        }

        public AudioClip GetAudioClip(AudioItem audioItem)
        {
            return Addressables.LoadAssetAsync<AudioClip>(audioItem.audioClip).WaitForCompletion();
        }

        public string DefaultTrashRegionId => config.DefaultTrashRegionId;
        
    }
}

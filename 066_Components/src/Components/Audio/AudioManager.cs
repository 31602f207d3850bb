/*
 * Resolves audio tags to a configured AudioItem and plays it through an AudioPlayerHub, either
 * once or as a loop. Enum tags are turned into strings and passed to FindAudioItemByTags, which
 * uses the caller's user items or reads the logged-in user's audio rights. GetAudioItem then
 * prefers items the user owns and otherwise falls back to default-tagged items. PlayAudioItemEx
 * starts an Addressables load and hands the clip to the hub when the load completes. PlayBGM picks
 * background music from the user's saved selection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Common;
using Components.ResourceDatabase;
using Components.UserStoreInfo;
using Nornerio.CoreData.Pattern;
using Nornerio.CoreData.StoredItem;
using Nornerio.CoreData.StoredItem.Extends;
using UnityEngine;
using UnityEngine.AddressableAssets;

namespace Components.Audio
{
    public class AudioManager
    {
        private AudioPlayerHub _playerHub;
        private const string Tag = "#AudioPlayerHub#";

        public AudioManager(AudioPlayerHub playerHub)
        {
            _playerHub = playerHub;
        }

        public float PlayAudioItem(AudioItem audioItem, AudioSourceType type = AudioSourceType.Sound)
        {
            return PlayAudioItemEx(audioItem, clip => { _playerHub.PlayOneShot(clip, type); });
        }

        /// <summary>
        /// Returns the item's stored length at once, before the clip has loaded, and runs the play
        /// action only in the load's Completed callback. A null item returns 0 and plays nothing.
        /// </summary>
        private float PlayAudioItemEx(AudioItem audioItem, Action<AudioClip> playFunc)
        {
            if (audioItem == null)
            {
                return 0;
            }

            Addressables.LoadAssetAsync<AudioClip>(audioItem.audioClip).Completed +=
                clip => playFunc.Invoke(clip.Result);

            return audioItem.length;
        }
        

        public Task<AudioClip> FindAudioClipByTags(IEnumerable<string> tags,
            IEnumerable<UserItem> userItems = null)
        {
            var audioItem = FindAudioItemByTags(tags, userItems);
            if (audioItem == null)
            {
                return Task.FromResult<AudioClip>(null);
            }

            return Addressables.LoadAssetAsync<AudioClip>(audioItem.audioClip).Task;
        }

        private AudioItem FindAudioItemByTags(IEnumerable<string> tags, IEnumerable<UserItem> userItems)
        {

            // Any exception while reading the user's audio rights is swallowed and treated as
            // having no rights, so the lookup falls through to the default items instead of
            // failing.
            try
            {
                userItems = userItems ?? App.database.UserInfo
                                ?.GetValidAudioRightUserItems(App.database, false);
            }
            catch (Exception)
            {
                userItems = null;
            }
            return GetAudioItem(tags, userItems);
        }

        public float PlayOneShot(IEnumerable<string> tags, AudioSourceType type = AudioSourceType.Sound,
            IEnumerable<UserItem> userItems = null)
        {
            var audioItem = FindAudioItemByTags(tags,userItems);
            return PlayAudioItem(audioItem, type);
        }

        public float PlayOneShot(IEnumerable<AudioTag> tags, AudioSourceType type = AudioSourceType.Sound,
            IEnumerable<UserItem> userItems = null)
        {
            // The class name is needed in this call, because tag.ToString() would bind to the
            // enum's own instance ToString rather than to the extension.
            return PlayOneShot(tags.Select(AudioTagGenerator.ToString).ToArray(), type,userItems);
        }


        public float PlayOneShot(AudioTag tag, AudioSourceType type = AudioSourceType.Sound)
        {
            return PlayOneShot(new[] {tag}, type);
        }

        public void PlayLoop(IEnumerable<AudioTag> tags, AudioSourceType type = AudioSourceType.BGM,
            IEnumerable<UserItem> userItems = null)
        {
            // Unlike PlayOneShot, this passes the tag strings as a lazy sequence, so they are
            // converted again each time the lookup enumerates them.
            PlayLoop(tags.Select(AudioTagGenerator.ToString), type,userItems);
        }

        public void PlayLoop(IEnumerable<string> tags, AudioSourceType type = AudioSourceType.BGM,IEnumerable<UserItem> userItems = null)
        {
            PlayAudioItemEx(FindAudioItemByTags(tags,userItems), clip => { _playerHub.PlayLoop(clip, type); });
        }

        public void PlayLoop(AudioTag tag, AudioSourceType type = AudioSourceType.BGM)
        {
            PlayLoop(new[] {tag}, type);
        }

        private AudioItem GetAudioItem(IEnumerable<string> tags, IEnumerable<UserItem> userItems)
        {
            // Owned items are considered only when a user is logged in and a user item list
            // exists. The intersection keeps items that match the tags and are also in the user's
            // valid set, compared by reference because AudioItem does not override Equals. If no
            // item carries every tag, the tag lookup yields the config's single defaultAudioItem,
            // and that item survives the intersection only if the user's set holds it.
            if (Components.App.database.CurrentUsername != null)
            {
                if (userItems != null)
                {
                    var fullAudioItems =
                        Components.ResourceDatabase.AudioDatabase.Instance.GetAudioItems(tags)
                            .Intersect(GetValidAudioItems(userItems));
                    if (fullAudioItems.Any())
                    {
                        return fullAudioItems.First();
                    }
                }
            }

            return Components.ResourceDatabase.AudioDatabase.Instance.GetDefaultAudioItems(tags)
                .FirstOrDefault();
        }

        public IEnumerable<AudioItem> GetValidAudioItems(IEnumerable<UserItem> userItems)
        {
            var result = new List<AudioItem>();
            foreach (var item in userItems)
            {
                // Each audio-right seed can grant items in two ways. One is by audio id, with the
                // "hyperlink.audio/" prefix stripped and matched exactly. The other is by tags,
                // with "audio.tag/" stripped, where an item must carry every tag or the config's
                // default item stands in.
                if (item.Seed is UserAudioRightItemSeed seed)
                {
                    if (seed.AudioId != 0)
                    {
                        var audioId = seed.AudioId.GetBindName().Replace("hyperlink.audio/", "");
                        var res = ResourceDatabase.AudioDatabase.Instance
                            .GetAudioItems( audioId);
                        result.AddRange(res);
                    }

                    if (seed.AudioTags?.Any() ?? false)
                    {
                        var res = ResourceDatabase.AudioDatabase.Instance
                            .GetAudioItems(seed.AudioTags.Select(x => x.Replace("audio.tag/", "")));
                        result.AddRange(res);
                    }
                }
            }
            // Distinct removes an item granted by more than one seed, comparing items by
            // reference.
            return result.Distinct();
        }
        
        /// <summary>
        /// Falls back to the plain bgm tag when nobody is logged in, when no "now_play_audio_id"
        /// value is saved, or when that id matches no configured item. A found item is replayed by
        /// its tags, so the clip that plays is whatever GetAudioItem resolves for those tags, not
        /// necessarily the saved item.
        /// </summary>
        public void PlayBGM()
        {
            if (string.IsNullOrEmpty(AppController.Instance.getUserLoginInfo().userName))
            {
                PlayLoop(ResourceDatabase.AudioTag.Bgm);
                return;
            }
            var audioId = PlayerArchiveHelper.instance().GetGlobalValue<string>(
                AppController.Instance.getUserLoginInfo().userName, "now_play_audio_id", null);
            if (audioId == null)
            {
                PlayLoop(ResourceDatabase.AudioTag.Bgm);
                return;
            }
            var audioItem = Components.ResourceDatabase.AudioDatabase.Instance.GetAudioItem(audioId);
            if (audioItem == null)
            {
                PlayLoop(ResourceDatabase.AudioTag.Bgm);
                return;
            }

            PlayLoop(audioItem.tags);
        }
    }
}

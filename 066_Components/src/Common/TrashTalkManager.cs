using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using com.prideria.zalnora;
using Common.GameModel;
using Common.GameModel.View;
using Components;
using Components.Audio;
using Components.Avatar;
using Components.DataCenter;
using Components.Prop;
using Components.Prop.Extension;
using Components.ResourceDatabase;
using Components.Topic;
using Components.UI;
using Components.User;
using Components.UserStoreInfo;
using DG.Tweening;
using GameBase;
using Nornerio.Bamboo.PubSub;
using Nornerio.CoreData;
using Nornerio.CoreData.Hyperlink.Extends.Types;
using Nornerio.CoreData.Pattern;
using Nornerio.CoreData.Prop;
using Nornerio.CoreData.StoredItem;
using Nornerio.CoreData.StoredItem.Extends;
using Nornerio.CoreData.StoredItem.Extends.Audio;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

using UnityEngine.Video;
using ActionTopic = Components.Topic.ActionTopic;

namespace Common
{
    /// <summary>
    /// Drives the in-game quick chat. A Model update binds the click callbacks and button
    /// visibility. A TTrashTalkInfo update plays one talk at a seat.
    /// </summary>
    public class TrashTalkManager : ModelingViewInTime<TrashTalkManager.Model, TTrashTalkInfo>
    {
        public class Model
        {
            public bool canShow;
            public Action<TrashTalk> onClickTrashTalk;
            public Action<Func<PropertySeed, bool>> onClickPropStoreInTrashTalk;
            public Action<PropertySeed> onClickPropBuyInTrashTalk;
            public Action<Property> onClickPropUseInTrashTalk;

            public Model(
                bool canShow,
                Action<TrashTalk> onClickTrashTalk,
                Action<Func<PropertySeed, bool>> onClickPropStoreInTrashTalk,
                Action<PropertySeed> onClickPropBuyInTrashTalk,
                Action<Property> onClickPropUseInTrashTalk)
            {
                this.canShow = canShow;
                this.onClickTrashTalk = onClickTrashTalk;
                this.onClickPropStoreInTrashTalk = onClickPropStoreInTrashTalk;
                this.onClickPropBuyInTrashTalk = onClickPropBuyInTrashTalk;
                this.onClickPropUseInTrashTalk = onClickPropUseInTrashTalk;
            }

            /// <summary>
            /// Returns false only for the one game sign below. Any other sign, including null,
            /// starts with the chat shown.
            /// </summary>
            public static bool IsInitShow(string gameSign)
            {
                if (gameSign == "3DSREQW")
                {
                    return false;
                }
                return true;
            }
        }

        private IDisposable _disposable;
        private static TrashTalkManager _instance;

        private Action<TrashTalk> onClickTrashTalk;
        public Action<Func<PropertySeed, bool>> onClickPropStore;
        public Action<PropertySeed> onClickPropBuy;
        public Action<Property> onClickPropUse;

        private void Awake()
        {
            _instance = this;
            initTrashTalkConfig();
            // Disposes any earlier subscription first, so a repeated Awake never leaves two
            // NewPropEvent handlers running.
            _disposable?.Dispose();
            _disposable = new CompositeDisposable
            {
                App.Topics.Subscribe<NewPropEvent>(pe =>
                {
                    var prop = pe.Prop;
                    // A prop reaches the chat panel only if it belongs to the logged-in user and
                    // is owned by them. It must also be an interactive sender, must not be
                    // auto-used, and must currently be usable.
                    if (!App.database.LoginUser.IsSameUser(pe.Username))
                    {
                        return;
                    }
                    if (!App.database.IsOwnedByCurrentUser(prop))
                    {
                        return;
                    }
                    if (!(prop.afterUse is InteractiveSenderHyperlink))
                    {
                        return;
                    }
                    if (prop.autoUse)
                    {
                        return;
                    }
                    if (!prop.isCanUse)
                    {
                        return;
                    }
                    trashTalkCanvas.UpdateProp(prop);
                    // The fast delay is used when the prop was not generated, or when the global
                    // new-prop message cannot show it. Afterwards the dot lights only if the chat
                    // canvas is closed at that moment.
                    trashTalkNewProp.Show(prop, pe.PropSource != PropSource.Generate || !GlobalScene.NewPropMsgCtrler.CanBeShow(prop), () =>
                    {
                        TrashTalkDot.SetActive(!trashTalkCanvas.IsShowing);
                    });
                })
            };
        }


        protected override void OnDestroy()
        {
            base.OnDestroy();
            _instance = null;
            _disposable.Dispose();
            trashTalkCanvas.Hide();
        }

        public static TrashTalkManager Instance
        {
            get
            {
                // Falls back to a scene search when the static is empty, for example before Awake
                // or after OnDestroy has cleared it.
                if (_instance == null)
                {
                    _instance = FindObjectOfType<TrashTalkManager>();
                }
                return _instance;
            }
        }

        public static bool HasInstance
        {
            get
            {
                return Instance != null;
            }
        }

        private static TrashTalkCanvas trashTalkCanvas
        {
            get
            {
                return TrashTalkCanvas.Instance;
            }
        }

        /// <summary>
        /// A ban hides the button and suppresses playback. An unknown content id gives a null talk,
        /// so nothing plays.
        /// </summary>
        protected override void UpdateModel(TTrashTalkInfo model, ref float timeTaken)
        {
            ButtonTrashTalk.gameObject.SetActive(!model.isBan);
            var talk = FindById(model.content);
            if (!model.isBan && talk != null)
            {
                PlayTalk(talk, (int)model.viewSeat, model.sex, model.regionId);
            }
        }

        protected override void UpdateModel(Model model, ref float timeTaken)
        {
            onClickTrashTalk = model.onClickTrashTalk;
            onClickPropStore = model.onClickPropStoreInTrashTalk;
            onClickPropBuy = model.onClickPropBuyInTrashTalk;
            onClickPropUse = model.onClickPropUseInTrashTalk;

            ButtonTrashTalk.gameObject.SetActive(model.canShow);
            // Listeners are cleared first, so repeated model updates leave exactly one Show
            // listener.
            ButtonTrashTalk.onClick.RemoveAllListeners();
            ButtonTrashTalk.onClick.AddListener(Show);
            if (!model.canShow)
            {
                trashTalkCanvas.Hide();
            }
        }

        /// <summary>
        /// Rebuilds the talk list only when the rewards contain the given item type. The flag must
        /// be reset first, because initTrashTalkConfig does nothing once inited.
        /// </summary>
        public void UpdateTrashTalkEffect(PropUseEffect useEffect)
        {
            var contained = useEffect.FinalRewards.Any(
                r => r.GetStoredItemType() == StoredItemType.MatchThreeFreeGiftChestCheat);
            if(!contained)
            {
                return;
            }

            _trashTalkConfigInited = false;
            initTrashTalkConfig();
            trashTalkCanvas.UpdateTrashTalk();
        }

        public Components.PlayerInfo.TrashTalkConfig TrashConfig;
        public TrashTalk[] TrashTalks;
        public TrashTalkWithRegion[] UserTrashTalks;
        public Func<PropertySeed, bool> InteractiveSenderFilter = seed =>
            seed.afterUse is InteractiveSenderHyperlink;

        public BubbleManager BubbleManager;
        public Button ButtonTrashTalk;
        public GameObject TrashTalkDot;
        public BubbleViewHub bubbleHub;
        public PortraitsView portraits;
        public PropertySeed[] InteractiveSeeds
        {
            get
            {
                // Recomputed on every access, so it always reflects the current shop.
                return App.database.SeedsForSale.Where(InteractiveSenderFilter).ToArray();
            }
        }
        public Property[] InteractiveProps
        {
            get
            {
                return
                    App.database.UseableProps.Where(
                        prop => prop.afterUse is InteractiveSenderHyperlink && prop.isCanUse)
                        .ToArray();
            }
        }

        public TrashTalkNewProp trashTalkNewProp;

        [Serializable]
        public class TrashTalkEvent : UnityEngine.Events.UnityEvent<TrashTalk>
        {

        }

        public TrashTalkEvent onTrashTalk;

        public float mouseAnimScale = 1000f;

        private Coroutine prevWaitCoroutine;

        private bool _trashTalkConfigInited;
        /// <summary>
        /// Builds UserTrashTalks per region. Each region the user holds audio rights in gets the
        /// basic talks plus the talks those rights unlock. Single-audio rights are handled first
        /// and audio-array rights second, so the array cap of 8 counts the singles already added.
        /// The flag is set even when the config is empty, so an empty config is not retried until
        /// the flag is reset.
        /// </summary>
        private void initTrashTalkConfig()
        {
            if (!_trashTalkConfigInited)
            {
                TrashTalk[] trashTalks = TrashConfig.GetConfigs();
                if (trashTalks != null && trashTalks.Length > 0)
                {
                    Dictionary<string, TrashTalk> dic = TrashConfig.GetTrashTalks();
                    Dictionary<string, string> regionDic = TrashConfig.GetRegions();
                    Dictionary<string, HashSet<TrashTalk>> trashTalkSetDic = new Dictionary<string, HashSet<TrashTalk>>();
                    TrashTalks = trashTalks;
                    // Only rights whose region appears in the configured regions are considered.
                    var audioPropList =
                        App.database.UserInfo?.GetValidAudioRightUserItems(App.database, true)
                            .Where(i =>
                                (i.Seed is UserAudioRightItemSeed seed) && regionDic.Keys.Contains(seed.RegionId));
                    // Materialised once, so the query is not enumerated again by Any and both
                    // loops.
                    var userAudios = audioPropList as UserItem[] ?? audioPropList?.ToArray();
                    if (userAudios != null && userAudios.Any())
                    {
                        foreach (var userItem in userAudios)
                        {
                            if (userItem.Seed is UserAudioRightItemSeed seed)
                            {
                                if (seed.AudioId == HyperlinkAudio.AudioArray)
                                {
                                    // 这里存的是语音数组
                                    continue;
                                }
                                // A single right counts only if the audio database has an item for
                                // its region, the user's sex and its key.
                                var dbItem = AudioDatabase.Instance.GetTrashAudioItem(
                                    seed.RegionId,
                                    App.database.UserData.PropInfo.GetSex(),
                                    AudioKey(seed.AudioId));
                                if (dbItem == null)
                                {
                                    continue;
                                }
                                // The first right seen for a region seeds that region with the
                                // basic talks.
                                if (!trashTalkSetDic.Keys.Contains(seed.RegionId))
                                {
                                    trashTalkSetDic[seed.RegionId] = DefaultTrashTalk(trashTalks);
                                }

                                var key = AudioKey(seed.AudioId);
                                // A key missing from the config is ignored, but the region still
                                // exists with its basic talks.
                                if (dic.Keys.Contains(key))
                                {
                                    trashTalkSetDic[seed.RegionId].Add(dic[key]);
                                }
                            }
                        }
                        foreach (var userItem in userAudios)
                        {
                            var totalCount = 8;
                            if (userItem.Seed is UserAudioRightItemSeed seed)
                            {
                                if (seed.AudioId == HyperlinkAudio.AudioArray)
                                {
                                    // 这里存的是语音数组
                                    var audios =
                                        AudioDatabase.Instance.GetTrashAudioItems(
                                            seed.RegionId,
                                            App.database.UserData.PropInfo.GetSex());
                                    // The region is created even when the array yields no audio
                                    // items, so it still offers the basic talks.
                                    if (!trashTalkSetDic.Keys.Contains(seed.RegionId))
                                    {
                                        trashTalkSetDic[seed.RegionId] = DefaultTrashTalk(trashTalks);
                                    }
                                    if (audios == null || audios.Any() == false)
                                    {
                                        continue;
                                    }

                                    // Example: 5 talks already in the set and 6 audios gives 11 >
                                    // 8, so 3 are picked at random. If the set already holds 8 or
                                    // more, Take gets a count of zero or less and adds nothing.
                                    // Skipped tags and duplicates can leave the region below 8.
                                    if (audios.Count() + trashTalkSetDic[seed.RegionId].Count > totalCount)
                                    {
                                        audios = GetRandomElements(audios, totalCount - trashTalkSetDic[seed.RegionId].Count);
                                    }

                                    foreach (var audio in audios)
                                    {
                                        if (audio.tags == null || audio.tags.SafeLength() <= 0)
                                        {
                                            continue;
                                        }
                                        // The last tag of an audio item is its config key.
                                        var key = audio.tags.Last();

                                        if (dic.Keys.Contains(key))
                                        {
                                            trashTalkSetDic[seed.RegionId].Add(dic[key]);
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // 用户地区在配置中时使用用户地区，否则使用默认地区
                        var regionId = AudioDatabase.Instance.DefaultTrashRegionId;
                        if (regionDic.Keys.Contains(App.database.UserData.PropInfo.region.Id))
                        {
                            regionId = App.database.UserData.PropInfo.region.Id;
                        }
                        trashTalkSetDic[regionId] = DefaultTrashTalk(trashTalks);
                    }

                    List<TrashTalkWithRegion> userTrashTalks = new List<TrashTalkWithRegion>();
                    foreach (var kv in trashTalkSetDic)
                    {
                        // Regions absent from the region config are dropped, including the
                        // fallback region. A talk owned in two regions appears twice, once per
                        // region.
                        if (regionDic.Keys.Contains(kv.Key))
                        {
                            userTrashTalks.AddRange(kv.Value
                             .Select(trashTalk => new TrashTalkWithRegion(trashTalk, kv.Key, regionDic[kv.Key])));
                        }
                    }
                    UserTrashTalks = userTrashTalks.ToArray();
                }
                _trashTalkConfigInited = true;
            }
        }

        public static IEnumerable<T> GetRandomElements<T>(IEnumerable<T> list, int elementsCount)
        {
            // Shuffles by ordering on fresh Guids. ToList fixes the result, so enumerating it
            // again does not reshuffle.
            return list.OrderBy(arg => Guid.NewGuid()).Take(elementsCount).ToList();
        }

        /// <summary>
        /// Returns a new set on each call, so regions never share a set and adding to one leaves
        /// the others unchanged.
        /// </summary>
        private HashSet<TrashTalk> DefaultTrashTalk(TrashTalk[] trashTalks)
        {
            HashSet<TrashTalk> set = new HashSet<TrashTalk>();
            foreach (var t in trashTalks)
            {
                if (t.isBasic)
                {
                    set.Add(t);
                }
            }
            return set;
        }

        private string AudioKey(HyperlinkAudio audio)
        {
            // Strips the bind-name prefix to get the key used by the talk config and the audio
            // database.
            return audio.GetBindName().Replace("hyperlink.audio/", "");
        }

        public void Show()
        {
            App.Topics.Publish(
                ExtendGlobalDataCenter.BuildActionClickTopic(
                    App.database, ActionTopic.ClickId.ClickChatEntry));
            // Config may have been reset by UpdateTrashTalkEffect, so it is rebuilt lazily here.
            initTrashTalkConfig();
            trashTalkCanvas.Show();
            TrashTalkDot.SetActive(false);
        }

        public TrashTalk FindById(string id)
        {
            // Returns the first talk with that id, or null when there is none.
            return TrashTalks.FirstOrDefault(t => t.id == id);
        }

        public void PlayTalk(TrashTalk trashTalk, int seatIdx, TSex sex, string regionID)
        {
            if (portraits != null)
            {
                // The portrait stays up 0.2 s longer than the clip. A missing clip gives a
                // portrait of 0.2 s.
                var seconds = getTrashTalkDuration(sex, regionID, trashTalk) + 0.2f;

                // With portraits, audio and bubble start from the portrait's onPlay callback
                // rather than immediately.
                portraits.ShowPortrait(new PortraitsModel.Act
                {
                    seat = (TSeatType) seatIdx,
                    playTime = seconds,
                    onPlay = () =>
                    {
                        DoPlayTrashTalk(trashTalk, seatIdx, sex, regionID);
                    }
                });

                // 播放表情: 满意
                RoomPlayerAvatar.Instance.Avatars[seatIdx].anim.Play(
                    AvatarAnimMix.Make(AvatarGesture.WordsDisplayGesture,
                        null,
                        AvatarEmotion.Satisfied, trashTalk.anim_key, null, trashTalk.anim_key),
                    true);
            }
            else
            {
                DoPlayTrashTalk(trashTalk, seatIdx, sex, regionID);
            }
        }

        /// <summary>
        /// Prefers the per-seat player and falls back to the app player. Returns the playback
        /// length, which becomes the bubble delay. Returns 0 when there is no clip or no player.
        /// </summary>
        private static float playTrashTalk(TSeatType st, GameBase.TSex sex, string regionID, TrashTalk talk)
        {
            if (TryFindClipByTraskTalkId(sex, regionID, talk, out var clip))
            {
                var p = AudioSourceMgr.instance();
                if (p != null)
                {
                    return p.playOnPlayer(st, clip);
                }
                if (App.audioPlayer != null)
                {
                    return App.audioPlayer.PlayOneShot(clip, AudioSourceType.Sound);
                }
            }
            return 0;
        }

        private static float getTrashTalkDuration(GameBase.TSex sex, string regionId, TrashTalk talk)
        {
            if (TryFindClipByTraskTalkId(sex, regionId, talk, out var clip))
            {
                return clip.length;
            }
            return 0;
        }

        private static bool TryFindClipByTraskTalkId(GameBase.TSex sex, string regionId, TrashTalk talk, out AudioClip clip)
        {
            clip = null;
            var tts = regionId;
            var tt = talk;

            // A null region or talk means no clip.
            if (tts == null || tt == null)
            {
                return false;
            }

            var item = AudioDatabase.Instance.GetTrashAudioItem(tts, sex, tt.key);
            if (item == null)
            {
                return false;
            }

            clip = AudioDatabase.Instance.GetAudioClip(item);
            return clip != null;
        }

        private void DoPlayTrashTalk(TrashTalk trashTalk, int seatIdx, TSex sex, string regionID)
        {
            var delay = playTrashTalk((TSeatType) seatIdx, sex, regionID, trashTalk);
            if(bubbleHub != null)
            {
                bubbleHub.ShowBubble(seatIdx, trashTalk.text, delay);
            }
            else
            {
                this.BubbleManager.ChatBubbles[seatIdx].Popup(trashTalk.text, delay);
            }

            // Only seat 0 locks the button for the clip length. Stopping the previous wait keeps
            // an earlier coroutine from unlocking in the middle of a newer talk.
            if (seatIdx == 0)
            {
                if (prevWaitCoroutine != null)
                    StopCoroutine(prevWaitCoroutine);

                prevWaitCoroutine = StartCoroutine(CoWaitForTalk(delay));
            }
        }

        private bool _available = true;
        /// <summary>
        /// External lock. While false, the end of self-speaking does not re-enable the button.
        /// </summary>
        public bool Available
        {
            set
            {
                _available = value;
                ButtonTrashTalk.interactable = _available;
            }
        }

        private bool IsSelfSpeaking
        {
            set
            {
                // Starting to speak always disables the button. Stopping re-enables it only when
                // Available allows it.
                if (!value && !_available)
                {
                    return;
                }
                ButtonTrashTalk.interactable = !value;
            }
        }

        private IEnumerator CoWaitForTalk(float duration)
        {
            IsSelfSpeaking = true;

            // Uses scaled time, so a zero timescale holds the lock. A zero duration unlocks within
            // the same StartCoroutine call.
            var endTime = Time.time + duration;
            while (Time.time < endTime)
            {
                yield return null;
            }

            IsSelfSpeaking = false;
            prevWaitCoroutine = null;
        }

        public void Send(TrashTalk trashTalk)
        {
            // The optional model callback runs before the serialized event.
            onClickTrashTalk?.Invoke(trashTalk);
            onTrashTalk.Invoke(trashTalk);
        }

        public void Buy(PropertySeed seed)
        {
            onClickPropBuy?.Invoke(seed);
        }

        public void Use(Property prop)
        {
            onClickPropUse?.Invoke(prop);
        }
    }

    [Serializable]
    public class TrashTalk
    {
        public bool isBasic;
        public string id;
        public string key;
        public string text;
        public string anim_key;
    }

    [Serializable]
    public class Region
    {
        public string id;
        public string name;
    }

    public class TrashTalkWithRegion : TrashTalk
    {
        public string regionId;
        public string regionName;
        /// <summary>
        /// Copies the fields, so later edits to the source talk do not reach this copy. A field
        /// added to TrashTalk must also be copied here.
        /// </summary>
        public TrashTalkWithRegion(TrashTalk t, string regionId, string regionName)
        {
            isBasic = t.isBasic;
            id = t.id;
            key = t.key;
            text = t.text;
            anim_key = t.anim_key;
            this.regionId = regionId;
            this.regionName = regionName;
        }
    }
}

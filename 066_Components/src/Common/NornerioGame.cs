/*
 * Collects room-level helpers shared by game views. RoomDataAdapter answers questions about
 * players, seats and view indices: it prefers the room scene controller's roomData and otherwise
 * asks a Clojure function stored in the app's Clojure context. RoomTrashTalk builds the trash-talk
 * view model, whose callbacks publish a click topic, send events, open the prop store or use a
 * prop through the global scene controllers. ButtonTimeout counts down on a button's label and
 * clicks the button when time runs out. RoomPlayerAvatar is a lazily created singleton that holds
 * one avatar per seat and plays a join animation when an avatar first appears.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using UniRx;
using GameBase;
using GameBase.Http;
using clojure.lang;
using Components;
using Components.DataCenter;
using Components.ServerEvent;
using Components.Avatar;
using Components.GamePropsStore.Scripts.View;
using Components.Topic;
using Components.Cam;
using Components.Prop;
using Components.PlayerInfo;
using Nornerio.ClojureTool;
using Nornerio.CoreData.Hyperlink.Extends.Types;
using Nornerio.CoreData.Prop;
using Nornerio.CoreData.User;
using ActionTopic = Components.Topic.ActionTopic;
using Keyword = clojure.lang.Keyword;

namespace Common
{
	/// <summary>
	/// Posted on the game.ctrl channel; Server is typed as object, so the receiver decides what it
	/// holds.
	/// </summary>
	[EventQueueMessage("", "game", Channel = "game.ctrl")]
	public class JumpServerRequest
	{
		public object Server;
	}

	/// <summary>
	/// Empty marker types; only the type itself carries meaning.
	/// </summary>
	public class ReconnectServerEvent
	{

	}

	public class ReconnectServerSuccessEvent
	{

	}


	/// <summary>
	/// Each lookup goes through UserPos, which is read again from the Clojure context on every
	/// access, so results follow that context's current value.
	/// </summary>
	public static class RoomDataAdapter
	{
        /// <summary>
        /// 取得用户 Index（展示配置） 与数据之间的关系。 :design/showing-game-user-pos => '({:pos int, :users [string] :user string, :view-idx int}) -> ({:pos int, :users [string] :user string, :view-idx int})
        /// </summary>
        public static IFn UserPos
        {
            get
            {
                // Reads the function stored under :design/showing-game-user-pos. Callers invoke it
                // with one key to read a field, or with key, value, key to map one field onto
                // another.
                return ClojureObjectConverter.CastFn(ClojureObjectConverter.Get(App.CljSystem.Context, KeyUserPos));
            }
        }

        /// <summary>
        /// 第一人称视角的位置
        /// </summary>
        public static int FirstPersonPos
        {
            get
            {
                // -1 is passed to CastInt as the fallback for this lookup.
                return ClojureObjectConverter.CastInt(UserPos.invoke(KeyFirstPersonPos), -1);
            }
        }

        public static string FirstPerson
        {
            get
            {
                return ClojureObjectConverter.CastString(UserPos.invoke(KeyFirstPerson), null);
            }
        }

        /// <summary>
        /// 返回用户列表
        /// </summary>
        public static IEnumerable<string> Users
        {
            get
            {
                var users = UserPos.invoke(KeyUsers);
                // A null from the function yields an empty sequence rather than null.
                return (users == null ? null : ClojureObjectConverter.CastEnumerable(users).Cast<string>()) ?? Enumerable.Empty<string>();
            }
        }

        /// <summary>
        /// 返回 用户->View 的位置的转化函数
        /// </summary>
        public static Func<string, int> UserToViewIdx
        {
            get
            {
                // Each delegate invokes UserPos with (from-key, value, to-key); for example,
                // (:user "name" :view-idx) asks for that user's view index, and CastInt's fallback
                // here is -1.
                return user => ClojureObjectConverter.CastInt(UserPos.invoke(KeyUser, user, KeyViewIdx), -1);
            }
        }

        /// <summary>
        /// 返回    View 的位置->用户的 的转化函数
        /// </summary>
        public static Func<int, string> ViewIdxToUser
        {
            get
            {
                return vIdx => ClojureObjectConverter.CastString(UserPos.invoke(KeyViewIdx, vIdx, KeyUser), null);
            }
        }

        /// <summary>
        /// 返回 Pos -> ViewIdx
        /// </summary>
        public static Func<int, int> PosToViewIdx
        {
            get
            {
                return pos => ClojureObjectConverter.CastInt(UserPos.invoke(KeyPos, pos, KeyViewIdx), -1);
            }
        }

        /// <summary>
        /// 返回 viewIdx -> Pos
        /// </summary>
        public static Func<int, int> ViewIdxToPos
        {
            get
            {
                return vIdx => ClojureObjectConverter.CastInt(UserPos.invoke(KeyViewIdx, vIdx, KeyPos), -1);
            }
        }

        /// <summary>
        /// 返回 Pos -> Seat
        /// </summary>
        public static Func<int, Keyword> PosToSeat
        {
            get
            {
                // Unlike the int and string lookups, CastKeyword is given no fallback value.
                return pos => ClojureObjectConverter.CastKeyword(UserPos.invoke(KeyPos, pos, KeySeat));
            }
        }

        /// <summary>
        /// These keywords name the context entry holding the function and the argument keys passed
        /// to it.
        /// </summary>
        private static object KeyUserPos = Clj.Keyword("design", "showing-game-user-pos");
        private static object KeyUsers = Clj.Keyword("users");
        private static object KeyUser = Clj.Keyword("user");
        private static object KeyPos = Clj.Keyword("pos");
        private static object KeyViewIdx = Clj.Keyword("view-idx");
        private static object KeySeat = Clj.Keyword("seat");
        private static object KeyFirstPersonPos = Clj.Keyword("first-person-pos");
        private static object KeyFirstPerson = Clj.Keyword("first-person");

        private static RoomCommDataBase RoomData
        {
            get
            {
                // Null when the room scene controller is absent or is not a
                // RoomControllerAdapterBase; the members below then fall back to the Clojure data
                // or the app database.
                return (App.controllerHub.GetSceneController(SceneType.RoomScene)
                    as RoomControllerAdapterBase)
                    ?.roomData;
            }
        }

		public static string[] AllPlayers
		{
			get
			{
				// Player names from room data take precedence; otherwise the Clojure user list is
				// used, and that list may be empty.
				return RoomData?.GetAllPlayersName ?? Users?.ToArray() ?? new[] { App.database.CurrentUsername };
			}
		}

		/// <summary>
		/// With room data present, room data resolves the view seat; otherwise the name is mapped
		/// through UserToViewIdx, which falls back to -1.
		/// </summary>
		public static int GetViewSeatIndex(string username)
		{
			var roomData = RoomData;
			if (roomData == null)
				return UserToViewIdx(username);
			return (int)roomData.GetViewSeatIndex(username);
		}

		public static int GetViewSeatIndex(int seatPosition)
		{
			var roomData = RoomData;
			if (roomData == null)
				return PosToViewIdx(seatPosition);
			// With room data, the seat position is converted by SeatIndexToSeatType and the
			// resulting value is returned as an int.
			return (int)roomData.SeatIndexToSeatType(seatPosition);
		}

		public static string GetPlayerName(int seat)
		{
			var roomData = RoomData;
			if (roomData == null)
				return ViewIdxToUser?.Invoke(seat);
			// With room data, the same int is cast to TSeatType; the null-conditional yields null
			// when no player info comes back.
			return roomData.getPlayerInfoByTSeatType((TSeatType)seat)?.m_Name;
		}

		public static string RoomName
		{
			get
			{
				return RoomData?.m_RoomName;
			}
		}

        public static bool IsFriendGame
        {
            get
            {
                return RoomData?.isFriendGame ?? false;
            }
        }

		public static bool IsGameStarted
		{
			get
			{
				// Without room data, any game status other than Idle counts as started.
				return RoomData?.m_GameStarted ?? (App.database.CurrentGameStatus!=GameStatus.Idle);
			}
		}

        /// <summary>
        /// Extension on a game keyword: it is true only when the :design/new-games set in the
        /// Clojure context contains the keyword, and false when that set is missing.
        /// </summary>
        public static bool IsNewGame(this clojure.lang.Keyword game)
        {
            return ClojureObjectConverter.CastSet(ClojureObjectConverter.Get(App.CljSystem.Context, Clj.Keyword("design", "new-games")))
                ?.contains(game) ?? false;
        }

		public static string GameIdForRtc()
		{
			// Joins the game sign, the server's safeId and the room name with underscores; for
			// example, sign g, safeId 7 and room r1 give g_7_r1. Without room data, the
			// :design/showing-game-id value is turned into a string, or null is returned.
			if (RoomData != null)
				return AppController.GameSign + "_" + RoomData.serverInfo.safeId + "_" + RoomData.m_RoomName;
			return ClojureObjectConverter.Get(App.CljSystem.Context, Clj.Keyword("design", "showing-game-id"))?.ToString();
		}


	}


    public static class RoomTrashTalk
    {
        /// <summary>
        /// Resolved again on each access; the click handlers below dereference it directly, so they
        /// need the global scene controller to be loaded.
        /// </summary>
        private static Components.GlobalScene.GlobalSceneController GlobalScene
        {
            get
            {
                return App.controllerHub.GetSceneController(SceneType.GlobalDefault) as Components.GlobalScene.GlobalSceneController;
            }
        }

        public static TrashTalkManager.Model BuildViewModel(bool canShow, Func<IEnumerable<string>> players)
        {
            // players is a function evaluated at each trash-talk click, so recipients reflect the
            // room at click time rather than when the model was built.
            return new TrashTalkManager.Model(canShow, (t) => OnClickTrashTalk(t, players()), OnClickPropStoreInTrashTalk, OnClickPropBuyInTrashTalk, OnClickPropUseInTrashTalk);
        }

        private static void OnClickTrashTalk(TrashTalk trashTalk, IEnumerable<string> players)
        {
            // A click topic is published only for entries that have an id.
            if (trashTalk.id != null)
            {
                App.Topics.Publish(ExtendGlobalDataCenter.BuildActionClickTopic(App.database, ActionTopic.ClickId.ClickChat));
            }
            // Only entries with a region are sent: one event per non-empty player name, each
            // passed to ObservableHttp.ForceRun.
            var t = trashTalk as TrashTalkWithRegion;
            if (t != null)
            {
                foreach (var p in players)
                {
                    if (!string.IsNullOrEmpty(p))
                        ObservableHttp.ForceRun(ClientSendEventComm.SendTrashTalkEvent(p, trashTalk.id, t.regionId));
                }
            }
        }
            
        private static void OnClickPropStoreInTrashTalk(Func<PropertySeed, bool> filter)
        {
            // A null filter opens the store with the plain store reward type; otherwise the filter
            // is passed through a PropStoreCtrler.Option.
            if (filter == null)
                GlobalScene.userCtrler.ClickOpenStoreAndLoadingView(LoadingViewType.StoreEntryInTrashTalk, PropertyRewardType.store);
            else
                GlobalScene.userCtrler.ClickOpenStoreAndLoadingView(LoadingViewType.StoreEntryInTrashTalk, new Components.GlobalScene.PropStoreCtrler.Option() { Filter = filter });
        }

        private static void OnClickPropBuyInTrashTalk(PropertySeed seed)
        {
            GlobalScene.PropStoreCtrler.ShowSeedPanel(seed, PropEffectMode.Store);
        }

        private static void OnClickPropUseInTrashTalk(Property prop)
        {
            // The fast prop package is refreshed each time the use observable emits an effect.
            GlobalScene.propUseCtrler.UseProperty(prop)
                .Subscribe(effect =>
                {
                    GlobalScene.packageCtrler.RefreshFastPropPackage();
                });
        }
    }

    /// <summary>
    /// StartTimeout runs a countdown that shows the remaining seconds on the label and then invokes
    /// the button's onClick. A real click removes its own listener and stops the countdown.
    /// </summary>
    public class ButtonTimeout : MonoBehaviour
    {
        public Button m_button;
        public Text m_showingText;

        private Coroutine m_countDownCoroutine;

        void Awake()
        {
            if (m_button != null)
            {
                // The listener is removed on the first click, so only that first click stops a
                // countdown through this path.
                m_button.onClick.AddListener(OnButtonClick);
            }
        }

        void OnButtonClick()
        {
            m_button.onClick.RemoveListener(OnButtonClick);
            StopTimeout();
        }

        public void StopTimeout()
        {
            if (m_countDownCoroutine != null)
            {
                StopCoroutine(m_countDownCoroutine);
            }
            if (m_showingText != null)
            {
                m_showingText.text = string.Empty;
            }
        }

        public void StartTimeout(float timeSec)
        {
            // Without a button there is nothing to click, so no countdown starts.
            if (m_button == null)
            {
                return;
            }

            m_countDownCoroutine = CountDownHelper.StartCountDown(this, timeSec, 0.5f, CountdownAction);
        }

        /// <summary>
        /// lastTime is the remaining time. While it is non-negative it is shown rounded up, so 2.3
        /// shows 3 and 0.2 shows 1. A negative value invokes onClick, which also runs OnButtonClick
        /// while the Awake listener is still attached.
        /// </summary>
        void CountdownAction(float lastTime)
        {
            if (lastTime >= 0f)
            {
                if (m_showingText != null)
                {
                    m_showingText.text = Mathf.CeilToInt(lastTime).ToString();
                }
            }
            else
            {
                if (m_button != null)
                {
                    m_button.onClick.Invoke();
                }
            }
        }
    }

    /// <summary>
    /// Avatars, textures and cameras are indexed by TSeatType cast to int, so their order has to
    /// follow the seat enum.
    /// </summary>
    public class RoomPlayerAvatar : MonoBehaviour
    {
        #region model avatar cameras
        public List<AvatarPlayer> Avatars;
        public Texture[] RenderedTextures;
        public Camera[] CameraRenders;
        public ChairsView ChairsView;
        #endregion

        private static RoomPlayerAvatar m_RoomPlayerAvatar = null;

        /// <summary>
        /// Throws for a seat whose index is beyond the Avatars list.
        /// </summary>
        public AvatarPlayer this[TSeatType seatType] => Avatars[(int)seatType];
        private static readonly string csRoomPlayerAvatarName = "PlayersAvatar";

        /// <summary>
        /// Delay after which PlayJoinRoomAnim moves a joining avatar from y -40 back to its
        /// original local position.
        /// </summary>
        [SerializeField]
        private float skipJoinRoomAvatarAnimTime = .1f;
        /// <summary>
        /// Seats whose join animation is in progress; the animation's kill callback removes each
        /// entry.
        /// </summary>
        List<int> playingJoinRoomAvatarSeats = new List<int>();

        void Start()
        {
            // On every camera status topic, running join sequences are stopped if the current
            // preset disallows them. The ToList copy lets the list change while the loop runs.
            cameraStatusSubscriber = App.Topics.Subscribe<CameraStatus>(_ =>
            {
                if (!CanPlayJoinRoomAnim())
                {
                    foreach (var seat in playingJoinRoomAvatarSeats.ToList())
                    {
                        if (Avatars[seat].avatar)
                        {
                            Avatars[seat].anim.StopPlayingSequence();
                        }
                    }
                }
            });
        }

        /// <summary>
        /// Join animations are blocked while the camera preset is the room game-start, main or
        /// avatar-honor preset, and allowed for any other preset; a CameraManager must exist in the
        /// scene.
        /// </summary>
        bool CanPlayJoinRoomAnim()
        {
            var currentCameraType = SingletonSceneMonoBehaviour<CameraManager>.FindInstance.CurrentCameraPreset.type;
            return currentCameraType != CameraPresetType.RoomGameStartPlay
                && currentCameraType != CameraPresetType.RoomMainCamera
                && currentCameraType != CameraPresetType.RoomAvatarHonor
                ;
        }

        /// <summary>
        /// Plays a stand-and-wink from under the table followed by a sit-down. It also drops the
        /// avatar 40 units below its start until skipJoinRoomAvatarAnimTime has passed.
        /// </summary>
        void PlayJoinRoomAnim(AvatarPlayer avatar, int seatType)
        {
            if (!playingJoinRoomAvatarSeats.Contains(seatType))
            {
                playingJoinRoomAvatarSeats.Add(seatType);
            }
            // Captured before the drop so that both the kill callback and the delayed reset
            // restore the same position.
            var avatarPos = avatar.avatar.transform.localPosition;
            avatar.anim.Play(AvatarAnimMix.Make(AvatarGesture.UnderTable, AvatarStance.Standing, AvatarEmotion.Wink, "JoinRoom", "JoinRoom"), true)
                .Next(AvatarAnimMix.Make(stance: AvatarStance.SitDown))
                .OnKill(() =>
                {
                    playingJoinRoomAvatarSeats.Remove(seatType);
                    avatar.avatar.transform.localPosition = avatarPos;
                    // If the sequence ends without the avatar sitting, a sit-down is retried after
                    // 0.01 s. If that retry is interrupted and the avatar still isn't sitting one
                    // second later, the case is reported and logged.
                    if (avatar.anim.Stance != AvatarStanceGroup.Sitting)
                    {
                        avatar.StartCoroutine(CoroutineAnimCreator.DelayAction(.01f, () =>
                        {
                            if (avatar.anim.Stance == AvatarStanceGroup.Sitting) return;
                            avatar.anim.Play(AvatarAnimMix.Make(stance: AvatarStance.SitDown).OnKill(finish =>
                            {
                                if (!finish && avatar.anim.Stance != AvatarStanceGroup.Sitting)
                                {
                                    avatar.StartCoroutine(CoroutineAnimCreator.DelayAction(1, () =>
                                    {
                                        if (avatar.anim.Stance != AvatarStanceGroup.Sitting)
                                        {
                                            App.uniReport.ReportStatisticsEvent("avatar", "sit-down-after-join-interrupted");
                                            DebugWrapper.LogError("sit down stance was interrupted! avatar may looks wrong.");
                                        }
                                    }));
                                }
                            }), false);
                        }));
                    }
                });
            avatar.avatar.transform.localPosition = new Vector3(0, -40f, 0);
            // The position reset is skipped if the avatar model has been destroyed in the
            // meantime.
            StartCoroutine(GameBase.EngineImport.PureCoroutine.Delay(
                () => { if (avatar.avatar) avatar.avatar.transform.localPosition = avatarPos; },
                skipJoinRoomAvatarAnimTime));
        }
        #region member functions

        void OnDestroy()
        {
            // Clearing the static reference lets Instance or GetInstance find or create a new one.
            m_RoomPlayerAvatar = null;
            cameraStatusSubscriber.Dispose();
        }

        public void SetAllPlayerIsActive(bool isActive)
        {
            // Walks indices 0 to Avatars.Count-1, casting each one to TSeatType.
            var i = 0;
            while (i < Avatars.Count)
            {
                SetPlayerIsActive((TSeatType)i, isActive);
                i += 1;
            }
        }

        /// <summary>
        /// A null item set is ignored and an empty one clears the seat. Otherwise the seat is
        /// activated and the avatar is refreshed, from info when it is given, else from sex and
        /// items. The join animation plays only when the avatar had no model before,
        /// hideJoinedEffect is false and the camera allows it; every other case just sits the
        /// avatar down.
        /// </summary>
        public void UpdatePlayerAvatar(TSeatType st, AvatarItemSet itemSet, TSex sex, bool notifyEvents = true, UserPropInfo info = null, bool showPlayerName = false, bool hideJoinedEffect = false)
        {
            if (itemSet == null)
                return;
            if (itemSet.isEmpty)
            {
                Clear(st);
                return;
            }
            SetPlayerIsActive(st, true);

            var avatar = Avatars[(int)st];
            // Read before Refresh, so it records whether a model already existed.
            var sameAvatar = avatar.avatar != null;
            if (info != null)
            {
                avatar.Refresh(info, showName: showPlayerName);
            }
            else
            {
                avatar.Refresh(sex, itemSet);
            }
            if (!hideJoinedEffect && !sameAvatar && CanPlayJoinRoomAnim())
                PlayJoinRoomAnim(avatar, (int)st);
            else
                avatar.anim.Play(AvatarAnimMix.Make(stance: AvatarStance.SitDown), true);

            // When SetPlayerIsActive has just activated the seat, it has already fired
            // onAvatarUpdated, so listeners can receive it twice for one call.
            if (notifyEvents)
                onAvatarUpdated.Invoke(st, avatar);
        }

        public void Clear(TSeatType st)
        {
            var avatar = Avatars[(int) st];
            avatar.Clear();
            onAvatarCleared.Invoke(st, avatar);
        }

        #endregion

        #region static functions

        /// <summary>
        /// On first access, creates the object from the Resources prefab named PlayersAvatar and
        /// keeps it across scene loads; the prefab has to carry this component.
        /// </summary>
        public static RoomPlayerAvatar Instance
        {
            get
            {
                if (m_RoomPlayerAvatar == null)
                {
                    var go = Instantiate(Resources.Load(csRoomPlayerAvatarName) as GameObject);
                    DontDestroyOnLoad(go);
                    m_RoomPlayerAvatar = go.GetComponent<RoomPlayerAvatar>();
                }

                return m_RoomPlayerAvatar;
            }
        }

        /// <summary>
        /// Searches the scene for an existing instance first; with createIfNull false, the result
        /// can be null.
        /// </summary>
        public static RoomPlayerAvatar GetInstance(bool createIfNull)
        {
            if (m_RoomPlayerAvatar == null)
                m_RoomPlayerAvatar = FindObjectOfType(typeof(RoomPlayerAvatar)) as RoomPlayerAvatar;
            if (m_RoomPlayerAvatar == null && createIfNull == true)
                return Instance;
            return m_RoomPlayerAvatar;
        }

        public static void Remove()
        {
            if (m_RoomPlayerAvatar != null)
            {
                // OnDestroy also clears the field once Unity destroys the object.
                Destroy(m_RoomPlayerAvatar.gameObject);
                m_RoomPlayerAvatar = null;
            }
        }
        #endregion

        /// <summary>
        /// The previous state is read from the AvatarPlayer's own object, while the change is
        /// applied to its parent, so events fire whenever the requested state differs from the
        /// avatar object's activeSelf.
        /// </summary>
        private void SetPlayerIsActive(TSeatType st, bool active)
        {
            var avatarPlayer = Avatars[(int) st];
            var activeStatus = avatarPlayer.gameObject.activeSelf;
            avatarPlayer.transform.parent.gameObject.SetActive(active);
            if (active != activeStatus)
            {
                if (active)
                {
                    onAvatarUpdated.Invoke(st, avatarPlayer);
                }
                else
                {
                    onAvatarCleared.Invoke(st, avatarPlayer);
                }
            }
        }

        public void SetCameraActive(bool active, int index = -1)
        {
            // An index inside the array toggles only that camera; any other index, including the
            // default -1, toggles all of them.
            if (index >= 0 && index < CameraRenders.Length)
            {
                CameraRenders[index].gameObject.SetActive(active);
                return;
            }
            for (int i = 0; i < CameraRenders.Length; i++)
            {
                CameraRenders[i].gameObject.SetActive(active);
            }
        }

        /// <summary>
        /// Both events pass the seat and its AvatarPlayer: onAvatarUpdated when a seat is activated
        /// or updated, onAvatarCleared when it is cleared or deactivated.
        /// </summary>
        public AvatarSeatEvent onAvatarUpdated;
        public AvatarSeatEvent onAvatarCleared;
        IDisposable cameraStatusSubscriber;
    }

    /// <summary>
    /// Serializable so the seat events can be wired in the inspector.
    /// </summary>
    [Serializable]
    public class AvatarSeatEvent : UnityEvent<TSeatType, AvatarPlayer> { }
}

/*
 * Runs the replay-player screen for two kinds of recorded game, chosen by RecordData.IsNewGame.
 * For new records, playback lives in the Clojure-side system: the controls open hyperlinks taken
 * from the model's Data map, and Update computes progress from the replay's start time in
 * App.CljSystem.Context. For other records, PlayRecord hands the record to the GameRecordPlayer,
 * joins the game server, and the controls drive the player's Speed and Running flags and
 * Time.timeScale. UpdateView is the entry point, and both paths pass through Init. Init resets the
 * UI and subscribes to end-of-replay signals, which lead to EndRecord.
 */
#region

using System;
using System.Threading.Tasks;
using AppIntegrated;
using Cheers;
using Common;
using DG.Tweening;
using Home;
using Nornerio.ClojureTool;
using UniRx;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using GameBase;
using clojure.lang;
using Components.Topic;

#endregion

namespace Components.GameRecord
{
    public class GameRecordPlayerView : ModelingView<GameRecordPlayerView.Model>
    {
        /// <summary>
        /// Built by BuildModel; Data keeps the whole source map so Pause, Continue, PlayAgain and
        /// Exit can look up the on-pause, on-continue, on-restart and on-exit hyperlinks in it.
        /// </summary>
        public class Model
        {
            public bool IsShow;
            public GameRecordData RecordData;
            public GameRecord Record;
            public bool ReopenManageViewWhenExit;
            public object Data;
        }

        /// <summary>
        /// Context lookup keys: Update follows :perform, then :game-replay/perform-id, then
        /// :start-at; RefreshOpenHand calls the :db-kv function with :running-replay and reads
        /// :open-hand from the result.
        /// </summary>
        private static readonly object KeyPerform = Clj.Keyword("perform");
        private static readonly object KeyReplayId = Clj.Keyword("perform-id", "game-replay");
        private static readonly object KeyStartAt = Clj.Keyword("start-at");
        private static readonly object KeyDbKv = Clj.Keyword("db-kv");
        private static readonly object KeyRunningReplay = Clj.Keyword("running-replay");
        private static readonly object KeyOpenHand = Clj.Keyword("open-hand");
        /// <summary>
        /// Base link for speed changes; OnSpeedClick assocs :speed onto it, and since persistent
        /// maps return a new map from assoc, this static value stays unchanged.
        /// </summary>
        private static readonly IPersistentMap SpeedLink =
            ClojureObjectConverter.CastMap(Clj.Read(@"{
:hyperlink/type :hyperlink.type/replay-player
:replay-player  :replay-player/speed}"));

        /// <summary>
        /// This link and OpenHandLink are bound to the first-person and open-hand buttons in
        /// RefreshNewRecordView.
        /// </summary>
        private static readonly object SwitchFirstPersonLink = Clj.Read(@"{
:hyperlink/type :hyperlink.type/replay-player
:replay-player :replay-player/first-person}");

        private static readonly object OpenHandLink = Clj.Read(@"{
:hyperlink/type :hyperlink.type/replay-player
:replay-player :replay-player/open-hand}");

        [SerializeField]
        private GameRecordPlayer m_player;

        [SerializeField]
        private Text txtDateTime;

        [SerializeField]
        private GameObject contentRoot;

        [SerializeField]
        private Slider sliderProgress;

        [SerializeField]
        private Text txtTimePosition;

        [SerializeField]
        private Text txtTimeLength;

        [SerializeField]
        private RectTransform controlViewRoot;

        [SerializeField]
        private Button btnPlay;

        [SerializeField]
        private Button btnPause;

        [SerializeField]
        private Toggle toggleSpeedOne;

        [SerializeField]
        private Toggle toggleSpeedTwo;

        [SerializeField]
        private Toggle toggleSpeedFour;

        [SerializeField]
        private Components.UI.FlagView vFirstPerson;

        [SerializeField]
        private Components.UI.FlagView vOpenHand;

        /// <summary>
        /// RefreshOpenHand shows sOpenHand and spOpenHand while open-hand is off, and the
        /// sOpenHandReset and spOpenHandReset pair while it is on.
        /// </summary>
        [SerializeField]
        private string sOpenHand;

        [SerializeField]
        private Sprite spOpenHand;

        [SerializeField]
        private string sOpenHandReset;

        [SerializeField]
        private Sprite spOpenHandReset;

        [SerializeField]
        private Button btnExit;

        [Header("点赞相关")]
        [SerializeField]
        private Toggle toggleLike;

        [SerializeField]
        private Text txtLikeCount;

        /// <summary>
        /// ToggleCtrlView decides from this flag alone, not from the panel's position, so its
        /// inspector value has to match where the panel starts.
        /// </summary>
        [SerializeField]
        private bool isControlViewVisible;

        /// <summary>
        /// When hidden, the panel moves down by its height minus this value; for example, height
        /// 200 with the default 20 gives y = -180.
        /// </summary>
        [SerializeField]
        private float controlViewMinHeight = 20f;

        /// <summary>
        /// When true, PlayRecord adds historyHeader to m_player.IgnoreHeaders; when false, it
        /// removes it.
        /// </summary>
        [SerializeField]
        private bool playHistory = true;
        private const string historyHeader = "<sg_Pai_Pu>";

        [Header("调试相关")]
        [SerializeField]
        private Image imgCover;

        [SerializeField]
        private GameRecordDebugView debugView;


        /// <summary>
        /// Missing or wrongly typed record objects become null through the as casts, and UpdateView
        /// then only sets visibility. :active defaults to true and :show-view-when-exit? to false.
        /// </summary>
        public static Model BuildModel(object data)
        {
            var replay = ClojureObjectConverter.Get(data, Clj.Keyword("replay"));
            return new Model
            {
                IsShow = ClojureObjectConverter.CastBool(
                    ClojureObjectConverter.Get(data, Clj.Keyword("active")),
                    true),

                RecordData = ClojureObjectConverter.Get(replay, Clj.Keyword("raw-record-data")) as GameRecordData,
                Record = ClojureObjectConverter.Get(replay, Clj.Keyword("raw-record-content")) as GameRecord,

                ReopenManageViewWhenExit = ClojureObjectConverter.CastBool(
                    ClojureObjectConverter.Get(replay, Clj.Keyword("show-view-when-exit?")),
                    false),
                Data = data
            };
        }

        /// <summary>
        /// Set while Init resets the UI, including toggleLike.isOn; OnLikeClick returns at once
        /// while this is true.
        /// </summary>
        private bool isIniting;

        private void Init()
        {
            isIniting = true;
            // For non-new records TotalTime reads m_player, which PlayRecord has just given the
            // record through SetRecord.
            txtTimeLength.text = FormatSeconds(TotalTime);
            txtTimePosition.text = "00:00";
            txtDateTime.text = _model.RecordData.SaveTime.ToString("yy.MM.dd HH:mm");
            sliderProgress.value = 0;
            SetPlayBtnStatus(true);
            SetSpeedBtnStatus(1);

            // The like toggle is shown only for records with an ID; the count and state are loaded
            // only in that case.
            var hasId = !string.IsNullOrEmpty(_model.RecordData.ID);
            toggleLike.gameObject.SetActive(hasId);
            if (hasId)
            {
                txtLikeCount.text = _model.RecordData.LikeCount.ToString();
                toggleLike.isOn = _model.RecordData.ILoveIt;
            }

            ToggleDebug(false);
            imgCover.enabled = true;
            isIniting = false;
            // Cleared so that Continue resumes normally, instead of restarting, until the next end
            // signal arrives.
            recordFinished = false;
            // Both the EndRecordTopic and the perform-stop event call EndRecord, and EndRecord
            // disposes this whole set, so the first signal to arrive silences the others.
            endRecordDisposable = new CompositeDisposable
            {
                ExtSubscriber.Subscribe<EndRecordTopic>(App.Topics, EndRecord),
                App.CljSystem.ListenEvent(
                    Clj.Keyword("event-id", "perform-stop"),
                    (_, e) =>
                    {
                        // An event without :perform-id yields null. Only the keyword's name is
                        // compared, so any namespace on it is ignored.
                        var performIdValue = ClojureObjectConverter.Get(e, Clj.Keyword("perform-id"));
                        var performId = performIdValue == null
                            ? null
                            : ClojureObjectConverter.CastKeyword(performIdValue)?.Name;
                        if (performId == "game-replay")
                        {
                            EndRecord();
                        }
                    })
            };

            RefreshNewRecordView();
        }

        /// <summary>
        /// False when there is no model or no RecordData, so those cases take the local-player
        /// branches.
        /// </summary>
        private bool IsNewRecord => _model?.RecordData?.IsNewGame == true;

        /// <summary>
        /// Seconds of playback: from the record data for new records, from the player for the
        /// others.
        /// </summary>
        private float TotalTime
        {
            get
            {
                if (!IsNewRecord)
                {
                    return m_player.TimeLengthSeconds;
                }

                return _model.RecordData.LengthSeconds;
            }
        }

        private bool recordFinished;
        private Model _model;
        private IDisposable endRecordDisposable;

        /// <summary>
        /// Hidden models only toggle the GameObject. New records are ready at once, so exit is
        /// enabled here; PlayRecord keeps exit disabled until the room scene has loaded.
        /// </summary>
        public override Task UpdateView(Model model)
        {
            _model = model;
            gameObject.SetActive(model.IsShow);
            if (model.IsShow && model.Record != null)
            {
                if (IsNewRecord)
                {
                    Init();
                    btnExit.interactable = true;
                }
                else
                {
                    PlayRecord(_model.Record, _model.RecordData);
                }
            }

            return Task.CompletedTask;
        }

        /// <summary>
        /// Marks the replay finished so the next Continue calls PlayAgain. It also reveals the
        /// control panel, stops the local player and shows the play button.
        /// </summary>
        private void EndRecord()
        {
            recordFinished = true;
            if (!isControlViewVisible)
            {
                ShowCtrlView();
            }

            if (!IsNewRecord)
            {
                m_player.Running = false;
            }

            SetPlayBtnStatus(false);
            endRecordDisposable?.Dispose();
        }

        #region 控制相关
        private void ToggleDebug(bool isDebug)
        {
            debugView.gameObject.SetActive(isDebug);
        }

        private void SetPlayBtnStatus(bool isPlaying)
        {
            btnPlay.gameObject.SetActive(!isPlaying);
            btnPause.gameObject.SetActive(isPlaying);
        }

        /// <summary>
        /// Thresholds map a speed to a toggle: below 1.5 selects ×1, below 3 selects ×2, anything
        /// else ×4; for example, 2 selects toggleSpeedTwo.
        /// </summary>
        private void SetSpeedBtnStatus(float speed)
        {
            if (speed < 1.5f)
            {
                toggleSpeedOne.isOn = true;
            }
            else if (speed < 3f)
            {
                toggleSpeedTwo.isOn = true;
            }
            else
            {
                toggleSpeedFour.isOn = true;
            }
        }

        /// <summary>
        /// Uses only the minutes component (0–59) and seconds; for example, 3725 s is 1:02:05 and
        /// shows as "02:05".
        /// </summary>
        private string FormatSeconds(float seconds)
        {
            var ts = TimeSpan.FromSeconds(seconds);
            return $"{ts.Minutes:D2}:{ts.Seconds:D2}";
        }
        #endregion

        #region first person
        /// <summary>
        /// Non-new records hide both flag views. New ones show them, with buttons that open the
        /// corresponding hyperlinks, and then sync the open-hand look.
        /// </summary>
        private void RefreshNewRecordView()
        {
            if (!IsNewRecord)
            {
                vFirstPerson.Show(false, -1f);
                vOpenHand.Show(false, -1f);
                return;
            }

            vFirstPerson.Show(true).SetSingleListener(() => HyperlinkContext.OpenHyperlinks(SwitchFirstPersonLink));
            vOpenHand.Show(true).SetSingleListener(() => HyperlinkContext.OpenHyperlinks(OpenHandLink));
            RefreshOpenHand();
        }

        /// <summary>
        /// Calls the :db-kv function from the context with :running-replay and reads :open-hand,
        /// defaulting to false. Update calls this on every frame for new records, so the button
        /// follows the Clojure-side state.
        /// </summary>
        private void RefreshOpenHand()
        {
            var isOpenHand = ClojureObjectConverter.CastBool(
                ClojureObjectConverter.Get(
                    ClojureObjectConverter.CastFn(
                            ClojureObjectConverter.Get(App.CljSystem.Context, KeyDbKv)
                            )
                        .invoke(KeyRunningReplay),
                    KeyOpenHand),
                false
            );
            if (isOpenHand)
            {
                vOpenHand.Show(spOpenHandReset)
                    .Show(sOpenHandReset, false);
            }
            else
            {
                vOpenHand.Show(spOpenHand)
                    .Show(sOpenHand, false);
            }
        }
        #endregion

        /// <summary>
        /// For new records, progress is the elapsed milliseconds since :start-at, divided by 1000
        /// and clamped to [0, TotalTime]. For example, now 95000 and start 20000 give 75 s, which
        /// is clamped to 60 for a 60 s record, so progress is 1. A missing start-at defaults to
        /// now, giving 0.
        /// </summary>
        private void Update()
        {
            float progress;
            float timePosition;
            if (IsNewRecord)
            {
                var now = TimerContext.GameTime;
                var startAt = ClojureObjectConverter.CastLong(
                    ClojureObjectConverter.Get(
                        ClojureObjectConverter.Get(
                            ClojureObjectConverter.Get(App.CljSystem.Context, KeyPerform),
                            KeyReplayId),
                        KeyStartAt
                    )
                    , now
                );
                timePosition = (now - startAt) / 1000f;
                timePosition = Mathf.Clamp(timePosition, 0, TotalTime);
                progress = timePosition / TotalTime;
                RefreshOpenHand();
                // The first-person and open-hand buttons react only while the game status is
                // PlayingGame.
                var canToggle = App.database.CurrentGameStatus == DataCenter.GameStatus.PlayingGame;

                vOpenHand.btn.interactable = canToggle;
                vFirstPerson.btn.interactable = canToggle;
            }
            else
            {
                // For local playback the slider and clock freeze whenever the player is not
                // running, such as after Pause or EndRecord.
                if (!m_player.Running) return;
                progress = m_player.Progress;
                timePosition = TotalTime * progress;
            }

            sliderProgress.value = progress;
            txtTimePosition.text = FormatSeconds(timePosition);
        }

        #region 速度
        /// <summary>
        /// New records send the speed as a hyperlink. Old records set the player speed, which
        /// Continue also copies into Time.timeScale.
        /// </summary>
        public void OnSpeedClick(float speed)
        {
            if (IsNewRecord)
            {
                HyperlinkContext.OpenHyperlinks(SpeedLink.assoc(Clj.Keyword("speed"), speed));
            }
            else
            {
                m_player.Speed = speed;
            }

            GA.Report(GADesigns.GameRecord_SetReplaySpeed, speed);
        }
        #endregion

        #region 点赞
        public void OnLikeClick(bool like)
        {
            if (isIniting)
            {
                return;
            }

            // The new count is derived from the text on screen; for example, "12" with like
            // becomes "13". It updates before the server call, and the toggle stays disabled until
            // the animation ends.
            txtLikeCount.text = (int.Parse(txtLikeCount.text) + (like ? 1 : -1)).ToString();
            toggleLike.interactable = false;
            playLikeAnim(like).AppendCallback(() => toggleLike.interactable = true);
            if (string.IsNullOrEmpty(_model.RecordData.ID))
            {
                return;
            }

            // Reached only for records with an ID; the server label update and analytics follow
            // the optimistic UI change.
            App.dataUpdater.UpdateLabel(_model.RecordData, RecordLabelType.Star, like);
            GA.Report(like ? GADesigns.GameRecord_ClickLike : GADesigns.GameRecord_ClickUnLike);
        }

        /// <summary>
        /// Animates a clone of the toggle's graphic, so the real toggle is untouched. Over 0.3 s
        /// the clone jumps by (-50, +80) while rotating 30° for like or 150° for unlike. After a
        /// 0.1 s pause it fades and scales to 3 over 0.2 s, then is destroyed. The sequence is
        /// returned so the caller can append the re-enabling step.
        /// </summary>
        private Sequence playLikeAnim(bool like)
        {
            var img = Instantiate(toggleLike.graphic);
            img.transform.SetParent(toggleLike.graphic.transform.parent);
            // Centred anchors let sizeDelta equal the source rect's size, so the clone matches the
            // original.
            img.rectTransform.anchorMin = img.rectTransform.anchorMax = Vector2.one * 0.5f;
            img.rectTransform.sizeDelta = toggleLike.graphic.rectTransform.rect.size;
            img.transform.position = toggleLike.graphic.transform.position;
            img.rectTransform.localScale = Vector3.one;
            var s = DOTween.Sequence();
            var t = 0.3f;
            s.Append(img.rectTransform.DOJumpAnchorPos(img.rectTransform.anchoredPosition - new Vector2(50, -80), 10,
                1, t));
            s.Join(img.transform.DOLocalRotate(new Vector3(0, 0, like ? 30 : 150), t));
            s.AppendInterval(0.1f);
            t = 0.2f;
            s.Append(img.DOFade(0f, t));
            s.Join(img.rectTransform.DOScale(3, t));
            s.AppendCallback(() => Destroy(img.gameObject));
            return s;
        }
        #endregion

        #region 控制按钮相关
        /// <summary>
        /// New records delegate to the model's on-pause link. Old records freeze time with
        /// timeScale 0 and stop the player.
        /// </summary>
        [ClickMe]
        public void Pause()
        {
            if (IsNewRecord)
            {
                HyperlinkContext.OpenHyperlinks(ClojureObjectConverter.Get(
                    _model.Data,
                    Clj.Keyword("on-pause")
                ));
            }
            else
            {
                Time.timeScale = 0;
                m_player.Running = false;
            }

            SetPlayBtnStatus(false);
            GA.Report(GADesigns.GameRecord_PauseReplay);
        }

        [ClickMe]
        public void Continue()
        {
            if (recordFinished)
            {
                PlayAgain();
                return;
            }

            if (IsNewRecord)
            {
                HyperlinkContext.OpenHyperlinks(ClojureObjectConverter.Get(
                    _model.Data,
                    Clj.Keyword("on-continue")
                ));
            }
            else
            {
                Time.timeScale = m_player.Speed;
                m_player.Running = true;
            }

            SetPlayBtnStatus(true);
            GA.Report(GADesigns.GameRecord_ContinueReplay);
        }

        /// <summary>
        /// For old records, PlayRecord reloads the record and its Init shows the pause button
        /// again.
        /// </summary>
        private void PlayAgain()
        {
            if (IsNewRecord)
            {
                HyperlinkContext.OpenHyperlinks(ClojureObjectConverter.Get(
                    _model.Data,
                    Clj.Keyword("on-restart")
                ));
            }
            else
            {
                PlayRecord(_model.Record, _model.RecordData);
            }

            GA.Report(GADesigns.GameRecord_PlayAgain);
        }

        [ClickMe]
        public void Exit()
        {
            if (IsNewRecord)
            {
                HyperlinkContext.OpenHyperlinks(ClojureObjectConverter.Get(
                    _model.Data,
                    Clj.Keyword("on-exit")
                ));
            }
            else
            {
                m_player.Speed = 1;
                m_player.Running = false;
            }

            Common.AppController.Instance.ExitHallToHome();
            gameObject.SetActive(false);
            App.database.CurrentGameStatus = DataCenter.GameStatus.Idle;
            GA.Report(GADesigns.GameRecord_ExitReplay, m_player.Progress);
            App.Topics.Publish(new ExitFromRecordSceneTopic()
            {
                ReopenManageView = _model.ReopenManageViewWhenExit
            });
            debugView.Terminate();
        }

        public void ToggleCtrlView()
        {
            if (isControlViewVisible)
            {
                HideCtrlView();
            }
            else
            {
                ShowCtrlView();
            }

            GA.Report(GADesigns.GameRecord_ClickScreen);
        }

        /// <summary>
        /// Y = 0 is the fully shown position; HideCtrlView offsets from it.
        /// </summary>
        private void ShowCtrlView()
        {
            controlViewRoot.anchoredPosition = new Vector2(controlViewRoot.anchoredPosition.x, 0);
            isControlViewVisible = true;
        }

        private void HideCtrlView()
        {
            controlViewRoot.anchoredPosition =
                new Vector2(controlViewRoot.anchoredPosition.x, -controlViewRoot.sizeDelta.y + controlViewMinHeight);
            isControlViewVisible = false;
        }
        #endregion

        /// <summary>
        /// Loads the record into the player and sets the history-header filter. Init runs after
        /// SetRecord because TotalTime reads the player. Exit stays disabled until the first
        /// RoomScene load finishes; Take(1) and AddTo(this) end that subscription. Finally it joins
        /// the game server, passing the record's Field as raw data with chip money.
        /// </summary>
        public void PlayRecord(GameRecord record, GameRecordData data)
        {
            m_player.SetRecord(record, data);
            if (!playHistory)
            {
                m_player.IgnoreHeaders.Remove(historyHeader);
            }
            else
            {
                m_player.IgnoreHeaders.Add(historyHeader);
            }

            Init();
            btnExit.interactable = false;
            SceneLoader.Instance.OnSceneLoadFinish
                .Where(s => s == SceneType.RoomScene).Take(1)
                .Subscribe(s =>
                {
                    btnExit.interactable = true;
                })
                .AddTo(this);
            AppController.Instance.JoinGameServer(
                data.GameSign,
                new TGameServerBase()
                {
                    m_ServerName = data.ServerName,
                    m_Multiple = (ulong)data.Multiply,
                    m_MoneyType = TMoneyType.mtChip,
                    rawData = record.Field
                },
                data.RoomType,
                true,
                true
            );
        }

        #region 调试模式
        private void OpenDebug()
        {
            // Uses the ID of the record held by the player, not the model's RecordData.
            debugView.Init(m_player.RecordData.ID, m_player);
            ToggleDebug(true);
            GA.Report(GADesigns.GameRecord_OpenDebugMode);
        }

        private int _click_debug_count;
        private float _last_click_debug_time;

        /// <summary>
        /// The one-second window is measured from the first tap of a burst, because the timestamp
        /// is reset only when a new burst starts. For example, taps at 0, 0.2, 0.4, 0.6 and 0.8 s
        /// reach count 5 and open debug. Unscaled time keeps this working while paused at timeScale
        /// 0.
        /// </summary>
        public void ClickDebug()
        {
            if (Time.unscaledTime - _last_click_debug_time < 1)
            {
                _click_debug_count++;
                if (_click_debug_count > 4)
                {
                    OpenDebug();
                }
            }
            else
            {
                _last_click_debug_time = Time.unscaledTime;
                _click_debug_count = 1;
            }
        }
        #endregion
    }
}

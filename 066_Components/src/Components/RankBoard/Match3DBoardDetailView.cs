/*
 * Shows the detail panel of one ranked match. When asked to show, it claims its picture-in-picture
 * camera, wires the buttons, awaits the model's rank-board task behind a loading overlay and
 * resolves reward and sign-up seeds. It then fills in the name, the countdown, the scene, the
 * sign-up prop and the rank table. The fetched RankBoardData and the sign seed live in fields read
 * by every display method, so those methods run only after SyncRankBoardInfo succeeds. Close
 * clears that state, stops the countdown and releases the camera and raycasters only while this
 * view still owns the camera.
 */
using System;
using System.Collections;
using static System.ArrayExt;
using System.Linq;
using System.Threading.Tasks;
using Components.GamePropsStore.Scripts.View;
using Components.Prop;
using Components.Prop.View;
using Components.UI;
using Components.UserStoreInfo;
using DG.Tweening;
using Nornerio.Bamboo;
using Nornerio.CoreData.Hyperlink.Extends.Types;
using Nornerio.CoreData.Prop;
using Nornerio.CoreData.User;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Components.Cam;

namespace Components.RankBoard
{
    public class Match3DBoardDetailView : ModelingView<Match3DBoardDetailView.Model>
    {
        /// <summary>
        /// Input for one display pass: isShow false makes UpdateView close the panel, and
        /// SyncRankBoardData is awaited once per pass to get the board.
        /// </summary>
        [Serializable]
        public class Model
        {
            public bool isShow;
            public long currentTime;
            public UserPropInfo userPropInfo;
            public Task<RankBoardData> SyncRankBoardData;
            public Func<string, Task<PropertySeed>> GetSeed;
            public bool canShare;
            public Action<Action, Action, Action, Camera[]> OnShare;
            public Action OnShow;

            public Model(Task<RankBoardData> syncRankBoardData)
            {
                SyncRankBoardData = syncRankBoardData;
            }
        }

        [SerializeField] private FlagView rankNameText;
        [SerializeField] private FlagView rankTimeText;
        [SerializeField] private Match3DBoardDetailInfo detailInfo;
        [SerializeField] private FlagView showDetailBtn;
        [SerializeField] private FlagView hideDetailBtn;
        [SerializeField] private FlagView[] closeBtns;
        [SerializeField] private LoadingViewType loadingViewType = LoadingViewType.RankBoardDetail;
        [SerializeField] private Match3DBoardDetailRow titleRow;
        [SerializeField] private Match3DBoardDetailRows rankRows;
        [SerializeField] private Match3DBoardDetailRow myRankRow;
        [SerializeField] private FlagView myRankButton;
        [SerializeField] private GameObject[] emptyGOs;
        [SerializeField] private GameObject[] ranksGOs;
        [Header("场景配置")]
        [SerializeField] private PropStoredView theme;
        [SerializeField] private GameObject propRootParent;
        [SerializeField] private Transform propRootTR;
        [SerializeField] private FlagView propNameText;
        [SerializeField] private PropAndRewardObjectConfig propSeedConfig;
        [SerializeField] private FlagView shareBtn;
        [Header("画中画控制")]
        [SerializeField] private Camera activeCamera;
        [SerializeField] public GraphicRaycaster[] graphicRaycasters;
        /// <summary>
        /// Countdown coroutine writing rankTimeText; it is stopped before a new one starts and on
        /// Close, so at most one runs.
        /// </summary>
        private Coroutine _updateTimeCo;
        private RankBoardData _rankBoardData;
        private PropertySeed _signPropertySeed;
        /// <summary>
        /// Viewport rect of activeCamera as set up in the scene, captured in Awake so sharing can
        /// go full screen and then restore it.
        /// </summary>
        private Rect _cameraRect;
        /// <summary>
        /// True once the model's current time has reached the match start; it decides whether the
        /// detail panel opens by default and whether the player's own row is filled.
        /// </summary>
        private bool _matchStart;

        private void Awake()
        {
            _cameraRect = activeCamera.rect;
        }

        public override async Task UpdateView(Model model)
        {
            // A hide request goes through Close, which also gives the camera back if this view
            // holds it.
            if (!model.isShow)
            {
                Close();
                return;
            }
            
            // If the camera manager refuses the camera, nothing is wired or shown.
            if (!CameraManager.CurrentInstance.SetActiveCamera(activeCamera)) return;
            
            closeBtns.ForEach(btn => btn.SetSingleListener(() =>
            {
                Close();
                GA.Report(GADesigns.MatchClickNewClose);
            }));
            showDetailBtn.SetSingleListener(() =>
            {
                SwitchDetail(true);
                GA.Report(GADesigns.MatchClickNewDetailInfo);
            });
            hideDetailBtn.SetSingleListener(() =>
            {
                SwitchDetail(false);
                GA.Report(GADesigns.MatchClickNewDetailInfo);
            });
            shareBtn.Show(model.canShare).SetSingleListener(() =>
            {
                // Passes one callback that stretches activeCamera to the whole screen (0,0,1,1)
                // and one that puts back the rect saved in Awake, then closes the panel right
                // after handing off.
                model.OnShare?.Invoke(null, () => activeCamera.rect = new Rect(0f, 0f, 1f, 1f),
                    () => activeCamera.rect = _cameraRect, new[] { activeCamera });
                Close();
                GA.Report(GADesigns.MatchClickNewShare);
            });
            // Raycasters listed on this view are switched off while it is open; Close turns them
            // back on only when it releases the camera.
            App.graphicRaycasterHub.DisabledRaycasters(true, graphicRaycasters);
            
            gameObject.SetActive(true);
            // A failed load has already shown a message box, so here the panel just closes.
            if (!await SyncRankBoardInfo(model))
            {
                Close();
                return;
            }

            // The await above can outlast a close-button press; if the object was deactivated
            // meanwhile, nothing more is drawn.
            if (!gameObject.activeSelf) return;
            ShowBasicInfo(model);
            ShowScene(model);
            ShowRanks();
            model.OnShow?.Invoke();
        }

        private async Task<bool> SyncRankBoardInfo(Model model)
        {
            // The loading overlay is switched on before awaiting and off in finally, so it clears
            // on success, on timeout and on any other exception.
            await App.viewModelPubsub.Publish(new LoadingViewModel(loadingViewType, true));
            try
            {
                _rankBoardData = await model.SyncRankBoardData;
                // Rewards are resolved one at a time, and only those that have a seedId but no
                // seed, so seeds filled in earlier are not fetched again.
                if (_rankBoardData?.info?.rewards != null)
                    foreach (var reward in _rankBoardData.info.rewards)
                        if (reward.seed == null && reward.seedId != null)
                            reward.seed = await model.GetSeed(reward.seedId);
                // Only a SeedHyperlink sign interaction fetches a sign-up prop seed.
                if (_rankBoardData?.info?.signInteraction is SeedHyperlink seedHyperlink)
                    _signPropertySeed = await model.GetSeed(seedHyperlink.seedId);
                return true;
            }
            catch (TimeoutException)
            {
                // A timeout gets a retry prompt and is not logged.
                MessageBox.ShowMessage("请求超时，请重试！");
            }
            catch (Exception e)
            {
                // Any other exception shows a generic network message and is logged with context.
                MessageBox.ShowMessage("网络异常，请稍后重试！");
                global::DebugWrapper.LogExceptionWithExtraMessage(e, $"RankBoard: 打开我的赛事列表时错误");
            }
            finally
            {
                await App.viewModelPubsub.Publish(new LoadingViewModel(loadingViewType, false));
            }

            return false;
        }

        private void ShowScene(Model model)
        {
            if (!(model.userPropInfo is null))
            {
                var seeds = model.userPropInfo?.GetValidHostRoomItems(App.database).Select(i => i.Seed).ToArray();
                theme.UpdateViews(seeds);
            }
        }

        private void Close()
        {
            // Stopping the countdown first keeps it from writing to rankTimeText after the panel
            // is hidden.
            if (_updateTimeCo != null)
            {
                StopCoroutine(_updateTimeCo);
                _updateTimeCo = null;
            }

            _rankBoardData = null;
            _signPropertySeed = null;
            // SwitchDetail runs after the data is cleared, so the detail view receives null info
            // as it hides.
            SwitchDetail(false);
            gameObject.SetActive(false);
            
            // Camera and raycasters are handed back only if this view is still the active camera
            // owner, so closing an already-closed panel leaves another view's camera alone.
            if (CameraManager.CurrentInstance.CurrentActiveCamera == activeCamera)
            {
                CameraManager.CurrentInstance.CleanActiveCamera();
                App.graphicRaycasterHub.RestoreRaycasters();
            }
        }

        private void SwitchDetail(bool show)
        {
            // Detail info and rank lists are exclusive: showing details hides every ranksGOs
            // object and flips which toggle button is visible.
            detailInfo.Show(_rankBoardData?.info, show);
            showDetailBtn.Show(!show);
            hideDetailBtn.Show(show);
            ranksGOs.ForEach(go => go.SetActive(!show));
        }

        private void ShowBasicInfo(Model model)
        {
            var info = _rankBoardData.info;
            // A rank name that ParsePeriodRankName accepts is shown through its first out value; a
            // null or unparsable name is shown as it is.
            if (info != null && info.rankName != null && RankBoardUtil.ParsePeriodRankName(info.rankName, out var n, out _))
                rankNameText.Show(n);
            else
                rankNameText.Show(info?.rankName);
            if (_updateTimeCo != null)
                StopCoroutine(_updateTimeCo);
            if (info != null)
            {
                // The elimination note is added only while the match is running and the board
                // reports HasFailed.
                var extra = info.rankStatus == RankStatus.Matching && _rankBoardData.HasFailed ? "\n已被淘汰" : "";
                var usersText = $"\n参赛人数：{_rankBoardData.board?.totalUsers}{extra}";
                _updateTimeCo = StartCoroutine(UpdateTimeCo(info.startTime, info.endTime, model.currentTime, info.rankStatus, usersText));
            }
            // The prop area is visible only when a sign seed was resolved; the old prop instance
            // is destroyed before the new one is created.
            propRootParent.SetActive(_signPropertySeed != null);
            if (_signPropertySeed != null)
            {
                propRootTR.DestroyChildren();
                propSeedConfig.CreateProp(_signPropertySeed, propRootTR);
                propNameText.Show(_signPropertySeed.name);
            }

            // With null info the lifted comparison is false, so the match counts as not started.
            _matchStart = model.currentTime >= info?.startTime;
            // Details open by default only for a player not signed up before the start; for
            // example, IsSigned true or currentTime past startTime shows the rank table instead.
            SwitchDetail(_rankBoardData?.IsSigned != true && !_matchStart);
        }

        private void ShowRanks()
        {
            // Headers come from the server's rankColumns when present; otherwise the fixed rank,
            // player, score and reward headers match the default cells built in
            // TransferRankToCells.
            var columnModels = _rankBoardData?.info?.rankColumns?.Select(rc => new Match3DBoardDetailCell.Model
                { text = rc.name }).ToArray() ?? new[]
            {
                new Match3DBoardDetailCell.Model {text = "名次"},
                new Match3DBoardDetailCell.Model {text = "玩家"},
                new Match3DBoardDetailCell.Model {text = "积分"},
                new Match3DBoardDetailCell.Model {text = "奖励"},
            };
            titleRow.Show(columnModels);
            ShowRankRows();
            // The own row is blank when the player is known to be unsigned or the match has not
            // started; otherwise it renders myRank, which gives null cells if myRank is null.
            myRankRow.Show(_rankBoardData?.IsSigned == false || !_matchStart
                ? null
                : TransferRankToCells(_rankBoardData?.myRank));
            myRankButton.SetSingleListener(ScrollToMyRank);
        }

        private void ScrollToMyRank()
        {
            // The scroll position is the rank divided by the number of top-board rows, for example
            // rank 25 of 100 rows scrolls to 0.25; rank 0 means not ranked and does nothing.
            if (_rankBoardData?.IsSigned ?? false)
                if ((_rankBoardData?.myRank.rank ?? 0) > 0)
                    if (_rankBoardData?.board?.topBoard?.Length > 0)
                        rankRows.ScrollTo(1f * _rankBoardData.myRank.rank / _rankBoardData.board.topBoard.Length);
        }

        private void ShowRankRows()
        {
            // Empty placeholders show when the top board is missing or has no rows.
            var rows = _rankBoardData?.board?.topBoard?.Select(TransferRankToCells).ToArray();
            var capacity = rows?.Count() ?? 0;
            emptyGOs.ForEach(go => go.SetActive(capacity == 0));
            rankRows.Show(rows);
        }

        private Match3DBoardDetailCell.Model[] TransferRankToCells(Rank rank)
        {
            if (rank is null) return null;
            // Configured columns map to one cell each through TransferRankToCell; without them
            // four default cells are built, and rank 0 shows the not-ranked label.
            return _rankBoardData?.info?.rankColumns
                       ?.Select(rc => TransferRankToCell(rank, rc)).ToArray()
                   ?? new[]
                   {
                       new Match3DBoardDetailCell.Model { text = rank.rank == 0 ? "未上榜" : rank.rank.ToString() },
                       new Match3DBoardDetailCell.Model { text = rank.rankKey },
                       new Match3DBoardDetailCell.Model { text = rank.score.ToString() },
                       new Match3DBoardDetailCell.Model { seed = GetRewardForRank(rank) },
                   };
        }

        private Match3DBoardDetailCell.Model TransferRankToCell(Rank rank, RankColumn rankColumn)
        {
            // Unknown and unhandled column types still yield a cell, with neither text nor seed.
            string text = null;
            PropertySeed seed = null;
            switch (rankColumn.type)
            {
                case RankColumnType.Unknown:
                    break;
                case RankColumnType.Rank:
                    // The formatter defaults to "{0}"; rank 0 uses the column's defaultValue, and
                    // for example rank 3 with formatter "No.{0}" gives "No.3".
                    text = string.Format(rankColumn.formatter ?? "{0}",rank.rank == 0 ? rankColumn.defaultValue : rank.rank.ToString());
                    break;
                case RankColumnType.RankKey:
                    text = string.Format(rankColumn.formatter ?? "{0}",rank.rankKey);
                    break;
                case RankColumnType.RankScore:
                    text = string.Format(rankColumn.formatter ?? "{0}",rank.score.ToString());
                    break;
                case RankColumnType.RankReward:
                    seed = GetRewardForRank(rank);
                    break;
                case RankColumnType.RankScoreAt:
                    // A scoreAt of zero or below shows defaultValue; otherwise it is converted
                    // from UTC to local time and formatted, by default as HH:mm:ss.
                    text = rank.scoreAt <= 0
                        ? rankColumn.defaultValue
                        : rank.scoreAt.ToUtcDateTime().ToLocalTime()
                            .ToString(rankColumn.formatter ?? "HH:mm:ss");
                    break;
            }

            return new Match3DBoardDetailCell.Model()
            {
                text = text,
                seed = seed
            };
        }

        private PropertySeed GetRewardForRank(Rank rank)
        {
            // Each reward's ranks holds an inclusive low/high pair and the first reward containing
            // the rank wins; for example, {4, 10} covers ranks 4 through 10. The result is null
            // when nothing matches.
            return _rankBoardData?.info?.rewards?.FirstOrDefault(reward =>
                reward.ranks[0] <= rank.rank && reward.ranks[1] >= rank.rank)?.seed;
        }

        /// <summary>
        /// Times are milliseconds on the same clock as currentTime: the loop waits one second and
        /// then advances current by 1000 locally, without reading the clock again.
        /// </summary>
        private IEnumerator UpdateTimeCo(long start, long end, long current, RankStatus status, string extraInfo)
        {
            var usersText = extraInfo;
            rankTimeText.Show("");
            // StartFail, Hide and Over show a final message and end; Waiting, Matching and any
            // other status go on to the countdown.
            switch (status)
            {
                case RankStatus.Waiting:
                    rankTimeText.Show("比赛即将开始" + usersText);
                    break;
                case RankStatus.Matching:
                    rankTimeText.Show("比赛进行中" + usersText);
                    break;
                case RankStatus.StartFail:
                    rankTimeText.Show("开赛失败" + usersText);
                    yield break;
                case RankStatus.Hide:
                case RankStatus.Over:
                    rankTimeText.Show("比赛已结束" + usersText);
                    yield break;
            }

            // When start is not before end, no countdown runs and the status text stays.
            if (start < end)
                while (true)
                {
                    // For example, start 10000 and current 4000 shows 6000 ms until the start;
                    // after the start it counts to end, and once current reaches end it shows the
                    // finished text and stops.
                    if (current < start)
                    {
                        var to = (start - current).ToTimeString();
                        // An empty formatted duration is replaced with zero seconds so the label
                        // never shows a blank time.
                        if (to == "") to = "0秒";
                        rankTimeText.Show($"距离开始：{to}{usersText}");
                    }
                    else if (current < end)
                    {
                        var to = (end - current).ToTimeString();
                        if (to == "") to = "0秒";
                        rankTimeText.Show($"距离结束：{to}{usersText}");
                    }
                    else
                    {
                        rankTimeText.Show("比赛已结束" + usersText);
                        yield break;
                    }

                    yield return new WaitForSeconds(1f);
                    current += 1000;
                }
        }
    }
}

/*
 * Presents the match board: a cover page listing either signed-up or not-yet-signed matches, two
 * entry buttons that switch between those groups, and a detail view for the selected match. Cover
 * models for each group are built on first display from the current view model and cached until
 * the next UpdateView. Clicking a cover selects it and refreshes the detail view. Showing the
 * board requires the closeup camera from the camera manager, and hiding disposes it.
 */
using System;
using static System.ArrayExt;
using Cinemachine;
using Components.UI;
using System.Linq;
using System.Threading.Tasks;
using Components.AnimationTool;
using Components.Audio;
using Components.Cam;
using Components.Prop;
using Nornerio.CoreData.Prop;
using UnityEngine;
using UnityEngine.Events;
using Nornerio.Bamboo.Utils;

namespace Components.RankBoard
{
  /// <summary>
  /// Input for the board: currentRank picks the match selected first, and signedData and
  /// unsignedData feed the two cover groups.
  /// </summary>
  [Serializable]
    public class Match3DBoardViewModel
    {
        public bool isShow;
        public MatchViewModel currentRank;
        public MatchViewModel[] signedData;
        public MatchViewModel[] unsignedData;
        public Action<MatchViewModel> onClickSignUp;
        public Func<string, Task<PropertySeed>> getSeed;
        public Action onClose;
    }

    /// <summary>
    /// One match entry; isSignUp puts it in the Signed group and keeps the detail view's info panel
    /// closed.
    /// </summary>
    [Serializable]
    public class MatchViewModel
    {
        public RankBoardData rawData;
        public bool isNew;
        public bool isSignUp;
    }

    public class Match3DBoardView : ModelingView<Match3DBoardViewModel>
    {
        /// <summary>
        /// Undefined is only an input to ShowRankBoardData, which resolves it before choosing a
        /// list.
        /// </summary>
        private enum CoverGroupType
        {
            Undefined,
            Unsigned,
            Signed
        }

        [SerializeField] private CinemachineVirtualCamera closeupCam;
        [SerializeField] private FlagView vSignUpEntry;
        [SerializeField] private FlagView vMyRankEntry;
        [SerializeField] private Animator animSignUpEntry;
        [SerializeField] private Animator animMyRankEntry;
        [SerializeField] private FlagView vClose;
        [SerializeField] private MatchCoverPage coverPage;
        [SerializeField] private MatchCoversFlipHandler flipHandler;
        [SerializeField] private Match3DDetailView detailView;
        [SerializeField] private AudioClip clickAudioClip;

        private Match3DBoardViewModel _model;

        /// <summary>
        /// Per-group caches, reset by UpdateView and filled the first time each group is displayed.
        /// </summary>
        private Match3DCoverView.Model[] _signedCovers;
        private Match3DCoverView.Model[] _unsignedCovers;

        private void Awake()
        {
            flipHandler.Init();
        }

        public override Task UpdateView(Match3DBoardViewModel model)
        {
            _model = model;
            // Clearing the caches makes the next display rebuild covers from the new model.
            _signedCovers = null;
            _unsignedCovers = null;
            flipHandler.SetPage(coverPage);
            ShowOrHide(model.isShow);
            var getSeed = model.getSeed;
            vSignUpEntry.SetSingleListener(() =>
            {
                App.audioPlayer.PlayOneShot(clickAudioClip);
                GA.Report(GADesigns.MatchClickSignUpEntry);
                ShowRankBoardData(CoverGroupType.Unsigned, getSeed);
            });
            vMyRankEntry.SetSingleListener(() =>
            {
                App.audioPlayer.PlayOneShot(clickAudioClip);
                GA.Report(GADesigns.MatchClickMyRankEntry);
                ShowRankBoardData(CoverGroupType.Signed, getSeed);
            });
            vClose.SetSingleListener(() =>
            {
                App.audioPlayer.PlayOneShot(clickAudioClip);
                GA.Report(GADesigns.MatchClickReturn);
                model.onClose?.Invoke();
            });
            // The first group is currentRank's group if one is given; otherwise Undefined becomes
            // Signed when signedData has entries and Unsigned when it does not.
            ShowRankBoardData(model.currentRank == null
                ? CoverGroupType.Undefined
                : model.currentRank.isSignUp
                    ? CoverGroupType.Signed
                    : CoverGroupType.Unsigned, getSeed, model.currentRank);
            return Task.CompletedTask;
        }

        private void ShowOrHide(bool isShow)
        {
            gameObject.SetActive(isShow);
            var closeup = new CameraWithId(CameraPresetHelper.MatchBoardCloseup, closeupCam);
            if (isShow)
                CameraManager.CurrentInstance.Require(closeup);
            else CameraManager.CurrentInstance.Dispose(closeup);
        }

        private void ShowRankBoardData(CoverGroupType groupType,
            Func<string, Task<PropertySeed>> getSeed, MatchViewModel currentRank = null)
        {
            Match3DCoverView.Model[] data = null;
            if (groupType == CoverGroupType.Undefined)
                groupType = _model.signedData.IsNullOrEmpty() ? CoverGroupType.Unsigned : CoverGroupType.Signed;
            switch (groupType)
            {
                case CoverGroupType.Unsigned:
                    _unsignedCovers = _unsignedCovers ?? BuildCoverModels(_model.unsignedData, getSeed);
                    data = _unsignedCovers;
                    break;
                case CoverGroupType.Signed:
                    _signedCovers = _signedCovers ?? BuildCoverModels(_model.signedData, getSeed);
                    data = _signedCovers;
                    break;
                case CoverGroupType.Undefined:
                default:
                    // Undefined never reaches here, since it is resolved above.
                    throw new ArgumentOutOfRangeException(nameof(groupType), groupType, null);
            }

            ShowEntryAnimation(animSignUpEntry, groupType == CoverGroupType.Unsigned);
            ShowEntryAnimation(animMyRankEntry, groupType == CoverGroupType.Signed);
            // Selection falls back to the first cover of the group; an empty group gives null,
            // which clears the detail view.
            var showingData = currentRank ?? data.SafeGetWithDefault(0)?.data;
            coverPage.RefreshData(data);
            coverPage.SetSelected(showingData);
            flipHandler.Refresh();
            RefreshDetailView(showingData);
        }

        private void ShowEntryAnimation(Animator animator, bool isActive)
        {
            animator.SetBool(AnimatorHash.Show, isActive);
        }

        private void RefreshDetailView(MatchViewModel data)
        {
            // A null selection sends an empty model so the detail view keeps nothing from the
            // previous match.
            if (data == null)
            {
                detailView.UpdateView(new Match3DDetailView.Model());
                return;
            }

            // infoPanel is the opposite of signed, so only unsigned matches open the info panel.
            detailView.UpdateView(new Match3DDetailView.Model
            {
                rankBoardData = data.rawData,
                currentTime = App.database.NowMsInPropSvr,
                signed = data.isSignUp,
                infoPanel = !data.isSignUp,
                getSeed = _model.getSeed
            });
        }

        private Match3DCoverView.Model[] BuildCoverModels(MatchViewModel[] data,
            Func<string, Task<PropertySeed>> getSeedFunc)
        {
            // Each cover click repeats the select, flip-refresh and detail sequence for its own
            // match; null data gives an empty array.
            var models = data?.Select(d => new Match3DCoverView.Model
                {
                    data = d,
                    onClickCover = model =>
                    {
                        coverPage.SetSelected(model);
                        flipHandler.Refresh();
                        RefreshDetailView(model);
                    },
                    onClickSignUp = _model.onClickSignUp,
                    getSeed = getSeedFunc
                })
                .ToArray();
            return models ?? new Match3DCoverView.Model[] { };
        }

        /// <summary>
        /// 对奖励列表进行排序
        /// 排序键值：SortIndex，appearance。
        /// 判断依据：SortIndex有无不一致。
        /// 如果不一致，优先按照SortIndex逆序排序。如果SortIndex一致，按照appearance的字典序进行排序。
        /// </summary>
        internal static PropertyReward[] SortSingleRankRewards(PropertyReward[] rewards)
        {
            // Checks whether any sortIndex differs from the first; an empty array returns false
            // without calling First and yields an empty result.
            bool areSortIndexDiff =
                rewards.Aggregate(false, (diff, reward) =>
                    diff || reward.sortIndex != rewards.First().sortIndex);
            // Differing indices sort descending by negation, so sortIndex 1, 3, 2 becomes 3, 2, 1,
            // and OrderBy keeps equal indices in input order; when all indices match, rewards sort
            // by their appearance Body.
            var sortedRewards = areSortIndexDiff
                ? rewards.OrderBy(x => -x.sortIndex)
                : rewards.OrderBy(x => PropAppearance.GetOrBuildAppearance(x).Body);
            return sortedRewards.ToArray();
        }
    }
}

/*
 * Fills one match's cover card from a MatchViewModel and swaps in a downloaded background when the
 * download finishes. The card shows the title, period text, effect-level styling, a status tag, a
 * countdown, sign-up counts, the player's rank and the rewards. If the player has signed up, the
 * countdown title and end time come from the rank status. If not, they come from the sign-up
 * status, judged against the server time in App.database. Button listeners call back through the
 * Model's delegates, and _updateVersion ties each download result to the call that started it.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Components.Prop.Extension;
using Components.ResourceProvider;
using DG.Tweening;
using Nornerio.CoreData.Prop;
using UniRx.Async;
using UnityEngine;
using UnityEngine.Events;
using ViewComponents.Data;

namespace Components.RankBoard
{
    public class Match3DCoverView : MonoBehaviour
    {
        [SerializeField]
        private Components.UI.FlagView titleText;
        [SerializeField]
        private Components.UI.FlagView periodNumText;
        [SerializeField]
        private CountdownBoardView countdownBoardView;
        [SerializeField]
        private Components.UI.FlagView coverBtn;
        [SerializeField]
        private Components.UI.FlagView signUpBtn;

        [SerializeField]
        private AudioClip clickAudioClip;

        [SerializeField]
        private Components.UI.FlagView bgImage;

        [SerializeField]
        private RankBoardAppearanceConfig rankBoardAppearanceConfig;

        [SerializeField]
        private RankBoardItemEffectLevelConfig rankBoardItemEffectLevelConfig;

        [SerializeField]
        private Components.UI.FlagView rankText;

        [SerializeField]
        private Components.UI.FlagView totalUsersCountView;

        [SerializeField]
        private GameObject newSignableMark;

        [SerializeField]
        private GameObject matchQuatoTip;

        [SerializeField]
        private Components.UI.FlagView titleBG;

        [SerializeField]
        private StarLevelView starLevel;

        [SerializeField]
        private Components.UI.FlagView badge;

        [SerializeField]
        private Components.UI.FlagView finishTag;

        [SerializeField]
        private Match3DBoardCoverRewardHubView rewardHubView;

        private Coroutine updateTimeCo;

        /// <summary>
        /// Incremented on every UpdateView. A call whose number no longer matches after its await
        /// drops its result, so a slower download for an older match cannot overwrite the newer
        /// background.
        /// </summary>
        private int _updateVersion;

        /// <summary>
        /// Input for UpdateView. onClickCover and onClickSignUp receive this same match from the
        /// button listeners, and getSeed is passed on to the reward hub.
        /// </summary>
        [Serializable]
        public class Model
        {
            public MatchViewModel  data;
            public Action<MatchViewModel> onClickCover;
            public Action<MatchViewModel> onClickSignUp;
            public Func<string, Task<PropertySeed>> getSeed;
        }

        /// <summary>
        /// Fills the whole cover from one match. It is async void, so a second call can start
        /// before the first call's image download finishes, and only the latest call sets the
        /// background.
        /// </summary>
        public async void UpdateView(Model model)
        {
            var version = ++_updateVersion;
            var match = model.data;
            var data = match.rawData;
            var info = data.info;
            var board = data.board;
            string ranktitle;
            int periodnum;
            // A rank name that parses as a period name shows only the parsed title; otherwise the
            // raw name is shown. The parsed period number is not used here.
            if (RankBoardUtil.ParsePeriodRankName(info.rankName, out ranktitle, out periodnum))
            {
                titleText.Show(ranktitle, false);
            }
            else
            {
                titleText.Show(info.rankName, false);
            }
            // The short description sets both the text and the visibility, so a null, empty or
            // whitespace description hides the field.
            periodNumText.Show(info.shortDescription, false).Show(!string.IsNullOrWhiteSpace(info.shortDescription));
            // This configured material is shown at once and is also the fallback handed to the
            // image download below.
            var material = rankBoardAppearanceConfig.GetAppearance(info.appearance).bgMaterial;
            bgImage.Show(material);

            newSignableMark.SetActive(match.isNew);

            ShowEffectLevel(info.effectLevel);
            // These defaults remain when no case sets them, as with a hidden rank or closed
            // sign-up: an empty title, end time 0 and no tag. The sign-up controls stay hidden
            // unless the Opened case sets showDownTime.
            var showDownTime = false;
            var title = "";
            long endTime = 0L;
            bool showFinish = false;
            string tag = null;

            if (match.isSignUp)
            {
                switch (info.rankStatus)
                {
                    case RankStatus.Hide:
                        break;
                    case RankStatus.Waiting:
                        title = "即将开始";
                        endTime = info.startTime;
                        break;
                    case RankStatus.Matching:
                        title = "距离结束";
                        endTime = info.endTime;
                        // A signed-up player who has failed gets the finish tag while the
                        // countdown to the match end keeps running.
                        if (data.HasFailed)
                        {
                            showFinish = true;
                            tag = "被淘汰";
                        }

                        break;
                    case RankStatus.StartFail:
                        title = "开赛失败";
                        endTime = 0;
                        showFinish = true;
                        tag = title;
                        break;
                    case RankStatus.Over:
                        title = "比赛已结束";
                        endTime = 0;
                        showFinish = true;
                        tag = title;
                        break;
                    default:
                        throw new ArgumentOutOfRangeException();
                }
            }
            else
            {
                switch (data.GetSignUpStatus(App.database.NowMsInPropSvr))
                {
                    case SignUpStatus.Opened:
                        title = "报名距离结束";
                        // A sign-up end time of 0 means unset, so the match end time is used
                        // instead.
                        endTime = info.signEndTime == 0L ? info.endTime : info.signEndTime;
                        showDownTime = true;
                        break;
                    case SignUpStatus.Waiting:
                        title = "报名即将开始";
                        endTime = info.signStartTime;
                        break;
                    case SignUpStatus.Closed:
                        break;
                    default:
                        throw new ArgumentOutOfRangeException();
                }

            }

            int totalUsers = board.totalUsers;
            // The count shows only while sign-up is open and at least one user exists. With a
            // quota it reads as count/quota with the count in yellow, for example 12/50; without
            // one it is the bare count.
            totalUsersCountView.Show(showDownTime && totalUsers > 0, -1)
                .Show(info.matchQuota > 0
                    ? $"{ColorString.ColorRichText((totalUsers).ToString(), Color.yellow)}/{info.matchQuota}"
                    : totalUsers.ToString(), false);

            matchQuatoTip.SetActive(showDownTime && info.matchQuota > 0);
            finishTag.Show(showFinish).Show(tag, false);

            signUpBtn.SetSingleListener(() =>
            {
                App.audioPlayer.PlayOneShot(clickAudioClip);
                GA.Report(GADesigns.MatchClickSignUpBtn);
                model.onClickSignUp(match);
            }).Show(showDownTime);

            // Time left is the end time minus the server's current time in milliseconds. Cases
            // that leave endTime at 0 therefore pass a negative value.
            countdownBoardView.UpdateView(new CountdownBoardView.Model()
            {
                title = title,
                countdownInMS = endTime - App.database.NowMsInPropSvr
            });

            coverBtn.SetSingleListener(() =>
            {
                App.audioPlayer.PlayOneShot(clickAudioClip);
                GA.Report(GADesigns.MatchClickCover);
                model.onClickCover(match);
            });
            // The rank text is hidden when there is no rank entry. The != false check sends a null
            // entry to the off-board text, so "我的排名" appears only when isNotOnBoard is exactly
            // false.
            rankText.Show(model.data.rawData.myRank != null,-1).Show(model.data.rawData.myRank?.isNotOnBoard != false ? "未上榜" : $"我的排名 {model.data.rawData.myRank.rank}");
            
            // Rewards without a seedId are dropped; a null reward list reaches the hub as null,
            // not as an empty array.
            rewardHubView.UpdateView(info.rewards?.Where(x => x.seedId != null).ToArray(), model.getSeed,info.boardShowReward);
            var materialFromUrl = await _webImageDownloader.GetMaterialFromUrl(_materialCacheMgr, material, info.appearanceImageUrl);
            if (version != _updateVersion) return;
            Color bgColor = default(Color);
            // A tint is applied only when the download returned a material other than the fallback
            // and the hex color parses. The tinted copy is cached under an MD5 of URL plus color,
            // so one image with two colors gives two cached materials.
            if (material != materialFromUrl && !string.IsNullOrEmpty(info.boardBackgroundColor) && ColorString.Hex2Color(info.boardBackgroundColor, out bgColor))
            {
                materialFromUrl = _materialCacheMgr.GetCachedMat(GameBase.MD5Standard.ToMD5Str($"{info.appearanceImageUrl}{info.boardBackgroundColor}"), () => new Material(materialFromUrl) { color = bgColor } );
            }
            bgImage.Show(materialFromUrl);
        }
        /// <summary>
        /// Applies the effect level's config: its color on the title background, its star count,
        /// and its badge material. The badge is hidden when the config has no material.
        /// </summary>
        private void ShowEffectLevel(long level)
        {
            var config = rankBoardItemEffectLevelConfig.GetConfig(level);
            titleBG.Show(config.rankItemColor);
            starLevel.UpdateView(config.starLevel);
            badge.Show(config.badgeMaterial != null,-1).Show(config.badgeMaterial);
        }
        private WebImageDownloader _webImageDownloader = new WebImageDownloader();
        private MaterialCacheMgr _materialCacheMgr = MaterialCacheMgr.Get("Match3DCoverView");
    }
}

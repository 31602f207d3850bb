/*
 * Fills the final-ranking popup from a Model: the rank name with an optional period, the player's
 * rank text, a reward list or an empty-reward state, and an optional share button. Sharing hands
 * two callbacks to model.onClickShare. The first switches the screen into a share layout with the
 * watermark, the share background color and hideOnShareObjs hidden; the second restores it. Unlike
 * CommonRankEventView, UpdateView completes immediately rather than waiting for the popup to
 * close.
 */
using System;
using System.Collections;
using System.Linq;
using System.Threading.Tasks;
using Components.Prop;
using Components.Prop.View;
using Components.UI;
using Components.UIAnimation;
using Nornerio.CoreData.Prop;
using UnityEngine;
using UnityEngine.UI;

namespace Components.RankBoard
{
    public class FinalRankEventView : ModelingView<FinalRankEventView.Model>
    {
        [SerializeField] private FlagView closeBtn;
        [SerializeField] private FlagView detailBtn;
        [SerializeField] private FlagView shareBtn;

        [SerializeField] private Text rankNameText;
        [SerializeField] private Text periodNumText;
        [SerializeField] private GameObject periodGO;
        [SerializeField] private Text myRankText;

        [SerializeField] private GameObject hasRewardGO;
        [SerializeField] private GameObject noneRewardGO;
        [SerializeField] private PropRewardListView propRewardListView;

        [SerializeField] private UIAnimationPlaylist uiAnimationPlaylist;

        [SerializeField] private GameObject shareWaterMark;
        [SerializeField] private RawImage bgCover;
        [SerializeField] private Color bgCoverColorOnShare;
        [SerializeField] private GameObject[] hideOnShareObjs;

        void OnEnable()
        {
            // The intro animation replays every time the popup is enabled, not only on the first
            // show.
            uiAnimationPlaylist.Play();
        }

        void Start()
        {
            closeBtn.SetSingleListener(() => { gameObject.SetActive(false); });
        }

        // 不是通用RankView，是终榜特有界面
        public override Task UpdateView(Model model)
        {
            gameObject.SetActive(true);

            detailBtn.SetSingleListener(() =>
            {
                gameObject.SetActive(false);
                model.onClickRankBoard?.Invoke();
            });

            if (RankBoardUtil.ParsePeriodRankName(model.rankName, out var rankName, out var periodNum))
            {
                rankNameText.text = rankName;
                periodNumText.text = $"第{periodNum}期";
                periodGO.SetActive(true);
            }
            else
            {
                rankNameText.text = model.rankName;
                periodGO.SetActive(false);
            }

            // A myRank of 0 or below shows the unranked text; for example, 12 shows 第12名.
            if (model.myRank > 0)
            {
                myRankText.text = $"第{model.myRank}名";
            }
            else
            {
                myRankText.text = "未上榜";
            }

            // A null rewardSeed selects the no-reward panel; otherwise the reward list is built
            // from rewardSeed.rewards.
            if (model.rewardSeed == null)
            {
                hasRewardGO.SetActive(false);
                noneRewardGO.SetActive(true);
            }
            else
            {
                hasRewardGO.SetActive(true);
                noneRewardGO.SetActive(false);

                // Each reward in the seed becomes one RewardItem with weight 1, in the seed's
                // order.
                propRewardListView.UpdateModel(new PropRewardListModel
                {
                    isShow = true,
                    datas = model.rewardSeed.rewards.Select<PropertyReward, IPropViewItem>((x) =>
                    {
                        return new RewardItem
                        {
                            reward = x,
                            weight = 1
                        };
                    }).ToArray()
                });
            }

            // The watermark is turned off and the share-hidden objects back on at each update, so
            // a reused popup starts in its normal layout.
            shareWaterMark.SetActive(false);

            hideOnShareObjs.ForEach((x) => x.SetActive(true)); // 恢复

            if (model.isAllowShare)
            {
                shareBtn.gameObject.SetActive(true);
                shareBtn.SetSingleListener(() =>
                {
                    // The background color is captured at click time so the onFinish callback can
                    // put it back after the share color was applied.
                    var oldBgCoverColor = bgCover.color;

                    // onClickShare receives the switch-to-share callback first and the restore
                    // callback second; the caller decides when each one runs.
                    model.onClickShare(
                        // onShare
                        () =>
                        {
                            shareWaterMark.SetActive(true);
                            hideOnShareObjs.ForEach((x) => x.SetActive(false));
                            bgCover.color = bgCoverColorOnShare;
                        },
                        // onFinish
                        () =>
                        {
                            // Restoring also leaves the reward panel hidden, whatever it showed
                            // before sharing.
                            hasRewardGO.SetActive(false);
                            bgCover.color = oldBgCoverColor;
                            shareWaterMark.SetActive(false);
                            hideOnShareObjs.ForEach((x) => x.SetActive(true));
                        });
                });
            }
            else
            {
                shareBtn.gameObject.SetActive(false);
            }

            return Task.CompletedTask;
        }

        IEnumerator DelayCall(int frameCount, Action callback)
        {
            for (int i = 0; i < frameCount; i++)
            {
                yield return null;
            }

            callback();
        }

        [Serializable]
        public class Model
        {
            public string rankName;
            public long myRank; // 小于1表示未上榜
            public PropertySeed rewardSeed; // 获得的奖励，空则表示没获得奖励。
            public Action onClickRankBoard;
            /// <summary>
            /// Takes the onShare and onFinish callbacks built in UpdateView.
            /// </summary>
            public Action<Action, Action> onClickShare;
            public bool isAllowShare;
        }
    }
}

/*
 * Shows a dice prop whose count texts give the number of rewards its lottery reward draws, or a
 * question mark when no count is set.
 */
using System.Linq;
using Nornerio.Bamboo;
using Nornerio.CoreData.Prop;
using UnityEngine;

namespace Components.Prop.View
{
    public class DicePropView : PropAndRewardObject
    {
        [Header("随机奖励数量")]
        public TextMesh[] countTexts;
        protected override void UpdateAppr(PropertyAppearance appr)
        {
            // The base is not called, so only the texts are reset here.
            ResetTexts();
        }

        protected override void UpdateRewardAppr(PropertyReward reward)
        {
            base.UpdateRewardAppr(reward);
            if (reward.type == PropertyRewardType.lottery)
            {
                SetLotteryRewardCount(reward.LotteryRewardCount);
            }
        }

        protected override void UpdatePropAppr(Property prop)
        {
            // Only the first lottery reward counts, and a property without one keeps its texts as
            // they are; the base is not called.
            var reward = prop.rewards.FirstOrDefault(r => r.type == PropertyRewardType.lottery);
            if (reward != null)
            {
                UpdateRewardAppr(reward);
            }
        }

        private void ResetTexts()
        {
            countTexts.ForEach((x) =>
            {
                x.text = "?";
            });
        }

        private void SetLotteryRewardCount(int num)
        {
            countTexts.ForEach((x) =>
            {
                x.text = num.ToString();
            });
        }
    }
}

/*
 * Shows a red packet amount in a TextMesh, with a non-empty appearance description taking
 * priority: UpdateAppr writes the description or clears the text, while the prop and reward paths
 * return early when a description exists and otherwise write the formatted amount.
 */
using System.Linq;
using Nornerio.CoreData.Prop;
using UnityEngine;

namespace Components.Prop.View
{
    public class RedPacketPropView : MonoBehaviour, IPropRenderer, IRewardRenderer, IApprRenderer
    {
        public string formatStr = "{0:0.##}元";
        public TextMesh moneyText = null;
        

        void IApprRenderer.UpdateAppr(PropertyAppearance appr)
        {
            RenderByAppr(appr);
        }

        /// <summary>
        /// A present description means the appearance path owns the text, so the amount paths must
        /// not overwrite it.
        /// </summary>
        bool CanRenderByAppr(PropertyAppearance appr)
        {
            return !string.IsNullOrEmpty(appr.Description);
        }

        private void RenderByAppr(PropertyAppearance appr)
        {
            if (CanRenderByAppr(appr))
            {
                moneyText.text = appr.Description;
                return;
            }
            ResetMoneyText();
        }

        void ResetMoneyText()
        {
            moneyText.text = string.Empty;
        }

        void SetRedPacketAmount(PropertyReward reward)
        {
            var amount = reward.redPacketAmount;
            // The amount is divided by 100 before formatting; with the default format 1250 becomes
            // 12.5元 and 1000 becomes 10元.
            var showAmount = string.Format(formatStr, amount / 100d);
            moneyText.text = showAmount;
        }

        void IPropRenderer.UpdatePropAppr(Property prop)
        {
            if (CanRenderByAppr(prop.Appearance))
            {
                return;
            }

            ResetMoneyText();
            // Only the first redPacket reward is shown; with none the text stays cleared.
            var firstRedPacketReward = prop.rewards.FirstOrDefault(r => r.type == PropertyRewardType.redPacket);
            if (firstRedPacketReward != null)
            {
                SetRedPacketAmount(firstRedPacketReward);
            }
        }

        void IRewardRenderer.UpdateRewardAppr(PropertyReward reward)
        {
            if (CanRenderByAppr(reward.Appearance))
            {
                return;
            }

            ResetMoneyText();
            SetRedPacketAmount(reward);
        }
    }
}

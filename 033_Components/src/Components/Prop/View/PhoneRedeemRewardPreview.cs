/*
 * Previews a phone-credit prop. Its telephone-charge reward's amount is written as a price on text
 * meshes, and the appearance's hex color tints the mesh's _MaskColor.
 */
using Nornerio.CoreData.Prop;
using System.Linq;
using UnityEngine;
using ViewComponents.Data;

namespace Components.Prop.View
{
    public class PhoneRedeemRewardPreview : PropAndRewardObject
    {
        /// <summary>
        /// The amount is divided by 100 before formatting, so 1050 prints as 10.5￥ and 1999 as
        /// 19.99￥.
        /// </summary>
        public string formatStr = "{0:0.##}￥";
        public TextMesh[] redeemPriceTexts;
        public MeshRenderer meshRenderer;
        protected override void UpdatePropAppr(Property prop)
        {
            base.UpdatePropAppr(prop);
            // Only the first telephone-charge reward sets the price; without one the texts are not
            // written here.
            var reward = prop.rewards.FirstOrDefault(i => i.type == PropertyRewardType.telephoneCharge);
            if (reward != null)
            {
                UpdateRewardAppr(reward);
            }
        }

        protected override void UpdateAppr(PropertyAppearance appr)
        {
            ResetRedeemPriceTexts();
            SetColor(appr.Color);
        }
        void ResetRedeemPriceTexts()
        {
            foreach (var item in redeemPriceTexts)
            {
                item.text = string.Empty;
            }
        }

        protected override void UpdateRewardAppr(PropertyReward propertyReward)
        {
            var str = string.Format(formatStr, propertyReward.phoneRedeemAmout / 100d);
            foreach (var item in redeemPriceTexts)
            {
                item.text = str;
            }
        }

        void SetColor(string colorValueStr)
        {
            if (!string.IsNullOrEmpty(colorValueStr) && ColorString.Hex2Color(colorValueStr, out var value))
            {
                // Reading material makes an instance for this renderer only, and an empty or
                // unparsable color leaves it unchanged.
                var mat = meshRenderer.material;
                if (mat.GetColor("_MaskColor") != value)
                {
                    mat.SetColor("_MaskColor", value);
                }
            }
        }
    }
}

/*
 * Fills one item of the chat prop list in one of two modes. A seed for sale shows its price and a
 * buy button, and an owned prop shows its count and a use button. Each mode switches between the
 * seedGOs and propGOs groups. The 3D appearance is created only on the first ShowUI call, and
 * later calls keep it, even for a different seed or prop.
 */
using System;
using Components.Prop;
using Components.Prop.View;
using Components.UI;
using Nornerio.CoreData.Prop;
using UnityEngine;
using UnityEngine.Events;

namespace Common
{
    public class TrashTalkSeedButton : MonoBehaviour
    {
        public Transform propRoot;
        public ScrollRect3DMask[] scrollRect3DMasks;
        public PropAndRewardObjectConfig propAndRewardObjectConfig;
        public SeedPriceDetailView vSeedPriceDetail;
        public FlagView vPropCount;
        public FlagView vButton;

        public GameObject[] seedGOs;
        public GameObject[] propGOs;

        /// <summary>
        /// Set by the first ShowUI call; it keeps later calls from creating a second appearance
        /// under propRoot.
        /// </summary>
        private bool inited;

        public void ShowUI(PropertySeed seed, Action<PropertySeed> onSeedBuyClicked)
        {
            if (!inited)
            {
                propAndRewardObjectConfig.CreateAppearance(seed.Appearance, propRoot, false);
            }
            inited = true;
            vSeedPriceDetail.ShowPriceDetail(seed);
            // The button shows the seed's name, and clicking it passes this seed to the buy
            // callback.
            vButton.Show(seed.name).SetSingleListener(() => onSeedBuyClicked(seed));
            seedGOs.ForEach(go => go.SetActive(true));
            propGOs.ForEach(go => go.SetActive(false));
        }

        public void ShowUI(Property prop, int count, Action<Property> onPropUseClicked)
        {
            if (!inited)
            {
                propAndRewardObjectConfig.CreateAppearance(prop.Appearance, propRoot, false);
            }
            inited = true;
            // The owned count is shown as plain text.
            vPropCount.Show($"{count}", true);
            // Prop mode hides the price view.
            vSeedPriceDetail.gameObject.SetActive(false);
            vButton.Show(prop.name).SetSingleListener(() => onPropUseClicked(prop));
            seedGOs.ForEach(go => go.SetActive(false));
            propGOs.ForEach(go => go.SetActive(true));
        }
    }
}

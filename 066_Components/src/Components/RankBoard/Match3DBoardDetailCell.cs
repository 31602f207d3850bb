/*
 * Renders one cell of a rank reward detail table as text, as a prop built from a seed, or as a
 * reward item. The prop overloads clear the appearance root before building and hide the prop root
 * on null input. They show the name only when the optional name label is assigned.
 */
using System;
using Components.Attributes;
using Components.Prop;
using Components.Prop.Extension;
using Components.UI;
using Nornerio.CoreData.Prop;
using UnityEngine;

namespace Components.RankBoard
{
    public class Match3DBoardDetailCell:MonoBehaviour
    {
        [SerializeField] private FlagView cellText;
        [SerializeField] private PropAndRewardObjectConfig config;
        [SerializeField] private Transform propRoot;
        [SerializeField] private Transform propAppearanceRoot;
        /// <summary>
        /// Optional label; the prop overloads skip naming when it is unassigned.
        /// </summary>
        [SerializeField] [AllowNone] private FlagView propNameText;

        public void Show(string text)
        {
            cellText.Show(text, true);
        }

        public void Show(PropertySeed propertySeed)
        {
            propAppearanceRoot.DestroyAllChildren();
            if (propertySeed == null)
            {
                propRoot.gameObject.SetActive(false);
                return;
            }
            config.CreateProp(propertySeed,propAppearanceRoot);
            if (propNameText != null)
            {
                propNameText.Show(propertySeed.name,false);
            }
            propRoot.gameObject.SetActive(true);
        }

        public void Show(PropertyReward reward)
        {
            propAppearanceRoot.DestroyAllChildren();
            if (reward == null)
            {
                propRoot.gameObject.SetActive(false);
                return;
            }
            config.CreateReward(reward,propAppearanceRoot);
            if (propNameText != null)
            {
                propNameText.Show(reward.GetName(),false);
            }
            propRoot.gameObject.SetActive(true);
        }

        /// <summary>
        /// Carries the cell content; Show(Model) uses only one of its fields.
        /// </summary>
        [Serializable]
        public struct Model
        {
            public string text;
            public PropertySeed seed;
            public PropertyReward reward;
        }

        /// <summary>
        /// Priority is seed, then reward, then text: a model with both a seed and a reward shows
        /// the seed, and one with neither passes its text through even if it is null.
        /// </summary>
        public void Show(Model model)
        {
            if (model.seed != null)
            {
                Show(model.seed);
                return;
            }
            if (model.reward != null)
            {
                Show(model.reward);
                return;
            }
            Show(model.text);
        }
    }
}

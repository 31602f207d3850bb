/*
 * Shows one reward: the config creates the reward object under rewardRoot, and the reward's name
 * is set as wrapped 3D text.
 */
using System.Threading.Tasks;
using Components.Prop;
using Components.Prop.Extension;
using Components.Prop.Fonts;
using Components.Prop.Fonts._3DText;
using Nornerio.CoreData.Prop;
using UnityEngine;

namespace Components.RankBoard
{
    public class Match3DInfoRewardItemView : ModelingView<PropertyReward>
    {
        [SerializeField] private int descriptionMaxLenght = 10;
        [SerializeField] private PropAndRewardObjectConfig config;
        [SerializeField] private GameObject rewardRoot;
        [SerializeField] private TextMeshLinesWrapper rewardNameTM;
        public override Task UpdateView(PropertyReward reward)
        {
            config.CreateReward(reward, rewardRoot.transform);
            string name = reward.GetName();
            // Names longer than the limit are cut; with the default of 10, a 14-character name
            // keeps its first 10. A null name is passed through unchanged.
            if (name != null && name.Length > descriptionMaxLenght)
            {
                name = name.Substring(0, descriptionMaxLenght);
            }
            rewardNameTM.SetTextMeshWithWrap(name);
            return Task.CompletedTask;
        }

        /// <summary>
        /// Shows or hides only the name label; the reward object stays as it is.
        /// </summary>
        internal void SetRewardNameTMActive(bool active)
        {
            rewardNameTM.gameObject.SetActive(active);
        }
    }
}

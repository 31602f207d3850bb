/*
 * Lays out one reward icon per rank reward on a board cover, capped at the number of configured
 * slots. UpdateView clears earlier icons and resolves each seed id through the supplied getSeed
 * delegate. It then keeps the first entry of each seed's sorted rewards and instantiates the item
 * prefab at the matching slot position and scale.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Components.Prop;
using Nornerio.CoreData.Prop;
using UnityEngine;

namespace Components.RankBoard
{
    public class Match3DBoardCoverRewardHubView:MonoBehaviour
    {
        /// <summary>
        /// Slot positions; their count caps how many rewards are shown, and scale needs an entry
        /// for each slot used.
        /// </summary>
        [SerializeField] private Vector3[] rewardsPosition;
        [SerializeField] private Vector3[] scale;
        [SerializeField] private Match3DInfoRewardItemView rewardItemPrefab;
        private List<Match3DInfoRewardItemView> _rewardItems = new List<Match3DInfoRewardItemView>(); 

        internal async void UpdateView(RankReward[] matchRewards,Func<string,Task<PropertySeed>> getSeed,bool show)
        {
            // Clearing first means a null list or show set to false leaves the cover empty.
            DestroyRewards();
            if (matchRewards == null||!show)
            {
                return;
            }

            // With 5 rewards and 3 slots only 3 seeds are requested; the lookups run together and
            // the results keep input order.
            var seeds=await Task.WhenAll(matchRewards.Copy(Math.Min(rewardsPosition.Length, matchRewards.Length)).Select(x=>getSeed(x.seedId)).ToArray());

            var needDisplayedRewards = seeds.Select(x =>
                Match3DBoardView.SortSingleRankRewards(((Property) x).rewards).First()).ToArray();

            for(var i=0;i<needDisplayedRewards.Length;++i)
            {

                var rewardItem = Instantiate(rewardItemPrefab,transform);
                rewardItem.SetRewardNameTMActive(false);
                
                await rewardItem.UpdateView(needDisplayedRewards[i]);
                var tf = rewardItem.transform;
                tf.localPosition = rewardsPosition[i];
                tf.localScale = scale[i];
                _rewardItems.Add(rewardItem);
            }
            
        }
        
        private void DestroyRewards()
        {
            foreach (var reward in _rewardItems)
            {
                DestroyImmediate(reward.gameObject);
            }
            _rewardItems = new List<Match3DInfoRewardItemView>();
        }
        
    }
}

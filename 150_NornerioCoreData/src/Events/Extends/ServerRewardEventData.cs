/*
 * Announces a reward: an effect level, a tip text, the hyperlink it came from, and an array of
 * PropertyReward items as its content.
 */
using Nornerio.CoreData.Events;
using Nornerio.CoreData.Hyperlink;
using Nornerio.CoreData.Pattern;
using Nornerio.CoreData.Prop;

namespace Nornerio.CoreData.Events.Extends
{
    public class ServerRewardEventData : ServerEventData
    {
        [CommField("reward/effect-level")]
        public long RewardEffectLevel;

        [CommField("reward/tips")]
        public string RewardTips;
        
        [CommField("reward/from")] 
        public IHyperlink RewardFrom;

        [CommField("reward/content")]
        public PropertyReward[] RewardContent;


    }
}

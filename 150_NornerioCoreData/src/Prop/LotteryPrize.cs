/*
 * Serializable prize entry pairing a double weight with the PropertyReward array it grants, both
 * in the Basic pull group.
 */
using System;
using Nornerio.CoreData.Pattern;

namespace Nornerio.CoreData.Prop {
	[Serializable]
	public class LotteryPrize {
		[CommField("prize/weight", null, PullGroup.Basic)] public double weight;
		[CommField("prize/rewards", null, PullGroup.Basic)] public PropertyReward[] rewards;
	}
}

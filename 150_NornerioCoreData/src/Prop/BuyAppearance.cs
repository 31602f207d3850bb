/*
 * Serializable display settings for a buy option: a show flag, the PayChannel used, and the tip's
 * icon and text, all in the Basic pull group.
 */
using System;
using Nornerio.CoreData.Pattern;
using Nornerio.CoreData.Pay;

namespace Nornerio.CoreData.Prop {
	[Serializable]
	public class BuyAppearance {
		[CommField("buy-appearance/is-show", null, PullGroup.Basic)] public bool IsShow;
		[CommField("buy-appearance/channel", null, PullGroup.Basic)] public PayChannel PayChannel;
		[CommField("buy-appearance/tip-icon", null, PullGroup.Basic)] public string TipIcon;
		[CommField("buy-appearance/tip-text", null, PullGroup.Basic)] public string TipText;
	}
}

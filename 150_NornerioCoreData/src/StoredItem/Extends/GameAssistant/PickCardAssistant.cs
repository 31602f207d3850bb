/*
 * Private pull-group switches for the pick-card assistant, each a bool whose key ends in a
 * question mark; UserGameAssistantItemSeed nests one of these.
 */
using Nornerio.CoreData.Pattern;

namespace Nornerio.CoreData.StoredItem.Extends.GameAssistant {
	public class PickCardAssistant {
		[CommField("pick-card-assistant/enable?", null, PullGroup.Private)]
		public bool IsEnable;

		[CommField("pick-card-assistant/group-selection?", null, PullGroup.Private)]
		public bool IsGroupSelection;

		/// <summary>
		/// Leading and following turns have separate group-first switches, so each can be set
		/// independently.
		/// </summary>
		[CommField("pick-card-assistant/group-first-leading?", null, PullGroup.Private)]
		public bool IsGroupFirstWhenLeading;

		[CommField("pick-card-assistant/group-first-following?", null, PullGroup.Private)]
		public bool IsGroupFirstWhenFollowing;

		[CommField("pick-card-assistant/avoid-rare?", null, PullGroup.Private)]
		public bool IsAvoidRareCards;

		[CommField("pick-card-assistant/sliding-update-picked?", null, PullGroup.Private)]
		public bool IsSlidingUpdatePicked;
	}
}

/*
 * Item seed carrying the assistant's GameAssistantFeatures value together with nested
 * PickCardAssistant settings, both in the Private pull group.
 */
using Nornerio.CoreData.Pattern;
using Nornerio.CoreData.StoredItem.UserItemSeed;

namespace Nornerio.CoreData.StoredItem.Extends.GameAssistant {
	public class UserGameAssistantItemSeed : AUserItemSeed {
		[CommField("game-assistant/feature", null, PullGroup.Private)]
		public GameAssistantFeatures Feature;

		/// <summary>
		/// Not initialized here, so it stays null until assigned or filled in.
		/// </summary>
		[CommField("game-assistant/pick-card", null, PullGroup.Private)]
		public PickCardAssistant PickCard;
	}
}

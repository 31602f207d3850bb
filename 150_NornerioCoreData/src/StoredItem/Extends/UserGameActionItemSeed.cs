/*
 * Serializable item seed naming a game-action scene and an action, both Public.
 */
using System;
using Nornerio.CoreData.Pattern;
using Nornerio.CoreData.StoredItem.Extends.GameAction;
using Nornerio.CoreData.StoredItem.UserItemSeed;

namespace Nornerio.CoreData.StoredItem.Extends {
	[Serializable]
	public class UserGameActionItemSeed : AUserItemSeed {
		/// <summary>
		/// The CommField default for both fields is the enum's None member rather than null, unlike
		/// the defaults of the neighboring seeds.
		/// </summary>
		[CommField("game-action/scene", StoredGameActionScene.None, PullGroup.Public)] public StoredGameActionScene GameActionSceneId;
		[CommField("game-action/action", StoredGameAction.None, PullGroup.Public)] public StoredGameAction GameActionActionId;
	}
}

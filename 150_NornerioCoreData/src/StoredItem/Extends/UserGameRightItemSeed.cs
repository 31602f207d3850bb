/*
 * Serializable seed holding a ServerGameType and a server name, both Private; game/type is the
 * same key GameStoredItem uses for its game type.
 */
using System;
using Nornerio.CoreData.Pattern;
using Nornerio.CoreData.StoredItem.UserItemSeed;
using Nornerio.CoreData.Games;

namespace Nornerio.CoreData.StoredItem.Extends {
	[Serializable]
	public class UserGameRightItemSeed : AUserItemSeed {
		[CommField("game/type", null, PullGroup.Private)] public ServerGameType GameType;
		[CommField("server/name", null, PullGroup.Private)] public string ServerName;
	}
}

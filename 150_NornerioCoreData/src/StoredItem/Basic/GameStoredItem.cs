/*
 * Plain record of one game score: its id, the long score value and the ServerGameType it belongs
 * to, each keyed in the Basic group.
 */
using Nornerio.CoreData.Pattern;
using Nornerio.CoreData.Games;

namespace Nornerio.CoreData.StoredItem.Basic {
	public class GameStoredItem {
		[CommField("game/score-id", null, PullGroup.Basic)] public string id;
		[CommField("game/score", null, PullGroup.Basic)] public long score;
		[CommField("game/type", null, PullGroup.Basic)] public ServerGameType gameType;
	}
}

/*
 * Restricts where a prop applies through a list of games and a list of bet ranges; a null list
 * means no restriction on that dimension.
 */
using System;
using System.Linq;
using System.Diagnostics.CodeAnalysis;
using Nornerio.CoreData.Games;
using Nornerio.CoreData.Pattern;

namespace Nornerio.CoreData.Prop
{
	[Serializable]
    [ExcludeFromCodeCoverage]
    public class PropertyLimit
    {
        [CommField("limit/bet-range")] public string[] BetRanges;

        [CommField("limit/games")] public ServerGameType[] Games;

        [CommField("limit/description")] public string Description;

        public bool InRightGame(ServerGameType game)
        {
			// 月度霸王榜也得允许 hall 的奖品在特定 game 才有效。所以这边改成了 hall 会被转换为 game 来处理。
			if (game == ServerGameType.Unknown)
			{
				// An unknown game is matched as the hall.
				game = ServerGameType.Hall;
			}
            // A null Games list accepts every game, while an empty array accepts none.
            return Games == null || Games.Contains(game);
        }



        public bool InRightBetRange(string betRange)
        {
            return BetRanges == null || BetRanges.Contains(betRange);
        }
    }
}

/*
 * Static analytics helpers for clicks and guide events on game entrances. Each one picks the home
 * or room event path from GADesigns according to inHome, appends string parameters and hands the
 * result to the inherited Report. The three guide events share BuildGuideParams, which always
 * sends the guide first, then the game type, then the bet.
 */
using System.Linq;
using Common;
using Components.GameEntrance;
using Nornerio.CoreData.Games;

namespace Home
{
    public class GAImportHome : GA
    {
        public static void ClickEntranceServer(bool inHome, ServerGameType game, long bet)
        {
            // Concat builds a new array, so the shared GADesigns path is not altered. For example,
            // with a bet of 100 the path gets the game name and "100" appended, with 0f as the
            // value.
            Report(0f, (inHome ? GADesigns.HomeClickEntranceServer : GADesigns.RoomClickEntranceServer)
                .Concat(new[] { game.ToString(), bet.ToString() }).ToArray());
        }

        public static void ClickEntranceGame(bool inHome, ServerGameType game)
        {
            Report(0f, (inHome ? GADesigns.HomeClickEntranceGame : GADesigns.RoomClickEntranceGame)
                .Concat(new[] { game.ToString() }).ToArray());
        }

        public static void ClickEntranceMoreGame(bool inHome)
        {
            // Has no extra parameters, so it uses the Report overload that takes only the path.
            Report(inHome ? GADesigns.HomeClickEntranceMoreGame : GADesigns.RoomClickEntranceMoreGame);
        }

        public static void ClickEntranceMoreServer(bool inHome, ServerGameType game)
        {
            Report(0f, (inHome ? GADesigns.HomeClickEntranceMoreServer : GADesigns.RoomClickEntranceMoreServer)
                .Concat(new[] { game.ToString() }).ToArray());
        }

        public static void ShowEntrancePropGuide(object server, string guide)
        {
            Report(GADesigns.HomeShowEntrancePropGuide, BuildGuideParams(server, guide));
        }

        public static void ReactEntrancePropGuide(object server, string guide)
        {
            Report(GADesigns.HomeReactEntrancePropGuide, BuildGuideParams(server, guide));
        }

        public static void IgnoreJumpEntranceFromGuide(object server, string guide)
        {
            Report(GADesigns.HomeIgnoreJumpEntranceFromGuide, BuildGuideParams(server, guide));
        }

        /// <summary>
        /// The server is untyped; DataConverter reads its game-type and bet fields, and the game
        /// type is converted to a ServerGameType before it is turned into a string.
        /// </summary>
        private static string[] BuildGuideParams(object server, string guide)
        {
            return new[]
            {
                guide,
                ExtendServerGameType.ToServerGameType(DataConverter.GetFieldGameType(server)).ToString(),
                DataConverter.GetFieldBetCount(server).ToString()
            };
        }
    }
}

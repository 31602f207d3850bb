/*
 * Exposes one function to the Clojure side that maps a game keyword, through its server game type
 * and game sign, to the configured big-win threshold.
 */
using Common;
using Nornerio.ClojureTool;

namespace AppIntegrated
{
    public class BigWinContext
    {
        public static object BuildContext()
        {
            return Clj.Map(Clj.Keyword("f-game-big-win-threshold"),
                Clj.Fn((object game) =>
                {
                    return Configs.GetBigWinThreshold(game.CastKeyword().ToServerGameType().ToGameSign());
                }));
        }
    }
}

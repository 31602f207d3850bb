/*
 * Applies a write sent from Clojure as :db-key and :db-value to the legacy database. Only
 * current-game-status is handled, and any other key is ignored.
 */
using System;
using Components;
using Components.DataCenter;
using Nornerio.ClojureTool;

namespace AppIntegrated
{
    internal static class LegacyDBContext
    {
        public static void Run(object data)
        {
            var key = data.Get(Clj.Keyword("db-key"))?.CastKeyword()?.Name;
            var v = data.Get(Clj.Keyword("db-value"));
            switch (key)
            {
                case "current-game-status":
                    // For example, :playing maps to PlayingGame. A nil or unknown status throws,
                    // with the value in the message.
                    App.database.CurrentGameStatus = v?.CastKeyword()?.Name switch {
                        "idle" => GameStatus.Idle,
                        "playing" => GameStatus.PlayingGame,
                        "balance" => GameStatus.ShowBalance,
                        _ => throw new Exception($"Invalid current-game-status {v}")
                    };
                    break;

                default: break;
            }
        }
    }
}

/*
 * Drives one robot-only card game implemented in Clojure. It loads two Clojure namespaces, looks
 * up core and game functions as vars, and builds a setup config. It then loops: it asks the robot
 * for the next player's cards and advances the state, until a winner exists. Each timed step goes
 * through a local helper that logs its elapsed milliseconds through the supplied logger.
 */
using Zalnotia;
using System;
using clojure.lang;
using Nornerio.ClojureTool;
using UnityEngine;

namespace Components {
    namespace Test {
        public class TestBigTwo: MonoBehaviour {
            public LogListView logger;

            public void RunGame() {
                Test(logger.Log);
            }

            public static void Test(Action<string> logger) {
                // Runs the step, logs its title with the stopwatch time, and returns the step's
                // value; the require steps return a dummy 1 only to fit Func<T>.
                T inn<T>(string title, Func<T> test) {
                    var sw = System.Diagnostics.Stopwatch.StartNew();
                    var result = test();
                    sw.Stop();
                    logger($"invoke: {title} => {sw.ElapsedMilliseconds}ms");
                    return result;
                }

                inn<int>("require big-two", () => { Clj.Require("norsavel.big-two"); return 1; });
                inn<int>("require big-two-integration", () => {
                    Clj.Require("norsavel.big-two-integration");
                    return 1;
                });

                var keyword = Clj.Var("clojure.core", "keyword");
                var map = Clj.Var("clojure.core", "hash-map");
                var get = Clj.Var("clojure.core", "get");

                var advance = Clj.Var("norsavel.big-two", "advance");
                var robotPlay = Clj.Var("norsavel.big-two", "robot-play");
                var possiblePlays = Clj.Var("norsavel.big-two", "possible-plays");
                var playerMove = Clj.Var("norsavel.big-two-integration", "player-move");
                var winner = Clj.Var("norsavel.game-protocols.game", "-winner");

                // Builds the config map {:shuffle? true} by invoking the keyword and hash-map vars
                // from C#.
                var initConfig = map.invoke(keyword.invoke("shuffle?"), true);
                var setup = Clj.Var("norsavel.big-two", "setup");
                var game = inn<object>("setup", () => setup.invoke(initConfig));

                // Only a non-null winner, or an exception, ends this loop; each pass replaces game
                // with the state returned by advance.
                while (true) {
                    var w = winner.invoke(game);
                    if (w != null) {
                        logger($"game: winner is pos{w}");
                        break;
                    }

                    var nextPos = inn<object>("next-pos", () => get.invoke(game, keyword.invoke("next-pos")));
                    // robot-play receives the map {:state game :pos nextPos}, and its result is
                    // passed unchanged as :cards to advance.
                    var cards = inn<object>("robotPlay",
                        () => robotPlay.invoke(map.invoke(keyword.invoke("state"), game, keyword.invoke("pos"),
                            nextPos)));
                    logger($"game: pos{nextPos} => {cards}");
                    var advanced = inn<object>("advance", () => advance.invoke(map.invoke(keyword.invoke("state"), game,
                        keyword.invoke("pos"), nextPos, keyword.invoke("cards"), cards)));
                    game = advanced;
                }
            }
        }
    }
}

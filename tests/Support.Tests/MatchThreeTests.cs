/*
 * Tests the match-three component end to end: the app's home, audio and start/restart/return flow
 * over a pub/sub hub, the Unity scene view, the block view, a running level, and the build,
 * remove, drop, countdown and game-over rules used directly. Each test subscribes a Log and
 * asserts on the topics it recorded, in publish order. Config turns digit rows into a LevelConfig,
 * and the static constructor registers the Board level before any test runs. Play starts a
 * controller on its own hub and drags blocks taken from the first published LevelMap. Disposing a
 * Play publishes a return if the level has not already ended.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Components;
using Components.Audio;
using Components.EventHubSystem;
using Components.Game.MatchThree;
using Components.Game.MatchThree.Config;
using Components.Game.MatchThree.Effect;
using Components.Game.MatchThree.Events;
using Components.Game.MatchThree.LevelData;
using Components.Game.MatchThree.LevelData.Rule;
using Components.Game.MatchThree.View;
using Components.Game.MatchThree.View.Config;
using Components.Game.MatchThree.View.UserInput;
using Components.MatchThreeHome.View;
using Game;
using Nornerio.Bamboo.PubSub;
using SingleGames.ZalnoRa;
using UnityEngine;
using Xunit;
using ZalnoRa.Runtime.Components.Game.MatchThree.OutData;
using Unit = Components.Game.MatchThree.Config.CountDownConfig.CountDownUnitConfig;

namespace Support.Tests
{
    /// <summary>
    /// xUnit runs tests in the same named collection one at a time, so the shared engine, asset
    /// registry and App hub are never used by two tests at once.
    /// </summary>
    [Collection("Unity engine")]
    public class MatchThreeTests
    {
        // y 0 is the top row; a drag of (3,3) to the left lines up three 5s on the bottom row.
        static readonly string[] Board = { "1234", "2345", "3456", "5565" };

        /// <summary>
        /// Records every topic it receives. The tests read HomeViewModel, LevelMap and the other
        /// results from it, so it is subscribed with object as its topic type.
        /// </summary>
        class Log : ISubscriber
        {
            /// <summary>
            /// The controller's countdown can publish while a test is polling, so every add and
            /// read takes this lock.
            /// </summary>
            readonly List<object> seen = new List<object>();
            public Task HandleTopic(object t) { lock (seen) seen.Add(t); return Task.CompletedTask; }
            public IEnumerable<Type> GetSupportTopics() => new[] { typeof(object) };
            /// <summary>
            /// Returns a copy filtered by type in publish order, so a list a test has already taken
            /// does not change when later topics arrive.
            /// </summary>
            public List<T> Of<T>() { lock (seen) return seen.OfType<T>().ToList(); }
            /// <summary>
            /// Keeps the order across all types, which lets a test check that one topic was
            /// published before another of a different type.
            /// </summary>
            public List<object> All() { lock (seen) return seen.ToList(); }
        }

        // '?' is a random piece, a digit a defined one; floors are chess from row 0's two types.
        static LevelConfig Config(float seconds, int pieceTypes, params string[] rows) => new LevelConfig
        {
            LevelMapConfig = new LevelMapConfig
            {
                MaxPieceTypeCount = pieceTypes,
                MapItemConfigs = rows.Select(r => new LevelMapConfig.LevelMapUnitConfigArray { Array = r.Select((c, x) => new LevelMapUnitConfig
                {
                    BlockPieceConfig = new PieceConfig { PieceConfigType = c == '?' ? PieceConfigType.Random : PieceConfigType.Defined, DefinedType = (PieceType)(c == '?' ? 0 : c - '0') },
                    FloorBackgroundConfig = new BackgroundConfig { BackgroundConfigType = BackgroundConfigType.Chess, DefinedType = (BackgroundType)(x == 0 ? 1 : 2) }
                }).ToArray() }).ToArray()
            },
            LevelRule = new LevelRule
            {
                MaxBlockTypeCount = pieceTypes, ScoreCoefficient = 10, ScoreLevelThreshold = new[] { 10, 20, 1000000 }, AwardsOfScoreConfig = new AwardsOfScoreConfig(),
                CountDownConfig = new CountDownConfig { baseDuration = seconds, CountDownUnitConfigs = new[] { new Unit { end = 1 } } }
            }
        };

        // The asset MatchThreeGame loads; the registry is process-wide, so it is registered once.
        static readonly LevelConfigObject Asset = ScriptableObject.CreateInstance<LevelConfigObject>();
        /// <summary>
        /// Runs once, before the first test of the class, so ClickGameEvent always finds a level
        /// config.
        /// </summary>
        static MatchThreeTests()
        {
            Asset.LevelConfig = Config(60, 6, Board);
            Resources.Register(nameof(LevelConfigObject), Asset);
        }

        /// <summary>
        /// The rows used here are all digits, so the pieces are fixed. The runtime's own generator
        /// is seeded with 1, which keeps the pieces created by later refills repeatable.
        /// </summary>
        static LevelRuntimeData Runtime(params string[] rows) =>
            new LevelRuntimeData { LevelMap = Config(60, 6, rows).CreateLevel(new RandomGenerator(1)).LevelMap, RandomGenerator = new RandomGenerator(1) };

        /// <summary>
        /// Reduces a map to its piece types, so Assert.Equal compares two boards by piece alone and
        /// ignores any other block state.
        /// </summary>
        static PieceType[][] Types(LevelMap map) => map.Blocks.Select(r => r.Select(b => b.PieceType).ToArray()).ToArray();

        /// <summary>A level run as MatchThreeGame runs it; disposing it returns, which ends its polling loop.</summary>
        sealed class Play : IDisposable
        {
            public readonly PubSub Hub = new PubSub();
            public readonly Log Log = new Log();
            /// <summary>
            /// Collects each value the controller passes to its end callback. Dispose reads it to
            /// decide whether the level still needs a return.
            /// </summary>
            public readonly List<bool> Ended = new List<bool>();
            readonly MatchThreeLevelController level;

            public Play(float seconds)
            {
                Hub.Subscribe(Log);
                // Board has no '?' cells, so the starting pieces are fixed and seed 7 only affects
                // the pieces created by refills.
                level = new MatchThreeLevelController(Config(seconds, 6, Board), new EventHub(Hub), new RandomGenerator(7), Ended.Add);
                // Drag reads the LevelMap published here, so the level must be started before any
                // drag.
                level.StarGame();
            }

            /// <summary>
            /// Blocks are indexed [y][x] on the first published map, so x and y always refer to the
            /// starting board and not to the current one.
            /// </summary>
            public void Drag(int x, int y, Vector2Int direction) =>
                Hub.Publish(new BlockDragEvent { Block = Log.Of<LevelMap>()[0].Blocks[y][x], Direction = direction }).Wait();

            public void Dispose()
            {
                // Returning ends the level while it is still running. A level that has already
                // ended is only disposed.
                if (Ended.Count == 0) Hub.Publish(new ClickReturnEvent()).Wait();
                level.Dispose();
            }
        }

        [Fact]
        public async Task AppShowsHomeStartsRestartsAndReturnsFromALevel()
        {
            var hub = new PubSub();
            var log = new Log();
            hub.Subscribe(log);
            var closed = 0;
            var app = new MatchThreeApp(hub);
            app.Init();
            app.StartApp(new MatchThreeConfig { CloseGameCallback = () => closed++ });
            // The home screen is shown once, and its close button is shown because a close
            // callback was given.
            Assert.True(log.Of<HomeViewModel>().Single().Show && log.Of<HomeViewModel>().Single().ShowCloseGameButton);
            Assert.Equal(2, log.Of<AudioGroupOnData>().Count(d => d.IsOn));
            await hub.Publish(new ClickAudioGroupOnEvent(AudioGroupType.Sound, false));
            Assert.Equal((AudioGroupType.Sound, false), (log.Of<AudioGroupOnData>().Last().AudioGroupType, log.Of<AudioGroupOnData>().Last().IsOn));

            await hub.Publish(new ClickGameEvent());
            Assert.Single(log.Of<GameStart>());
            // Board has no random cells, so a level built from the registered asset with any seed
            // has the same pieces as the one the game published.
            Assert.Equal(Types(Asset.LevelConfig.CreateLevel(new RandomGenerator()).LevelMap), Types(log.Of<LevelMap>()[0]));

            await hub.Publish(new ClickRestartEvent());
            Assert.Equal(2, log.Of<GameStart>().Count);
            await hub.Publish(new ClickReturnEvent());
            // The home screen is shown at start, hidden when the game starts and shown again after
            // the return, which gives three HomeViewModel publications.
            Assert.Equal(new[] { true, false, true }, log.Of<HomeViewModel>().Select(m => m.Show));
            await hub.Publish(new ClickCloseGameEvent());
            Assert.Equal(1, closed);

            // After Dispose the app no longer answers ClickGameEvent, so the GameStart count stays
            // at 2.
            app.Dispose();
            await hub.Publish(new ClickGameEvent());
            Assert.Equal(2, log.Of<GameStart>().Count);
        }

        [Fact]
        public void SceneViewStartsTheAppWithTheThemeAndDrivesPropsEachFrame()
        {
            var theme = ScriptableObject.CreateInstance<PieceThemeConfig>();
            theme.defaultConfig = ScriptableObject.CreateInstance<PiecePrefabConfig>();
            var go = new GameObject("MatchThree");
            // The object is kept inactive so its private fields can be set by reflection before
            // the components' startup runs on SetActive(true).
            go.SetActive(false);
            var configs = go.AddComponent<MatchThreeConfigs>();
            var view = go.AddComponent<MatchThreeAppInitView>();
            const BindingFlags field = BindingFlags.NonPublic | BindingFlags.Instance;
            typeof(MatchThreeConfigs).GetField("pieceThemeConfig", field).SetValue(configs, theme);
            typeof(MatchThreeAppInitView).GetField("matchThreeConfigs", field).SetValue(view, configs);
            var log = new Log();
            App.viewModelPubsub.Subscribe(log);
            try
            {
                go.SetActive(true);
                Engine.Step();
                Assert.Same(theme.defaultConfig, log.Of<PieceThemeEvent>().Single().PiecePrefabConfig);
                Assert.True(log.Of<HomeViewModel>().Single().ShowCloseGameButton);

                _ = App.viewModelPubsub.Publish(new ClickGameEvent());
                _ = App.viewModelPubsub.Publish(new MatchThreeEffectData { Type = MatchThreeEffectType.ExplosionAll });
                // Props are applied on a frame update, so nothing is removed until Engine.Step
                // runs a frame.
                Assert.Empty(log.Of<RemoveResult>());
                Engine.Step();
                // All 16 blocks of the 4x4 board are removed.
                Assert.Equal(16, log.Of<RemoveResult>()[0].RemovedBlocks.Length);

                _ = App.viewModelPubsub.Publish(new ClickReturnEvent());
                UnityEngine.Object.Destroy(go);
                // A few sleeps and steps let the return and the object's destruction finish. After
                // that a ClickGameEvent starts no new game, so only the first GameStart is
                // recorded.
                for (var i = 0; i < 3; i++) { Thread.Sleep(60); Engine.Step(); }
                _ = App.viewModelPubsub.Publish(new ClickGameEvent());
                Assert.Single(log.Of<GameStart>());
            }
            finally { App.viewModelPubsub.UnSubscribe(log); }
        }

        [Fact]
        public void BlockViewKeepsAnUnchangedPieceAndClearsItForNone()
        {
            var config = ScriptableObject.CreateInstance<PiecePrefabConfig>();
            const BindingFlags field = BindingFlags.NonPublic | BindingFlags.Instance;
            typeof(PrefabConfig<PieceType, PieceView>).GetField("RawPrefabs", field).SetValue(config, new[] { new GameObject("Pearl_White").AddComponent<PieceView>() });
            var view = new GameObject("Block").AddComponent<BlockView>();
            var root = new GameObject("Root").transform;
            typeof(BlockView).GetField("PieceRoot", field).SetValue(view, root);
            view.Config = config;

            view.UpdateData(new Block(Vector2Int.zero, PieceType.Pearl_White));
            Engine.Step();
            var shown = root.GetChild(0);
            // The same piece type at a new coordinate keeps the existing child object, not a new
            // one.
            view.UpdateData(new Block(Vector2Int.right, PieceType.Pearl_White));
            Engine.Step();
            Assert.Same(shown, root.GetChild(0));
            // A block with PieceType.None clears the piece from the root.
            view.UpdateData(new Block(Vector2Int.right, PieceType.None));
            Engine.Step();
            Assert.Equal(0, root.childCount);
        }

        [Fact]
        public void SwapGoesBackWithoutAMatchOrRemovesScoresDropsAndRefills()
        {
            using var play = new Play(60);
            // Swapping the first two pieces of the top row forms no line. The first MoveResult
            // shows the swap, the second shows the starting board again, and one RemoveFail is
            // published.
            play.Drag(0, 0, Vector2Int.right);
            var moves = play.Log.Of<MoveResult>();
            Assert.Equal(PieceType.Pearl_Powder, moves[0].ResultMap.Blocks[0][0].PieceType);
            Assert.Equal(Types(play.Log.Of<LevelMap>()[0]), Types(moves[1].ResultMap));
            Assert.Single(play.Log.Of<RemoveFail>());
            // A drag to the left from column 0 leaves the board, so no move and no removal are
            // published.
            play.Drag(0, 0, Vector2Int.left);
            Assert.Equal(2, play.Log.Of<MoveResult>().Count);
            Assert.Empty(play.Log.Of<RemoveResult>());

            // On the bottom row "5565", swapping (3,3) with (2,3) gives "5556": three 5s at x 0 to
            // 2 on row 3, coded as y*10+x = 30, 31 and 32.
            play.Drag(3, 3, Vector2Int.left);
            Assert.True(play.Log.Of<MoveResult>()[2].IsMoveSuccess);
            var removes = play.Log.Of<RemoveResult>();
            Assert.Equal(new[] { 30, 31, 32 }, removes[0].RemovedBlocks.Select(b => b.Coordinate.y * 10 + b.Coordinate.x).OrderBy(c => c));
            // 3 removed blocks times ScoreCoefficient 10 gives 30.
            Assert.Equal(30, removes[0].GameScore.LastAddScore);
            var removed = removes.Sum(r => r.RemovedBlocks.Length);
            // Cascades can remove more blocks, and each removed block adds 10 to the total score.
            Assert.Equal(10 * removed, play.Log.Of<GameScore>().Last().Scores);

            // Columns 0..2 fall one row and get a new piece at the top; column 3 keeps the swapped 6.
            var refill = play.Log.Of<MapRegenerateResult>()[0];
            // Row 2 "3456" falls onto row 3 in columns 0 to 2, giving 3,4,5, and column 3 keeps
            // its 6. Row 1 "2345" falls onto row 2 in the same way, giving 2,3,4,6.
            Assert.Equal(new[] { 3, 4, 5, 6 }, refill.LevelMap.Blocks[3].Select(b => (int)b.PieceType));
            Assert.Equal(new[] { 2, 3, 4, 6 }, refill.LevelMap.Blocks[2].Select(b => (int)b.PieceType));
            Assert.Equal(new[] { 0, 1, 2 }, refill.NewBlockChanges.Select(c => c.To.Coordinate.y * 10 + c.To.Coordinate.x));
            // Three columns each move three existing blocks down one row, which gives 9 changes.
            Assert.Equal(9, refill.ExistedBlockChanges.Count());
            Assert.All(play.Log.Of<MapRegenerateResult>().Last().LevelMap, b => Assert.NotNull(b));

            var report = play.Log.Of<MatchThreeOutData>().Single(o => o.MatchHits > 0);
            // The report counts one hit per RemoveResult and every removed block, and its NowScore
            // matches the final score.
            Assert.Equal((removes.Count, removed, 0, 10 * removed), (report.MatchHits, report.MatchCount, report.LastScore, report.NowScore));
            Assert.True(play.Log.Of<BlockDragEventConfig>().Last().CanDrag);
        }

        [Fact]
        public async Task TimeLimitEndsTheGameOnceWithTheScoreLevel()
        {
            // The level lasts one second. The loop polls for at most about 5 s, and the extra 200
            // ms lets any second game over show up before Single is checked.
            using var play = new Play(1);
            play.Drag(3, 3, Vector2Int.left);
            for (var i = 0; i < 100 && !play.Log.Of<GameResult>().Any(r => r.IsGameOver); i++)
                await Task.Delay(50);
            await Task.Delay(200);

            var result = play.Log.Of<GameResult>().Single(r => r.IsGameOver);
            // The drag scores at least 30, which reaches the thresholds 10 and 20 but not 1000000,
            // so the score level is 2.
            Assert.Equal(2, result.ScoreLevel);
            var all = play.Log.All();
            Assert.True(all.IndexOf(play.Log.Of<GameOver>().Single()) < all.IndexOf(result));
            Assert.Empty(play.Log.Of<LevelMap>().Last().Blocks);
            Assert.False(play.Log.Of<BlockDragEventConfig>().Last().CanDrag);
            // The time limit does not call the end callback, so Dispose still publishes a return.
            Assert.Empty(play.Ended);
        }

        [Fact]
        public void PropsWaitForAnUpdateThenClearTheBoardOrBuyTime()
        {
            using var play = new Play(60);
            play.Hub.Publish(new MatchThreeEffectData { Type = MatchThreeEffectType.ExplosionAll }).Wait();
            Assert.Empty(play.Log.Of<RemoveResult>());
            play.Hub.Publish(new MatchThreeUpdate(0.02f)).Wait();

            Assert.Equal(16, play.Log.Of<RemoveResult>()[0].RemovedBlocks.Length);
            // The first GameScore is the starting one. The second counts 16 blocks times 10
            // points.
            Assert.Equal(160, play.Log.Of<GameScore>()[1].Scores);
            Assert.Single(play.Log.Of<AudioPlayBoomEvent>());
            Assert.True(play.Log.Of<BlockDragEventConfig>().Last().CanDrag);

            var clearUps = play.Log.Of<AudioPlayTimeClearUpEvent>().Count;
            // ReduceTime also waits for an update, and then plays one time clear-up sound and
            // shakes the map once.
            play.Hub.Publish(new MatchThreeEffectData { Type = MatchThreeEffectType.ReduceTime, ReduceTime = 10 }).Wait();
            play.Hub.Publish(new MatchThreeUpdate(0.02f)).Wait();
            Assert.Equal(clearUps + 1, play.Log.Of<AudioPlayTimeClearUpEvent>().Count);
            Assert.Single(play.Log.Of<LevelMapShakeEvent>());
        }

        [Fact]
        public void LevelBuildRerollsReadyMadeMatchesButKeepsDefinedPieces()
        {
            // The random cells are rerolled so they form no line, but the defined 1s at x 0 to 2
            // of row 7 stay as a line.
            var rows = Enumerable.Repeat("????????", 7).Append("111?????").ToArray();
            var map = Config(60, 4, rows).CreateLevel(new RandomGenerator(3)).LevelMap;
            var data = new LevelRuntimeData { LevelMap = map };
            var matched = map.Where(b => new RemoveRuleMatchThree().MatchAndRemove(data, b).RemovedBlocks.Length > 0);
            // Any matched block outside row 7 would show up as -1, so this also proves no other
            // line was formed.
            Assert.Equal(new[] { 0, 1, 2 }, matched.Select(b => b.Coordinate.y == 7 ? b.Coordinate.x : -1));
            Assert.All(map, b => Assert.InRange((int)b.PieceType, 1, 4));
            // The chess floor alternates, so the cells at (3,2) and (3,3) get different background
            // types.
            Assert.Equal(BackgroundType.BoxDark, map.Floors[2][3].BackgroundType);
            Assert.Equal(BackgroundType.BoxLight, map.Floors[3][3].BackgroundType);
        }

        [Fact]
        public void RemoveTakesTheLinesThroughEachSeedOnceAndDropFillsEveryGap()
        {
            var data = Runtime("156", "111", "164", "222");
            var blocks = data.LevelMap.Blocks;
            // The seed at (0,1) removes row 1 and the column of 1s at x 0, rows 0 to 2: 5 blocks.
            // The seed at (1,1) lies on that same row, which is counted once. The seed at (2,3)
            // removes row 3, for 8 in all.
            var removed = new RemoveRuleMatchThree().MatchAndRemove(data, blocks[1][0], blocks[1][1], blocks[3][2]);
            Assert.Equal(8, removed.RemovedBlocks.Length);
            // Left in each row: "156" without (0,0) leaves 2, row 1 leaves 0, "164" without (0,2)
            // leaves 2, and row 3 leaves 0. The input map keeps all its blocks because removal
            // returns a new map.
            Assert.Equal(new[] { 2, 0, 2, 0 }, removed.MapAfterRemoved.Blocks.Select(r => r.Count(b => b != null)));
            Assert.All(data.LevelMap, b => Assert.NotNull(b));

            data.LevelMap = removed.MapAfterRemoved;
            var refill = new RandomBlockDownToUpDropRule().Regenerate(data, new Level { LevelRule = new LevelRule { MaxBlockTypeCount = 6 } });
            // Column 0 is entirely new, so it is skipped. In columns 1 and 2, row 2's 6 and 4 fall
            // onto row 3, and row 0's 5 and 6 fall onto row 2.
            Assert.Equal(new[] { 6, 4 }, refill.LevelMap.Blocks[3].Skip(1).Select(b => (int)b.PieceType));
            Assert.Equal(new[] { 5, 6 }, refill.LevelMap.Blocks[2].Skip(1).Select(b => (int)b.PieceType));
            // New blocks: 4 in column 0 and 2 each in columns 1 and 2, for 8. Moved blocks: 2 in
            // each of columns 1 and 2, for 4.
            Assert.Equal((8, 4), (refill.NewBlockChanges.Count(), refill.ExistedBlockChanges.Count()));
            Assert.All(refill.LevelMap, b => Assert.NotNull(b));
        }

        [Fact]
        public void CountDownSpeedsUpByPhaseScoreBuysTimeBackAndTheClockEndsTheGame()
        {
            // Two phases: the first half of the countdown, then the second half with speedAddition
            // 1, which the later check shows as speed 2.
            var config = new CountDownConfig { baseDuration = 10, CountDownUnitConfigs = new[] { new Unit { end = 0.5f }, new Unit { start = 0.5f, end = 1, speedAddition = 1 } } };
            config.Init();
            var rule = new SpeedVariableCountDownRule();
            var data = rule.CreateCountDownData(config, 1000);
            Assert.Equal(8500, data.EndMilliSeconds);
            data = rule.Update(rule.Update(data, config, 6000), config, 1000);
            Assert.Equal((1, 1, 2f), (data.phase, data.countDownPhase.deltaPhase, data.countDownPhase.speed));
            Assert.Equal(0.8f, data.progress, 3);

            // Buying time back drops the countdown to phase 0, sets the progress to 0.4 and adds
            // about 2500 ms to the duration.
            var bought = new AwardsOfScoreRule().Decrease(data, config, new AwardsOfScoreConfig(), 4000);
            Assert.Equal((0, true), (bought.phase, bought.backToLowerLevel));
            Assert.Equal(0.4f, bought.progress, 3);
            Assert.InRange(bought.DurationMilliSeconds - data.DurationMilliSeconds, 2498, 2500);

            var level = new Level { LevelRule = new LevelRule { ScoreLevelThreshold = new[] { 100, 300, 600 } } };
            var run = new LevelRuntimeData { CountDown = bought };
            var gameOver = new GameOverTimeLimitRule();
            // The score level is the number of thresholds reached: 99 is below 100, while 100 and
            // 299 reach only the first threshold.
            Assert.Equal(new[] { 0, 0, 1, 1, 2, 3 }, new[] { 0, 99, 100, 299, 300, 600 }.Select(s =>
            {
                run.Score = new GameScore { Scores = s };
                return gameOver.GetGameResult(run, level, 0).ScoreLevel;
            }));
            // The game is over exactly at EndMilliSeconds and not one millisecond before.
            Assert.False(gameOver.GetGameResult(run, level, bought.EndMilliSeconds - 1).IsGameOver);
            Assert.True(gameOver.GetGameResult(run, level, bought.EndMilliSeconds).IsGameOver);
        }
    }
}

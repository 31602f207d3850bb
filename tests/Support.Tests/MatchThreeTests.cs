using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Components;
using Components.EventHubSystem;
using Components.Game.MatchThree;
using Components.Game.MatchThree.Config;
using Components.Game.MatchThree.Effect;
using Components.Game.MatchThree.Events;
using Components.Game.MatchThree.LevelData;
using Components.Game.MatchThree.LevelData.Rule;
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
    public class MatchThreeTests
    {
        // y 0 is the top row; a drag of (3,3) to the left lines up three 5s on the bottom row.
        static readonly string[] Board = { "1234", "2345", "3456", "5565" };

        class Log : ISubscriber
        {
            readonly List<object> seen = new List<object>();
            public Task HandleTopic(object t) { lock (seen) seen.Add(t); return Task.CompletedTask; }
            public IEnumerable<Type> GetSupportTopics() => new[] { typeof(object) };
            public List<T> Of<T>() { lock (seen) return seen.OfType<T>().ToList(); }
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
        static readonly LevelConfigObject Asset = Register();
        static LevelConfigObject Register()
        {
            var asset = ScriptableObject.CreateInstance<LevelConfigObject>();
            asset.LevelConfig = Config(60, 6, Board);
            Resources.Register(nameof(LevelConfigObject), asset);
            return asset;
        }

        static LevelRuntimeData Runtime(params string[] rows) => new LevelRuntimeData
        {
            LevelMap = Config(60, 6, rows).CreateLevel(new RandomGenerator(1)).LevelMap, RandomGenerator = new RandomGenerator(1)
        };

        static PieceType[][] Types(LevelMap map) => map.Blocks.Select(r => r.Select(b => b.PieceType).ToArray()).ToArray();

        /// <summary>A level run as MatchThreeGame runs it; disposing it returns, which ends its polling loop.</summary>
        sealed class Play : IDisposable
        {
            public readonly PubSub Hub = new PubSub();
            public readonly Log Log = new Log();
            public readonly MatchThreeLevelController Level;
            public readonly List<bool> Ended = new List<bool>();

            public Play(float seconds)
            {
                Hub.Subscribe(Log);
                Level = new MatchThreeLevelController(Config(seconds, 6, Board), new EventHub(Hub), new RandomGenerator(7), Ended.Add);
                Level.StarGame();
            }

            public void Drag(int x, int y, Vector2Int direction) => Hub.Publish(new BlockDragEvent
            {
                Block = Log.Of<LevelMap>()[0].Blocks[y][x], Direction = direction
            }).Wait();

            public void Dispose()
            {
                if (Ended.Count == 0) Hub.Publish(new ClickReturnEvent()).Wait();
                Level.Dispose();
            }
        }

        [Fact]
        public async Task AppShowsHomeStartsRestartsAndReturnsFromALevel()
        {
            Assert.NotNull(Asset);
            var hub = new PubSub();
            var log = new Log();
            hub.Subscribe(log);
            var closed = 0;
            var app = new MatchThreeApp(hub);
            app.Init();
            app.StartApp(new MatchThreeConfig { CloseGameCallback = () => closed++ });
            Assert.True(log.Of<HomeViewModel>().Single().Show && log.Of<HomeViewModel>().Single().ShowCloseGameButton);

            await hub.Publish(new ClickGameEvent());
            Assert.False(log.Of<HomeViewModel>()[1].Show);
            Assert.Single(log.Of<GameStart>());
            Assert.Equal(Types(Config(1, 6, Board).CreateLevel(new RandomGenerator()).LevelMap), Types(log.Of<LevelMap>()[0]));
            Assert.True(log.Of<BlockDragEventConfig>().Last().CanDrag);

            await hub.Publish(new ClickRestartEvent());
            Assert.Equal(2, log.Of<GameStart>().Count);
            await hub.Publish(new ClickReturnEvent());
            Assert.True(log.Of<HomeViewModel>().Last().Show);
            Assert.Equal(3, log.Of<HomeViewModel>().Count);
            await hub.Publish(new ClickCloseGameEvent());
            Assert.Equal(1, closed);

            app.Dispose();
            await hub.Publish(new ClickGameEvent());
            Assert.Equal(2, log.Of<GameStart>().Count);
        }

        [Fact]
        public void SceneViewStartsTheAppWithTheThemeAndDrivesPropsEachFrame()
        {
            Assert.NotNull(Asset);
            var theme = ScriptableObject.CreateInstance<PieceThemeConfig>();
            theme.defaultConfig = ScriptableObject.CreateInstance<PiecePrefabConfig>();
            var go = new GameObject("MatchThree");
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
                Assert.Empty(log.Of<RemoveResult>());
                Engine.Step();
                Assert.Equal(16, log.Of<RemoveResult>()[0].RemovedBlocks.Length);

                _ = App.viewModelPubsub.Publish(new ClickReturnEvent());
                UnityEngine.Object.Destroy(go);
                for (var i = 0; i < 3; i++) { Thread.Sleep(60); Engine.Step(); }
                _ = App.viewModelPubsub.Publish(new ClickGameEvent());
                Assert.Single(log.Of<GameStart>());
            }
            finally { App.viewModelPubsub.UnSubscribe(log); }
        }

        [Fact]
        public void SwapThatLinesUpThreeRemovesScoresDropsAndRefills()
        {
            using var play = new Play(60);
            play.Drag(3, 3, Vector2Int.left);

            Assert.True(play.Log.Of<MoveResult>().Single().IsMoveSuccess);
            var removes = play.Log.Of<RemoveResult>();
            Assert.Equal(new[] { 0, 1, 2 }, removes[0].RemovedBlocks.Select(b => b.Coordinate.x).OrderBy(x => x));
            Assert.All(removes[0].RemovedBlocks, b => Assert.Equal(new Vector2Int(b.Coordinate.x, 3), b.Coordinate));
            Assert.Equal(30, removes[0].GameScore.LastAddScore);
            var removed = removes.Sum(r => r.RemovedBlocks.Length);
            Assert.Equal(10 * removed, play.Log.Of<GameScore>().Last().Scores);

            // Columns 0..2 fall one row and get a new piece at the top; column 3 keeps the swapped 6.
            var refill = play.Log.Of<MapRegenerateResult>()[0];
            Assert.Equal(new[] { 3, 4, 5, 6 }, refill.LevelMap.Blocks[3].Select(b => (int)b.PieceType));
            Assert.Equal(new[] { 2, 3, 4, 6 }, refill.LevelMap.Blocks[2].Select(b => (int)b.PieceType));
            Assert.Equal(new[] { 0, 1, 2 }, refill.NewBlockChanges.Select(c => c.To.Coordinate.y * 10 + c.To.Coordinate.x));
            Assert.Equal(9, refill.ExistedBlockChanges.Count());
            Assert.All(play.Log.Of<MapRegenerateResult>().Last().LevelMap, b => Assert.NotNull(b));

            var report = play.Log.Of<MatchThreeOutData>().Single(o => o.MatchHits > 0);
            Assert.Equal((removes.Count, removed, 0, 10 * removed), (report.MatchHits, report.MatchCount, report.LastScore, report.NowScore));
            Assert.True(play.Log.Of<BlockDragEventConfig>().Last().CanDrag);
        }

        [Fact]
        public void SwapWithoutMatchGoesBackAndADragOffTheBoardDoesNothing()
        {
            using var play = new Play(60);
            play.Drag(0, 0, Vector2Int.right);
            var moves = play.Log.Of<MoveResult>();
            Assert.Equal(2, moves.Count);
            Assert.Equal(PieceType.Pearl_Powder, moves[0].ResultMap.Blocks[0][0].PieceType);
            Assert.Equal(Types(play.Log.Of<LevelMap>()[0]), Types(moves[1].ResultMap));
            Assert.Single(play.Log.Of<RemoveFail>());
            Assert.Empty(play.Log.Of<RemoveResult>());

            play.Drag(0, 0, Vector2Int.left);
            Assert.Equal(2, play.Log.Of<MoveResult>().Count);
            Assert.True(play.Log.Of<BlockDragEventConfig>().Last().CanDrag);
        }

        [Fact]
        public async Task TimeLimitEndsTheGameOnceWithTheScoreLevel()
        {
            using var play = new Play(0.3f);
            play.Drag(3, 3, Vector2Int.left);
            for (var i = 0; i < 100 && !play.Log.Of<GameResult>().Any(r => r.IsGameOver); i++)
                await Task.Delay(50);
            await Task.Delay(200);

            var result = play.Log.Of<GameResult>().Single(r => r.IsGameOver);
            Assert.Equal(2, result.ScoreLevel);
            var all = play.Log.All();
            Assert.Single(play.Log.Of<GameOver>());
            Assert.True(all.IndexOf(play.Log.Of<GameOver>()[0]) < all.IndexOf(result));
            Assert.Empty(play.Log.Of<LevelMap>().Last().Blocks);
            Assert.False(play.Log.Of<BlockDragEventConfig>().Last().CanDrag);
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
            Assert.Equal(160, play.Log.Of<GameScore>()[1].Scores);
            Assert.Single(play.Log.Of<LevelMapShakeEvent>());
            Assert.Single(play.Log.Of<AudioPlayBoomEvent>());
            Assert.True(play.Log.Of<BlockDragEventConfig>().Last().CanDrag);

            var clearUps = play.Log.Of<AudioPlayTimeClearUpEvent>().Count;
            play.Hub.Publish(new MatchThreeEffectData { Type = MatchThreeEffectType.ReduceTime, ReduceTime = 10 }).Wait();
            play.Hub.Publish(new MatchThreeUpdate(0.02f)).Wait();
            Assert.Equal(clearUps + 1, play.Log.Of<AudioPlayTimeClearUpEvent>().Count);
            Assert.Single(play.Log.Of<LevelMapShakeEvent>());
        }

        [Fact]
        public void LevelBuildRerollsReadyMadeMatchesButKeepsDefinedPieces()
        {
            var rows = Enumerable.Repeat("????????", 7).Append("111?????").ToArray();
            var map = Config(60, 4, rows).CreateLevel(new RandomGenerator(3)).LevelMap;
            var data = new LevelRuntimeData { LevelMap = map };
            var matched = map.Where(b => new RemoveRuleMatchThree().MatchAndRemove(data, b).RemovedBlocks.Length > 0);
            Assert.Equal(new[] { 0, 1, 2 }, matched.Select(b => b.Coordinate.y == 7 ? b.Coordinate.x : -1));
            Assert.All(map, b => Assert.InRange((int)b.PieceType, 1, 4));
            Assert.Equal(BackgroundType.BoxDark, map.Floors[2][3].BackgroundType);
            Assert.Equal(BackgroundType.BoxLight, map.Floors[3][3].BackgroundType);
        }

        [Fact]
        public void RemoveTakesEveryLineOfThreeThroughTheSeedsAndLeavesTheMapAsItWas()
        {
            var data = Runtime("1112", "1345", "1456", "2233");
            var result = new RemoveRuleMatchThree().MatchAndRemove(data, data.LevelMap.Blocks[0][0], data.LevelMap.Blocks[0][1]);
            Assert.Equal(5, result.RemovedBlocks.Length);
            Assert.Equal(5, result.MapAfterRemoved.Count(b => b == null));
            Assert.Null(result.MapAfterRemoved.Blocks[2][0]);
            Assert.All(data.LevelMap, b => Assert.NotNull(b));
            Assert.Empty(new RemoveRuleMatchThree().MatchAndRemove(data, data.LevelMap.Blocks[3][0]).RemovedBlocks);
        }

        [Fact]
        public void DropPullsEachColumnDownPastSeveralGaps()
        {
            var data = Runtime("12", "34", "56", "12");
            data.LevelMap.Clear(new Vector2Int(0, 1));
            data.LevelMap.Clear(new Vector2Int(0, 3));
            var level = new Level { LevelRule = new LevelRule { MaxBlockTypeCount = 6 } };
            var result = new RandomBlockDownToUpDropRule().Regenerate(data, level);
            Assert.Equal(PieceType.Shell_Green, result.LevelMap.Blocks[3][0].PieceType);
            Assert.Equal(PieceType.Pearl_White, result.LevelMap.Blocks[2][0].PieceType);
            Assert.Equal(2, result.NewBlockChanges.Count());
            Assert.Equal(2, result.ExistedBlockChanges.Count());
            Assert.All(result.LevelMap, b => Assert.NotNull(b));
        }

        [Fact]
        public void CountDownSpeedsUpByPhaseAndScoreBuysBackTimeAcrossPhases()
        {
            var config = new CountDownConfig
            {
                baseDuration = 10,
                CountDownUnitConfigs = new[] { new Unit { start = 0, end = 0.5f }, new Unit { start = 0.5f, end = 1, speedAddition = 1 } }
            };
            config.Init();
            var rule = new SpeedVariableCountDownRule();
            var data = rule.CreateCountDownData(config, 1000);
            Assert.Equal(8500, data.EndMilliSeconds);
            data = rule.Update(rule.Update(data, config, 6000), config, 1000);
            Assert.Equal((1, 1, 2f), (data.phase, data.countDownPhase.deltaPhase, data.countDownPhase.speed));
            Assert.Equal(0.8f, data.progress, 3);

            var bought = new AwardsOfScoreRule().Decrease(data, config, new AwardsOfScoreConfig(), 4000);
            Assert.Equal((0, true), (bought.phase, bought.backToLowerLevel));
            Assert.Equal(0.4f, bought.progress, 3);
            Assert.InRange(bought.DurationMilliSeconds - data.DurationMilliSeconds, 2498, 2500);
            Assert.Equal(1f, rule.Complete(bought, config).progress);
        }

        [Fact]
        public void GameEndsWhenTheClockPassesTheEndAndScoreLevelCountsReachedThresholds()
        {
            var level = new Level { LevelRule = new LevelRule { ScoreLevelThreshold = new[] { 100, 300, 600 } } };
            var data = new LevelRuntimeData { CountDown = new CountDownData { StartMilliSeconds = 100, DurationMilliSeconds = 50 } };
            var levels = new[] { 0, 99, 100, 299, 300, 600 }.Select(s =>
            {
                data.Score = new GameScore { Scores = s };
                return new GameOverTimeLimitRule().GetGameResult(data, level, 0).ScoreLevel;
            });
            Assert.Equal(new[] { 0, 0, 1, 1, 2, 3 }, levels);
            Assert.False(new GameOverTimeLimitRule().GetGameResult(data, level, 149).IsGameOver);
            Assert.True(new GameOverTimeLimitRule().GetGameResult(data, level, 150).IsGameOver);
        }

        [Fact]
        public void WayRuleFindsASwapThatMatchesOrReportsNone()
        {
            var data = Runtime(Board);
            var layout = MapLayoutRuleType.HorizonAndVertical.CreateRule();
            var move = MoveRuleType.Swap.CreateRule();
            var way = WayRuleType.MatchThree.CreateRule();
            Assert.True(way.TryFindOneWay(data, layout, move, out var hint));
            var swapped = new LevelRuntimeData { LevelMap = move.Move(data, hint.From, hint.To).ResultMap };
            Assert.NotEmpty(new RemoveRuleMatchThree().MatchAndRemove(swapped, swapped.LevelMap.Blocks[hint.To.Coordinate.y][hint.To.Coordinate.x],
                swapped.LevelMap.Blocks[hint.From.Coordinate.y][hint.From.Coordinate.x]).RemovedBlocks);
            Assert.True(way.IsNoWay(Runtime("12", "34"), layout, move));
        }
    }
}

/*
 * Runs one match-three level over the event hub. The constructor builds the level from its config
 * and picks rule objects by the level's rule types. StarGame creates the runtime data, publishes
 * the starting state and starts CheckLoop, which polls about every 50 ms to advance the countdown
 * and check for game over. Drags, effects and button clicks arrive as hub events. A drag swaps two
 * blocks and swaps them back when nothing matches; otherwise DoRemove runs a remove, score and
 * refill cascade. Flags on the shared _runtimeData link the loop to these handlers.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Components.EventHubSystem;
using Components.Game.MatchThree.Config;
using Components.Game.MatchThree.Effect;
using Components.Game.MatchThree.Events;
using Components.Game.MatchThree.LevelData;
using Components.Game.MatchThree.LevelData.Rule;
using Components.Game.MatchThree.View.UserInput;
using Components.TimeTool;
using ZalnoRa.Runtime.Components.Game.MatchThree.OutData;
using UnityEngine;

namespace Components.Game.MatchThree
{
    public class MatchThreeLevelController : IDisposable
    {
        private readonly DisposableEventHub _eventHub;
        private readonly Level _level;
        private readonly IMapRegenerateRule _mapRegenerateRule;
        private readonly IMoveRule _moveRule;
        private readonly IRemoveRule _removeRule;
        private readonly IScoreRule _scoreRule;
        private readonly IGameOverRule _gameOverRule;
        private readonly ICountDownRule _countDownRule;
        private readonly IAwardsOfScoreRule _awardsOfScoreRule;
        private readonly RandomGenerator _random;
        /// <summary>
        /// Called with true for restart and false for return.
        /// </summary>
        private readonly Action<bool> _returnAction;
        private LevelRuntimeData _runtimeData;
        private MatchEffectController _effectController;

        public MatchThreeLevelController(LevelConfig config, IEventHub eventHub, RandomGenerator randomGenerator,
            Action<bool> returnAction)
        {
            _eventHub = new DisposableEventHub(eventHub);
            _random = randomGenerator;
            _level = config.CreateLevel(_random);
            _returnAction = returnAction;
            // Each rule is picked by RuleCreator from the type stored in the level's rule set, so
            // each level can mix its own behaviours.
            _mapRegenerateRule = RuleCreator.CreateRule(_level.LevelRule.MapRegenerateRuleType);
            _moveRule = RuleCreator.CreateRule(_level.LevelRule.MoveRuleType);
            _removeRule = RuleCreator.CreateRule(_level.LevelRule.RemoveRuleType);
            _scoreRule = RuleCreator.CreateRule(_level.LevelRule.ScoreRuleType);
            _gameOverRule = RuleCreator.CreateRule(_level.LevelRule.GameOverRuleType);
            _countDownRule = RuleCreator.CreateRule(_level.LevelRule.CountDownRuleType);
            _awardsOfScoreRule = RuleCreator.CreateRule(_level.LevelRule.AwardsOfScoreRuleType);
            // The handlers are registered here but read _runtimeData, which exists only after
            // StarGame has run.
            _eventHub.Register<BlockDragEvent>(ReceiveBlockDragEvent);
            _eventHub.Register<ClickRestartEvent>(ReceiveClickRestartEvent);
            _eventHub.Register<ClickReturnEvent>(ReceiveClickReturnEvent);
            _effectController = new MatchEffectController(_eventHub);
            _eventHub.Register<MatchThreeEffect>(HandleEffectEvent);
        }

        public void Dispose()
        {
            _eventHub.Dispose();
            _effectController.Dispose();
        }

        public void StarGame()
        {
            // Both the runtime data and the first countdown are based on the same epoch clock that
            // CheckLoop later reads.
            _runtimeData = LevelRuntimeData.CreateInitData(_level, TimeData.CurrentEpochTime, _random);
            //第一次计算时间
            _runtimeData.CountDown = _countDownRule.CreateCountDownData(_level.LevelRule.CountDownConfig,
                TimeData.CurrentEpochTime);

            _eventHub.Publish(_runtimeData.CountDown.countDownPhase);
            _eventHub.Publish(_runtimeData.LevelMap);
            _eventHub.Publish(_runtimeData.Score);
            _eventHub.Publish(_runtimeData.Result);
            _eventHub.Publish(new BlockDragEventConfig {CanDrag = true});
            _eventHub.Publish(_runtimeData.Start);
            // CheckLoop is async void: StarGame returns at the loop's first await, and the loop
            // then runs on its own until it returns.
            CheckLoop(_runtimeData);
        }

        private async void CheckLoop(LevelRuntimeData runtimeData)
        {
            long curTime = TimeData.CurrentEpochTime;
            long preTime = curTime;
            long loopCount = 0;
            while (true)
            {
                // With the 50 ms delay, every 40th pass is roughly every two seconds; it publishes
                // a progress snapshot whose remaining time is clamped at 0.
                if (++loopCount % 40 == 0)
                {
                    MatchThreeOutData outData =
                        new MatchThreeOutData()
                        {
                            TotalTimeCount = _runtimeData.CountDown.DurationMilliSeconds,
                            RemainTimeCount = Math.Max(0, _runtimeData.CountDown.EndMilliSeconds -
                                                          TimeData.CurrentEpochTime)
                        };

                    _eventHub.Publish(outData);
                }


                curTime = TimeData.CurrentEpochTime;
                // During a removal cascade the countdown is paused: the elapsed time is added to
                // the total duration instead, so 50 ms spent removing adds 50 to
                // DurationMilliSeconds.
                if (!_runtimeData.IsRemoving)
                {
                    _runtimeData.CountDown = _countDownRule.Update(runtimeData.CountDown,
                        _level.LevelRule.CountDownConfig,
                        curTime - preTime);
                }
                else
                {
                    _runtimeData.CountDown.DurationMilliSeconds += curTime - preTime;
                }

                _eventHub.Publish(_runtimeData.CountDown);

                // A non-zero deltaPhase means this tick moved the countdown into another phase, so
                // the phase is published again only then.
                if (runtimeData.CountDown.countDownPhase.deltaPhase != 0)
                {
                    _eventHub.Publish(_runtimeData.CountDown.countDownPhase);
                }

                // Each tick's delta covers the time since the previous tick, including the 50 ms
                // wait and any handler work.
                preTime = curTime;

                await Task.Delay(50);
                // While a drag is being handled, the countdown still ticks but the give-up and
                // game-over checks are skipped.
                if (runtimeData.IsHandleUserInput)
                {
                    continue;
                }

                // Set by restart or return; the loop stops without completing the countdown.
                if (runtimeData.IsUserGiveUpGame)
                {
                    return;
                }

                // CheckGameResult publishes the game-over events the first time it sees the end;
                // the loop then completes the countdown, publishes it and exits.
                if (CheckGameResult(_runtimeData).IsGameOver)
                {
                    runtimeData.CountDown = _countDownRule.Complete(runtimeData.CountDown,
                        _level.LevelRule.CountDownConfig);
                    _eventHub.Publish(_runtimeData.CountDown);

                    if (runtimeData.CountDown.countDownPhase.deltaPhase != 0)
                    {
                        _eventHub.Publish(_runtimeData.CountDown.countDownPhase);
                    }

                    return;
                }
            }
        }


        /// <summary>
        /// Locks input for the whole move and unlocks it in finally, so dragging is re-enabled even
        /// if handling throws. The game result is checked only after a drag that removed blocks.
        /// </summary>
        private async void ReceiveBlockDragEvent(BlockDragEvent dragEvent)
        {
            _runtimeData.IsHandleUserInput = true;
            await _eventHub.Publish(new BlockDragEventConfig {CanDrag = false});
            bool isValidDrag;
            try
            {
                isValidDrag = await HandleBlockDragEvent(dragEvent);
            }
            finally
            {
                await _eventHub.Publish(new BlockDragEventConfig {CanDrag = true});
                _runtimeData.IsHandleUserInput = false;
            }

            if (!isValidDrag)
            {
                return;
            }

            CheckGameResult(_runtimeData);
        }

        private async Task<bool> HandleBlockDragEvent(BlockDragEvent dragEvent)
        {
            var sourceBlock = dragEvent.Block;
            // The target is the neighbour of the dragged block in the drag direction.
            var targetBlock = _runtimeData.LevelMap.GetBlockByCoordinate(sourceBlock.Coordinate, dragEvent.Direction);
            MoveResult moveResult = _moveRule.Move(_runtimeData, sourceBlock, targetBlock);
            if (!moveResult.IsMoveSuccess)
            {
                return false;
            }

            // The step is counted before the match check and taken back below if the blocks are
            // swapped back.
            _runtimeData.Steps++;
            _runtimeData.LevelMap = moveResult.ResultMap;
            await _eventHub.Publish(moveResult);
            // Only the two positions the blocks moved to are checked for matches.
            Block[] moveToBlocks = {moveResult.SourceMove.To, moveResult.TargetMove.To};

            //检查消除
            RemoveResult removeResult = _removeRule.MatchAndRemove(_runtimeData, moveToBlocks);
            //如果没消除东西移动归位
            if (removeResult.RemovedBlocks.Length == 0)
            {
                // The swap back moves the blocks from their new positions to their old ones.
                MoveResult returnMove = _moveRule.Move(_runtimeData, moveResult.TargetMove.To, moveResult.SourceMove.To);
                if (returnMove.IsMoveSuccess)
                {
                    _runtimeData.Steps--;
                    _runtimeData.LevelMap = returnMove.ResultMap;
                    _eventHub.Publish(new RemoveFail());

                    await _eventHub.Publish(returnMove);
                }

                // A drag with no match returns false whether or not the swap back succeeded.
                return false;
            }

            await DoRemove(removeResult);
            return true;
        }

        /// <summary>
        /// Removes blocks in rounds. Each round stores the map without the removed blocks, scores
        /// them, publishes the result, then refills the map and checks the changed cells for new
        /// matches. It loops until a refill changes nothing or finds no match. MatchHits counts
        /// rounds and MatchCount counts blocks: three removed, then four in a cascade, gives 2 and
        /// 7.
        /// </summary>
        private async Task DoRemove(RemoveResult removeResult)
        {
            var outData = new MatchThreeOutData();


            outData.LastScore = _runtimeData.Score.Scores;

            // Pauses the countdown in CheckLoop until the cascade ends.
            _runtimeData.IsRemoving = true;

            //消除字块
            while (true)
            {
                outData.MatchHits++;
                outData.MatchCount += removeResult.RemovedBlocks.Length;

                _runtimeData.LevelMap = removeResult.MapAfterRemoved;
                //计算分数
                _runtimeData.Score =
                    _scoreRule.GetNewScoreWhenRemove(_level.LevelRule, _runtimeData.Score, removeResult);
                // The removal result carries the new score, so listeners can show it with the
                // removal.
                removeResult.GameScore = _runtimeData.Score;

                //消除的表现
                await _eventHub.Publish(removeResult);
                await _eventHub.Publish(_runtimeData.Score);

                //删除字块后再生成字块
                MapRegenerateResult regenerateResult = _mapRegenerateRule.Regenerate(_runtimeData, _level);
                var allChanges =
                    regenerateResult.NewBlockChanges.Concat(regenerateResult.ExistedBlockChanges);
                // If the refill moved or added no block, no new match is possible and the cascade
                // ends.
                if (allChanges.Any())
                {
                    _runtimeData.LevelMap = regenerateResult.LevelMap;
                    await _eventHub.Publish(regenerateResult);
                    // The next round checks only the cells that blocks moved to or were created
                    // in.
                    Block[] targetBlocks = allChanges.Select(c => c.To).ToArray();
                    removeResult = _removeRule.MatchAndRemove(_runtimeData, targetBlocks);

                    // Time is reduced after every refill by the score added in this round, before
                    // checking whether the refill made a new match.
                    DecreaseTime(_runtimeData.Score.LastAddScore);

                    if (removeResult.RemovedBlocks.Length != 0)
                    {
                        continue;
                    }
                }

                break;
            }

            _runtimeData.IsRemoving = false;

            outData.NowScore = _runtimeData.Score.Scores;

            // The final snapshot holds the score before and after the cascade and the current
            // countdown.
            outData.TotalTimeCount = _runtimeData.CountDown.DurationMilliSeconds;
            outData.RemainTimeCount = Math.Max(0, _runtimeData.CountDown.EndMilliSeconds -
                                                  TimeData.CurrentEpochTime);
            _eventHub.Publish(outData);
        }


        /// <summary>
        /// Passes the score to the awards rule to get a new countdown, then publishes it with an
        /// audio clear-up event. When the countdown falls back to a lower level, it also publishes
        /// a second clear-up and the new phase.
        /// </summary>
        private void DecreaseTime(int score)
        {
            _runtimeData.CountDown = _awardsOfScoreRule.Decrease(_runtimeData.CountDown,
                _level.LevelRule.CountDownConfig,
                _level.LevelRule.AwardsOfScoreConfig, score);
            _eventHub.Publish(_runtimeData.CountDown);
            _eventHub.Publish(new AudioPlayTimeClearUpEvent());
            if (_runtimeData.CountDown.backToLowerLevel)
            {
                _eventHub.Publish(new AudioPlayTimeClearUpEvent());
                _eventHub.Publish(_runtimeData.CountDown.countDownPhase);
            }
        }

        /// <summary>
        /// Once a result says game over, it is returned as stored, so the game-over events are
        /// published only once. Otherwise the rule judges the current time and the result is
        /// stored.
        /// </summary>
        private GameResult CheckGameResult(LevelRuntimeData runtimeData)
        {
            if (runtimeData.Result.IsGameOver)
            {
                return runtimeData.Result;
            }

            GameResult result = _gameOverRule.GetGameResult(runtimeData, _level, TimeData.CurrentEpochTime);
            runtimeData.Result = result;
            if (result.IsGameOver)
            {
                PushGameOverEvents(result);
            }

            return result;
        }

        private async void HandleEffectEvent(MatchThreeEffect effect)
        {
            switch (effect.Data.Type)
            {
                // Locks input like a drag does, removes blocks through the remove-all rule
                // starting from the map's centre cell, then runs the same cascade. On a 7 by 9
                // map, integer halves give cell (3, 4).
                case MatchThreeEffectType.ExplosionAll:
                    _runtimeData.IsHandleUserInput = true;
                    await _eventHub.Publish(new BlockDragEventConfig {CanDrag = false});
                    var block = _runtimeData.LevelMap.GetBlockByCoordinate(
                        new Vector2Int(_runtimeData.LevelMap.GetSize().x / 2, _runtimeData.LevelMap.GetSize().y / 2),
                        new Vector2Int());
                    var removeResult = new RemoveRuleMatchThreeRemoveAll().MatchAndRemove(_runtimeData, new[] {block});

                    _eventHub.Publish(new LevelMapShakeEvent());
                    _eventHub.Publish(new AudioPlayBoomEvent());
                    await DoRemove(removeResult);
                    _runtimeData.IsHandleUserInput = false;
                    await _eventHub.Publish(new BlockDragEventConfig {CanDrag = true});
                    break;
                case MatchThreeEffectType.ReduceTime:
                    // Integer arithmetic: a ReduceTime of 12 gives 24 / 5 = 4 as the score passed
                    // to DecreaseTime.
                    DecreaseTime(effect.Data.ReduceTime * 2 / 5);
                    break;
                case MatchThreeEffectType.UnknownStatus:
                    break;
                // Effect types other than the three listed throw here.
                default: throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Disables dragging and publishes the final countdown. It waits for the GameOver handlers,
        /// then publishes an empty map to clear the board, then the result.
        /// </summary>
        private async void PushGameOverEvents(GameResult result)
        {
            _eventHub.Publish(new BlockDragEventConfig {CanDrag = false});
            _eventHub.Publish(_runtimeData.CountDown);
            await _eventHub.Publish(new GameOver());
            _eventHub.Publish(new LevelMap {Blocks = new Block[0][], Floors = new Floor[0][]});
            _eventHub.Publish(result);
        }

        private void ReceiveClickRestartEvent(ClickRestartEvent arg)
        {
            // The flag stops CheckLoop on its next pass after the delay; the return action then
            // restarts (true) or leaves (false).
            _runtimeData.IsUserGiveUpGame = true;
            _returnAction(true);
        }

        private void ReceiveClickReturnEvent(ClickReturnEvent arg)
        {
            _runtimeData.IsUserGiveUpGame = true;
            _returnAction(false);
        }
    }
}

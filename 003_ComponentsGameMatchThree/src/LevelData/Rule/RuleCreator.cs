/*
 * Extension methods that turn each rule-type enum value into a new rule instance, so every call
 * returns a separate object. The first seven factories throw ArgumentOutOfRangeException for
 * values without a case, while the way and layout factories throw NotImplementedException, which a
 * caller catching only the former will not intercept.
 */
using System;

namespace Components.Game.MatchThree.LevelData.Rule
{
    public static class RuleCreator
    {
        /// <summary>
        /// Called as type.CreateRule(); the rules created in this file take no constructor
        /// arguments and get level data only through their method parameters.
        /// </summary>
        public static IGameOverRule CreateRule(this GameOverRuleType type)
        {
            switch (type)
            {
                case GameOverRuleType.TimeLimit:
                    return new GameOverTimeLimitRule();
                default:
                    throw new ArgumentOutOfRangeException(nameof(type), type, null);
            }
        }

        public static IRemoveRule CreateRule(this RemoveRuleType type)
        {
            switch (type)
            {
                case RemoveRuleType.MatchThree:
                    return new RemoveRuleMatchThree();
                default:
                    throw new ArgumentOutOfRangeException(nameof(type), type, null);
            }
        }

        public static IMapRegenerateRule CreateRule(this MapRegenerateRuleType type)
        {
            switch (type)
            {
                case MapRegenerateRuleType.RandomBlockDownToUpDrop:
                    return new RandomBlockDownToUpDropRule();
                default:
                    throw new ArgumentOutOfRangeException(nameof(type), type, null);
            }
        }

        public static IMoveRule CreateRule(this MoveRuleType type)
        {
            switch (type)
            {
                case MoveRuleType.Swap:
                    return new MoveSwapRule();
                default:
                    throw new ArgumentOutOfRangeException(nameof(type), type, null);
            }
        }

        public static IScoreRule CreateRule(this ScoreRuleType type)
        {
            switch (type)
            {
                case ScoreRuleType.ScoreByCount:
                    return new ScoreByCountRule();
                default:
                    throw new ArgumentOutOfRangeException(nameof(type), type, null);
            }
        }

        /// <summary>
        /// The count-down factory is the only one with two cases, giving the phase-based speed rule
        /// or the fixed-time rule.
        /// </summary>
        public static ICountDownRule CreateRule(this CountDownRuleType type)
        {
            switch (type)
            {
                case CountDownRuleType.SpeedVariable:
                    return new SpeedVariableCountDownRule();
                case CountDownRuleType.FixedTime:
                    return new FixedTimeCountDownRule();
                default:
                    throw new ArgumentOutOfRangeException(nameof(type), type, null);
            }
        }

        public static IAwardsOfScoreRule CreateRule(this AwardsOfScoreRuleType type)
        {
            switch (type)
            {
                case AwardsOfScoreRuleType.FixedDecreaseProgress:
                    return new AwardsOfScoreRule();
                default:
                    throw new ArgumentOutOfRangeException(nameof(type), type, null);
            }
        }

        /// <summary>
        /// The exception message carries the unmatched enum value.
        /// </summary>
        public static IWayRule CreateRule(this WayRuleType type)
        {
            switch (type)
            {
                case WayRuleType.MatchThree:
                    return new MatchThreeWayRule();
                default:
                    throw new NotImplementedException($"Rule not implemented: {type}");
            }
        }

        public static IMapLayoutRule CreateRule(this MapLayoutRuleType type)
        {
            switch (type)
            {
                case MapLayoutRuleType.HorizonAndVertical:
                    return new HorizonAndVerticleMapLayoutRule();
                default:
                    throw new NotImplementedException($"Rule not implemented: {type}");
            }
        }
    }
}

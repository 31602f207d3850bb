/*
 * Rule contract that takes the countdown state, its two configs and a score, and returns the
 * resulting CountDownData.
 */
using Components.Game.MatchThree.Config;

namespace Components.Game.MatchThree.LevelData
{
    /// <summary>
    /// 得分计算规则
    /// </summary>
    public interface IAwardsOfScoreRule
    {
        CountDownData Decrease(CountDownData countDownData,
            CountDownConfig countDownConfig,
            AwardsOfScoreConfig awardsOfScoreConfig,
            int score);
    }
}

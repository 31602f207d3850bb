/*
 * Spends a score reward against the countdown: awardsPerScore times the score is removed from
 * progress phase by phase down to each phase's start, and each removed stretch divided by that
 * phase's speed is added to DurationMilliSeconds, pushing the end time later. Dropping below a
 * phase start sets backToLowerLevel; a new CountDownData is returned and the input is only read.
 */
using Components.Game.MatchThree.Config;

namespace Components.Game.MatchThree.LevelData.Rule
{
    public class AwardsOfScoreRule : IAwardsOfScoreRule
    {
        public CountDownData Decrease(CountDownData countDownData, CountDownConfig countDownConfig, AwardsOfScoreConfig awardsOfScoreConfig, int score)
        {
            float awards = awardsOfScoreConfig.awardsPerScore * score;
            float progress = countDownData.progress;
            int phase = countDownData.phase;
            float duration = 0;
            CountDownData newCountDownData = new CountDownData();

            // Example: phase 1 starts at 0.5 with speed 0.001, phase 0 starts at 0 with speed
            // 0.002, progress 0.6, awards 0.3. The first pass takes 0.1 for 100 ms and falls to
            // phase 0; the second takes 0.2 for 100 ms, leaving progress 0.3 and 200 ms added.
            while (true)
            {
                float phaseStart = countDownConfig.CountDownUnitConfigs[phase].start;

                if (awards <= progress - phaseStart)
                {
                    // 当进度在0阶段内
                    duration += awards / countDownConfig.CountDownUnitConfigs[phase].speed;
                    progress -= awards;
                    break;
                }
                else
                {
                    if (phase == 0 && awards > progress)    // 用户可理解：当顶级阶段剩余时间小于stepsAward, 使游戏结束
                    {
                        duration += progress / countDownConfig.CountDownUnitConfigs[phase].speed;
                        progress = 0;
                        break;
                    } else {
                        // 当0 >= 进度 > 进度阶段下限时
                        duration += (progress - phaseStart) / countDownConfig.CountDownUnitConfigs[phase].speed;
                        awards -= progress - phaseStart;
                        progress = phaseStart;
                        phase = phase - 1;
                        newCountDownData.backToLowerLevel = true;
                    }
                }
            }

            newCountDownData.progress = progress;
            newCountDownData.phase = phase;
            newCountDownData.StartMilliSeconds = countDownData.StartMilliSeconds;
            newCountDownData.DurationMilliSeconds = countDownData.DurationMilliSeconds + (long)duration;
            
            return newCountDownData;
        }
    }
}

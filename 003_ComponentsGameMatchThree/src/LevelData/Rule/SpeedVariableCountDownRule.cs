/*
 * Advances a countdown's progress from 0 toward 1 at the speed of the config unit whose [start,
 * end) range contains the current progress, and records phase changes in countDownPhase.
 * CreateCountDownData starts at progress 0 in phase 0, Update steps it by frame time, and Complete
 * jumps straight to 1 in the last phase.
 */
using Components.Game.MatchThree.Config;

namespace Components.Game.MatchThree.LevelData.Rule
{
    public class SpeedVariableCountDownRule : ICountDownRule
    {
        public CountDownData Update(CountDownData countDownData, CountDownConfig countDownConfig, float deltaTime)
        {
            // A finished countdown is returned as is, so later updates change nothing.
            if (countDownData.progress >= 1)
                return countDownData;

            var nextData = new CountDownData()
            {
                progress = countDownData.progress,
                StartMilliSeconds = countDownData.StartMilliSeconds,
                DurationMilliSeconds = countDownData.DurationMilliSeconds
            };

            // The phase is taken from progress before this step, so crossing into a new range is
            // reported on the following update.
            for (var i = 0; i < countDownConfig.CountDownUnitConfigs.Length; i++)
            {
                var countDownUnitConfig = countDownConfig.CountDownUnitConfigs[i];
                if (countDownData.progress >= countDownUnitConfig.start && countDownData.progress < countDownUnitConfig.end)
                {
                    nextData.phase = i;
                    break;
                }
            }

            // Example: progress 0.4 in a unit with speed 0.2 and deltaTime 0.5 becomes 0.5; the
            // step is not clamped, so progress can pass 1.
            nextData.progress += countDownConfig.CountDownUnitConfigs[nextData.phase].speed * deltaTime;

            // countDownPhase is filled only when the phase changes; going from phase 0 to 2 gives
            // deltaPhase 2 and speed equal to the new unit's speedAddition plus 1.
            if (nextData.phase != countDownData.phase)
            {
                nextData.countDownPhase.deltaPhase = nextData.phase - countDownData.phase;
                nextData.countDownPhase.speed = countDownConfig.CountDownUnitConfigs[nextData.phase].speedAddition + 1;
            }

            return nextData;
        }

        public CountDownData Complete(CountDownData countDownData, CountDownConfig countDownConfig)
        {
            var nextData = new CountDownData()
            {
                progress = 1,
                phase = countDownConfig.CountDownUnitConfigs.Length - 1,
                StartMilliSeconds = countDownData.StartMilliSeconds,
                DurationMilliSeconds = countDownData.DurationMilliSeconds
            };

            if (nextData.phase != countDownData.phase)
            {
                nextData.countDownPhase.deltaPhase = nextData.phase - countDownData.phase;
                nextData.countDownPhase.speed = countDownConfig.CountDownUnitConfigs[nextData.phase].speedAddition + 1;
            }

            return nextData;
        }

        public CountDownData CreateCountDownData(CountDownConfig countDownConfig, long currentTime)
        {
            // realDuration is in seconds and is stored as milliseconds, so 1.5 becomes 1500.
            return new CountDownData()
            {
                StartMilliSeconds = currentTime,
                DurationMilliSeconds = (long)(countDownConfig.realDuration * 1000),
                progress = 0,
                phase = 0,
                countDownPhase = new CountDownPhase
                {
                    phase = 0,
                    deltaPhase = 1,
                    speed = countDownConfig.CountDownUnitConfigs[0].speedAddition + 1
                }
            };
        }
    }
}

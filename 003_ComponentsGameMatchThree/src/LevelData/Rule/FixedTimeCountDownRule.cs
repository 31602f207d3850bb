/*
 * Countdown rule where progress rises at a constant rate set by baseDuration; each call returns a
 * new CountDownData keeping the start and duration. Complete jumps progress to 1, and
 * CreateCountDownData sets the start time and a duration from realDuration.
 */
using Components.Game.MatchThree.Config;

namespace Components.Game.MatchThree.LevelData.Rule
{
    public class FixedTimeCountDownRule : ICountDownRule
    {
        /// <summary>
        /// deltaTime is measured against baseDuration times 1000: with baseDuration 60, a deltaTime
        /// of 16 adds 16/60000, so 60000 units of deltaTime in total reach progress 1.
        /// </summary>
        public CountDownData Update(CountDownData countDownData, CountDownConfig countDownConfig, float deltaTime)
        {
            CountDownData newCountDownData = new CountDownData()
            {
                progress = countDownData.progress,
                StartMilliSeconds = countDownData.StartMilliSeconds,
                DurationMilliSeconds = countDownData.DurationMilliSeconds
            };

            // 进度上涨 1.0f / Duration * deltaTime
            newCountDownData.progress += 1.0f / (countDownConfig.baseDuration * 1000f) * deltaTime;

            return newCountDownData;
        }

        public CountDownData Complete(CountDownData countDownData, CountDownConfig countDownConfig)
        {
            return new CountDownData
            {
                progress = 1,
                StartMilliSeconds = countDownData.StartMilliSeconds,
                DurationMilliSeconds = countDownData.DurationMilliSeconds
            };
        }

        /// <summary>
        /// Example: realDuration 90 gives DurationMilliSeconds 90000, so EndMilliSeconds is
        /// currentTime plus 90000.
        /// </summary>
        public CountDownData CreateCountDownData(CountDownConfig countDownConfig, long currentTime)
        {
            return new CountDownData
            {
                StartMilliSeconds = currentTime,
                DurationMilliSeconds = (long)(countDownConfig.realDuration * 1000f),
            };
        }
    }
}

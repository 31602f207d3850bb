/*
 * Countdown state: progress, phase, and a start time and duration in milliseconds whose sum is
 * EndMilliSeconds. The phase lives in a separate CountDownPhase object, alongside deltaPhase and
 * speed.
 */
namespace Components.Game.MatchThree.LevelData
{
    public class CountDownData
    {
        public float progress;

        /// <summary>
        /// Forwards to countDownPhase, so replacing that object also changes phase.
        /// </summary>
        public int phase {
            get => countDownPhase.phase;
            set => countDownPhase.phase = value;
        }

        public long StartMilliSeconds;
        public long DurationMilliSeconds;

        public bool backToLowerLevel;

        public long EndMilliSeconds => DurationMilliSeconds + StartMilliSeconds;

        public CountDownPhase countDownPhase = new CountDownPhase();
    }

    public class CountDownPhase
    {
        public int phase;
        public int deltaPhase;
        public float speed;
    }
}

/*
 * Mutable state of one game in progress: the working map, countdown, step count, score, start and
 * result records, the random source, and flags for giving up, input handling and an ongoing
 * removal.
 */
using Components.Game.MatchThree.LevelData;

namespace Components.Game.MatchThree.LevelData
{
    public class LevelRuntimeData
    {
        public LevelMap LevelMap;
        public CountDownData CountDown;
        public int Steps;
        public GameScore Score;
        public GameStart Start;
        public GameResult Result;
        public bool IsUserGiveUpGame;
        public RandomGenerator RandomGenerator;
        public bool IsHandleUserInput;
        public bool IsRemoving;
        
        /// <summary>
        /// Deep-clones the map so play never edits the given Level; input handling and removal
        /// start off, Steps starts at 0, and the countdown starts with zero times and progress.
        /// </summary>
        public static LevelRuntimeData CreateInitData(Level level, long startTimeMilliSeconds, RandomGenerator randomGenerator)
        {
            return new LevelRuntimeData()
            {
                LevelMap = level.LevelMap.DeepClone(),
                CountDown = new CountDownData(),
                Score = new GameScore(),
                Start = new GameStart(),
                Result = new GameResult(),
                RandomGenerator = randomGenerator,
                IsHandleUserInput = false,
                IsRemoving = false
            };
        }
    }
}

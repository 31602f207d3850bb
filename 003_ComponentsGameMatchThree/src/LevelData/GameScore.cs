/*
 * Running score total plus the most recently added amount; ScoreView counts from their difference
 * up to the total.
 */
namespace Components.Game.MatchThree.LevelData
{
    public class GameScore
    {
        public int Scores;
        public int LastAddScore;
    }
}

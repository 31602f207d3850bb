/*
 * Outcome record holding a game-over flag and a score level, with a dash-joined text form.
 */
namespace Components.Game.MatchThree.LevelData
{
    public class GameResult
    {
        public bool IsGameOver;
        public int ScoreLevel;
        
        public override string ToString()
        {
            return $"GameResult-{IsGameOver}-{ScoreLevel}";
        }
    }
}

/*
 * Message carrying a PiecePrefabConfig, the set of prefabs that pieces are looked up in.
 */
using Components.Game.MatchThree.View.Config;

namespace Components.Game.MatchThree.LevelData
{
    public class PieceThemeEvent
    {
        public PiecePrefabConfig PiecePrefabConfig;
    }
}

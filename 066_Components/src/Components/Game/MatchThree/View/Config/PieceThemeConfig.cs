/*
 * An editor-created asset holding a default piece prefab configuration and a list of named piece
 * themes, each with its own prefab configuration.
 */
using UnityEngine;

namespace Components.Game.MatchThree.View.Config
{
    [CreateAssetMenu(fileName = "PieceThemeConfig", menuName = "PieceThemeConfig", order = 1)]
    public class PieceThemeConfig : ScriptableObject
    {
        public PiecePrefabConfig defaultConfig;
        public SinglePieceTheme[] pieceThemes;
    }

    [System.Serializable]
    public class SinglePieceTheme
    {
        public string pieceThemeName;
        public PiecePrefabConfig piecePrefabs;
    }
}

/*
 * Asset that looks up a PieceView prefab for each PieceType by the prefab's GameObject name.
 */
using Components.Game.MatchThree.LevelData;
using UnityEngine;

namespace Components.Game.MatchThree.View.Config
{
    [CreateAssetMenu(fileName = "PiecePrefabConfig", menuName = "PiecePrefabConfig", order = 1)]
    public class PiecePrefabConfig : PrefabConfig<PieceType, PieceView>
    {
       
    }
}

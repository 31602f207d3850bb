/*
 * An empty MonoBehaviour; PiecePrefabConfig uses it as the type of its prefabs.
 */
using UnityEngine;

namespace Components.Game.MatchThree.View
{
    public class PieceView : MonoBehaviour
    {
        
    }
}

/*
 * Empty component on background prefabs, which FloorView creates and destroys by type.
 */
using Components.Game.MatchThree.LevelData;
using UnityEngine;

namespace Components.Game.MatchThree.View
{
    public class BackgroundView : MonoBehaviour
    {
    }
}

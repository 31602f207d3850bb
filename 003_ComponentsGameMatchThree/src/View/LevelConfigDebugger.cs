/*
 * Holds a level config asset, a level config and a LevelMapView field for the inspector; it
 * defines no methods.
 */
using Components.Game.MatchThree.Config;
using UnityEngine;

namespace Components.Game.MatchThree.View
{
    public class LevelConfigDebugger : MonoBehaviour
    {
       [SerializeField] private LevelConfigObject LevelConfigObject;
       [SerializeField] private LevelConfig LevelConfig;

       private LevelMapView LevelMapView;
    }
}

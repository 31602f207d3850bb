/*
 * Asset that looks up a BackgroundView prefab for each BackgroundType by the prefab's GameObject
 * name.
 */
using Components.Game.MatchThree.LevelData;
using UnityEngine;

namespace Components.Game.MatchThree.View.Config
{
    [CreateAssetMenu(fileName = "BackgroundPrefabConfig", menuName = "BackgroundPrefabConfig", order = 2)]
    public class BackgroundPrefabConfig : PrefabConfig<BackgroundType, BackgroundView>
    {
       
    }
}

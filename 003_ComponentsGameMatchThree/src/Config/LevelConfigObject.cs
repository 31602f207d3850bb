/*
 * Asset that pairs a level config with its audio config. Unity calls OnValidate when the asset is
 * edited in the inspector, which recomputes the countdown durations.
 */
using UnityEngine;

namespace Components.Game.MatchThree.Config
{
    [CreateAssetMenu(fileName = "LevelConfigObject", menuName = "LevelConfigObject", order = 0)]
    public class LevelConfigObject : ScriptableObject
    {
        public LevelConfig LevelConfig;
        public AudioResConfig AudioResConfig;
        private void OnValidate()
        {
            LevelConfig.LevelRule.CountDownConfig.OnValidate();
        }
    }
}

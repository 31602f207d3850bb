/*
 * Holds a level's map layout and its rules, and turns them into a runtime Level through
 * CreateLevel.
 */
using System;
using Components.Game.MatchThree.LevelData;
using Components.Game.MatchThree.LevelData.Rule;
using UnityEngine;

namespace Components.Game.MatchThree.Config
{
    [Serializable]
    public class LevelConfig
    {
        public LevelMapConfig LevelMapConfig;
        public LevelRule LevelRule;

        public Level CreateLevel(RandomGenerator randomGenerator)
        {
            // Runs before the map is built, and the map builder reads this same LevelRule for its
            // remove rule type.
            LevelRule.Init();

            var levelMap = LevelMapCreator.CreateLevelMap(this, randomGenerator);

            return new Level
            {
                LevelMap = levelMap,
                LevelRule = LevelRule
            };
        }
    }
}

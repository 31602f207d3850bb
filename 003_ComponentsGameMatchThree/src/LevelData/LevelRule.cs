/*
 * Serializable rule settings for a level: one chosen type per rule kind (map regeneration, move,
 * removal, scoring, game over, countdown, score awards), the countdown and award configs, a
 * block-type limit, ascending score-level thresholds and a score coefficient.
 */
using System;
using UnityEngine;

namespace Components.Game.MatchThree.LevelData
{
    [Serializable]
    public class LevelRule
    {
        public Rule.MapRegenerateRuleType MapRegenerateRuleType;
        public Rule.MoveRuleType MoveRuleType;
        public Rule.RemoveRuleType RemoveRuleType;
        public Rule.ScoreRuleType ScoreRuleType;
        public Rule.GameOverRuleType GameOverRuleType;
        public Rule.CountDownRuleType CountDownRuleType;
        public Components.Game.MatchThree.Config.CountDownConfig CountDownConfig;
        public Rule.AwardsOfScoreRuleType AwardsOfScoreRuleType;
        public Components.Game.MatchThree.Config.AwardsOfScoreConfig AwardsOfScoreConfig;

        public int MaxBlockTypeCount;
        
        [Header("从小到大排列")]
        public int[] ScoreLevelThreshold;
        
        [Header("分数增长系数")]
        public int ScoreCoefficient;
        /// <summary>
        /// CountDownConfig must be assigned before this runs, since it is used without a null
        /// check.
        /// </summary>
        public void Init()
        {
            this.CountDownConfig.Init();
        }
    }
}

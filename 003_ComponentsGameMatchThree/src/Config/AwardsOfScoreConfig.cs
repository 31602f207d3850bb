/*
 * Serializable setting that holds the awardsPerScore factor, which defaults to 0.0001.
 */
using System;

namespace Components.Game.MatchThree.Config
{
    [Serializable]
    public class AwardsOfScoreConfig
    {
        public float awardsPerScore = 0.0001f;
    }
}

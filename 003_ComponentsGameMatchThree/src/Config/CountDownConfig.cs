/*
 * Describes a countdown split into units, each covering part of the 0–1 range at its own speed.
 * Init derives each unit's speed and duration from baseDuration and sums the durations into
 * realDuration; OnValidate reruns it.
 */
using System;
using System.Linq;
using DG.Tweening;
using UnityEngine;

namespace Components.Game.MatchThree.Config
{
    [Serializable]
    public class CountDownConfig
    {
        [Tooltip("基准时长")] public float baseDuration;
        [Tooltip("实际时长")] public float realDuration;
        public CountDownUnitConfig[] CountDownUnitConfigs;

        public void Init()
        {
            float speedFactor = 1 / baseDuration;
            foreach (var unitConfig in CountDownUnitConfigs)
            {
                // With baseDuration 60 and speedAddition 0, a unit from 0 to 1 gets speed 1/60000
                // and duration 60. Setting speedAddition to 1 doubles the speed and halves the
                // duration.
                unitConfig.speed = (unitConfig.speedAddition + 1) * speedFactor / 1000f;
                unitConfig.duration = (unitConfig.end - unitConfig.start) / unitConfig.speed / 1000f;
            }

            realDuration = CountDownUnitConfigs.Select(v => v.duration).Sum();
        }

        public void OnValidate()
        {
            Init();
        }

        [Serializable]
        public class CountDownUnitConfig
        {
            [Tooltip("区间起点，0～1")] public float start;
            [Tooltip("区间终点，0～1")] public float end;
            [Tooltip("加速率，0表示不加速")] public float speedAddition;
            [Tooltip("时长")] public float duration;
            /// <summary>
            /// This field is not serialized, so it stays zero after loading until Init runs.
            /// </summary>
            [NonSerialized] public float speed;
        }
    }
}

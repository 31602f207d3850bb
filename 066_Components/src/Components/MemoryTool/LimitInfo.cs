/*
 * Internal serializable pair of warning and error float thresholds.
 */
using System;
using Nornerio.Bamboo.Debug;
using UnityEngine;

namespace Components.MemoryTool
{
    [Serializable]
    internal struct LimitInfo
    {
        public float Warn;
        public float Error;
    }
}

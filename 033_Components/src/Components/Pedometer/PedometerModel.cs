/*
 * A snapshot published by PedometerGame on each loop pass: progress, whole seconds left, result
 * flags and a close action.
 */
using System;

namespace Components.Pedometer
{
    public class PedometerModel
    {
        public int TargetStepCount;
        public int CountedStep;
        public int LeftTimeSecond;
        public Action CloseAction;
        public bool IsGameOver;
        public bool IsGameWin;
    }
}

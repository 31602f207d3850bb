using UnityEngine;

namespace DG.Tweening
{
    /// <summary>
    /// Class that allows DOTween to work its magic with the new Unity 5.3 coroutine system
    /// </summary>
    public static class DOTweenCYInstruction
    {
        /// <summary>Holds the instruction used by DoTween to yield a standard delay</summary>
        public class WaitForCompletion : CustomYieldInstruction
        {
            readonly Tween t;
            /// <summary>
            /// Also stops waiting once the tween is killed, so a coroutine never hangs on a dead
            /// tween.
            /// </summary>
            public override bool keepWaiting { get { return t.active && !t.IsComplete(); } }

            public WaitForCompletion(Tween tween)
            {
                t = tween;
            }
        }
        /// <summary>Holds the instruction used by DoTween to yield until rewind is complete</summary>
        public class WaitForRewind : CustomYieldInstruction
        {
            readonly Tween t;
            /// <summary>
            /// Keeps waiting until the tween has played at least once and its position is back at
            /// zero.
            /// </summary>
            public override bool keepWaiting { get { return t.active && (!t.playedOnce || t.position * (t.CompletedLoops() + 1) > 0); } }

            public WaitForRewind(Tween tween)
            {
                t = tween;
            }
        }
        /// <summary>Held by DoTween to yield until the tween is killed</summary>
        public class WaitForKill : CustomYieldInstruction
        {
            readonly Tween t;
            public override bool keepWaiting { get { return t.active; } }

            public WaitForKill(Tween tween)
            {
                t = tween;
            }
        }
        /// <summary>Held by DoTween to yield until the tween has completed the given number of loops</summary>
        public class WaitForElapsedLoops : CustomYieldInstruction
        {
            readonly Tween t;
            readonly int elapsedLoops;
            /// <summary>
            /// Stops once CompletedLoops reaches elapsedLoops, or when the tween dies.
            /// </summary>
            public override bool keepWaiting { get { return t.active && t.CompletedLoops() < elapsedLoops; } }

            public WaitForElapsedLoops(Tween tween, int elapsedLoops)
            {
                t = tween;

                this.elapsedLoops = elapsedLoops;
            }
        }
        /// <summary>Held by DoTween to yield until the tween has reached the given position (loops included, thus a position if 3 with 2 loops will return after the second loop)</summary>
        public class WaitForPosition : CustomYieldInstruction
        {
            readonly Tween t;
            readonly float position;
            /// <summary>
            /// Position is scaled by the completed loops plus one; for example, position 1.5 after
            /// one completed loop counts as 3.
            /// </summary>
            public override bool keepWaiting { get { return t.active && t.position * (t.CompletedLoops() + 1) < position; } }

            public WaitForPosition(Tween tween, float position)
            {
                t = tween;
                this.position = position;
            }
        }
        /// <summary>Held by DoTween to yield until the tween has started</summary>
        public class WaitForStart : CustomYieldInstruction
        {
            readonly Tween t;
            /// <summary>
            /// Stops as soon as playedOnce is set, or when the tween dies.
            /// </summary>
            public override bool keepWaiting { get { return t.active && !t.playedOnce; } }

            public WaitForStart(Tween tween)
            {
                t = tween;
            }
        }
    }
}

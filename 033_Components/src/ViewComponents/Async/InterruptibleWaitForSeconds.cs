/*
 * Waits a number of seconds measured by frame delta time, and ends early once the token is
 * cancelled.
 */
using System.Threading;
using UnityEngine;

namespace ViewComponents.Async
{
    public class InterruptibleWaitForSeconds : CustomYieldInstruction
    {
        private CancellationToken _cancellationToken;
        private float _waitSeconds;

        public InterruptibleWaitForSeconds(float seconds, CancellationToken cancellationToken)
        {
            _waitSeconds = seconds;
            _cancellationToken = cancellationToken;
        }

        public override bool keepWaiting
        {
            // Each read consumes one frame's delta, so the property must be read only once per
            // frame, as Unity's coroutine polling does.
            get { return !_cancellationToken.IsCancellationRequested && (_waitSeconds -= Time.deltaTime) > 0; }
        }
    }
}

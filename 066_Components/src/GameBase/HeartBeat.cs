/*
 * Update must be driven with elapsed milliseconds. It runs two phases chosen by m_Waiting: a
 * negative value means it is counting quiet time toward the next heart, and otherwise it is timing
 * the reply to a sent heart. The owner calls Reset on every received message, which also reports
 * the round-trip latency to the tracker. Status changes are pushed through the onStatus callback.
 * Dispose puts the beat to sleep and drops its callbacks and tracker.
 */
using System;
using Components.GameLib.GameEngine.Network;

namespace GameBase
{
    /// <summary>
    /// Keeps a connection checked: after interval ms without any received message a heart is
    /// sent; when nothing arrives within timeout ms the status turns Retry and the heart is sent
    /// again, and after MaxRetry such rounds the connection is Dead. Any received message (Reset)
    /// brings it back to Alive.
    /// </summary>
    public class HeartBeat : IDisposable
    {
        public enum Status
        {
            Alive,
            Retry,
            Dead,
        }

        const int MaxRetry = 3;

        private Action m_SendHeart;
        private Action<Status> m_OnStatus;
        private string m_Name;
        private long m_Interval;
        private long m_Timeout;
        private TcpConnTracker m_Tracker;

        /// <summary>
        /// Milliseconds without traffic while idle; it is cleared by each send and each Reset.
        /// </summary>
        private long m_Quiet;
        /// <summary>
        /// -1 means no heart is outstanding; 0 or more is the time since the last send.
        /// </summary>
        private long m_Waiting = -1;
        private int m_Retry;

        public bool isSleep { get; set; }

        public Status status { get; private set; }

        public HeartBeat(Action sendHeart, Action<Status> onStatus, string name, long msInterval, long msTimeout, TcpConnTracker tracker)
        {
            m_SendHeart = sendHeart;
            m_OnStatus = onStatus;
            m_Name = name;
            m_Interval = msInterval;
            m_Timeout = msTimeout;
            m_Tracker = tracker;
        }

        public void Update(long msElapsed)
        {
            // Dead is final here, because Reset returns only Retry to Alive.
            if (isSleep || status == Status.Dead)
            {
                return;
            }

            if (m_Waiting < 0)
            {
                m_Quiet += msElapsed;
                if (m_Quiet >= m_Interval)
                {
                    Send();
                }
                return;
            }

            m_Waiting += msElapsed;
            if (m_Waiting < m_Timeout)
            {
                return;
            }

            // With a 5000 ms interval and 3000 ms timeout, the first heart goes after 5 s of
            // silence. Timeouts 1 to 3 each resend, and the fourth makes m_Retry 4, which exceeds
            // 3 and gives Dead, about 17 s after the last message.
            if (++m_Retry > MaxRetry)
            {
                PrettyLog.Log("<heart> {0} dead", m_Name);
                m_Tracker?.OnHeartbeatDead();
                ChangeStatus(Status.Dead);
                return;
            }

            m_Tracker?.OnHeartbeatTimeout();
            ChangeStatus(Status.Retry);
            Send();
        }

        public void Reset()
        {
            if (m_Waiting >= 0)
            {
                // Latency counts earlier timed-out rounds too, because each resend restarts
                // m_Waiting at 0. A reply 1000 ms into the second round after one retry reports
                // 1000 + 1 * 3000 = 4000.
                m_Tracker?.OnHeartbeatLatency(m_Waiting + m_Retry * m_Timeout);
            }
            m_Quiet = 0;
            m_Waiting = -1;
            m_Retry = 0;
            if (status == Status.Retry)
            {
                ChangeStatus(Status.Alive);
            }
        }

        private void Send()
        {
            m_Quiet = 0;
            m_Waiting = 0;
            m_SendHeart?.Invoke();
        }

        private void ChangeStatus(Status newStatus)
        {
            status = newStatus;
            m_OnStatus?.Invoke(newStatus);
        }

        public void Dispose()
        {
            // Sleeping makes Update return at once, so no heart is sent after disposal.
            isSleep = true;
            m_SendHeart = null;
            m_OnStatus = null;
            m_Tracker = null;
        }
    }
}

using System.Collections.Generic;

namespace GameBase
{
    /// <summary>
    /// Called when a timer's interval has passed; set mustRemove to stop it, otherwise it runs again
    /// after another interval.
    /// </summary>
    public delegate void TTimerProc(string msgId, out bool mustRemove);

    /// <summary>
    /// Timers keyed by message id, driven by the comm's update with the elapsed milliseconds.
    /// </summary>
    public class TNetTimer
    {
        class Item
        {
            public TTimerProc proc;
            public long interval;
            public long remain;
        }

        private Dictionary<string, Item> m_Items = new Dictionary<string, Item>();

        public void registerMsg(string msgId, TTimerProc proc, long msInterval)
        {
            m_Items[msgId] = new Item { proc = proc, interval = msInterval, remain = msInterval };
        }

        public void unregisterMsg(string msgId)
        {
            m_Items.Remove(msgId);
        }

        public void update(long msElapsed)
        {
            foreach (var msgId in new List<string>(m_Items.Keys))
            {
                if (!m_Items.TryGetValue(msgId, out var item))
                {
                    continue;
                }
                item.remain -= msElapsed;
                if (item.remain > 0)
                {
                    continue;
                }
                item.remain = item.interval;
                item.proc(msgId, out var mustRemove);
                if (mustRemove && m_Items.TryGetValue(msgId, out var now) && now == item)
                {
                    m_Items.Remove(msgId);
                }
            }
        }

        public void clear()
        {
            m_Items.Clear();
        }
    }
}

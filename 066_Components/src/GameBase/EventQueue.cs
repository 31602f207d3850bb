/*
 * Delivers message objects to registered receivers by reflection. Register scans a receiver for
 * public methods taking (message, long ticks) whose message type carries
 * EventQueueMessageAttribute. PushMsg queues a message as an Event, and Update, called once per
 * frame, delivers each queued event whose channel is not blocked, first to receiver methods and
 * then to attached handlers; Dispatch delivers one message at once to receivers only. While
 * m_IsDispatching is set, new receivers wait in a cache and removed ones are only marked until
 * CheckCache runs at the end of Update.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

namespace GameBase
{
    public class EventQueue : IReadableEventQueue, IWritableEventQueue
    {
        public string Name { get; set; }

        EventReceiverList m_EventReceiverList;
        MsgQueue m_MsgQueue;
        /// <summary>
        /// Receivers registered while m_IsDispatching is set; CheckCache moves them into
        /// m_EventReceiverList.
        /// </summary>
        EventReceiverList m_CacheEventReceiverList;
        EventChannelMap m_EventChannelMap;         // key: channel, 阻塞该channel的数量
        /// <summary>
        /// Channel per command gathered from receivers' handler parameters; the first receiver to
        /// declare a command fixes its channel, and BuildEvent prefers it over the message class's
        /// own attribute.
        /// </summary>
        MsgChannelTable m_MsgChannelMap;
        Action<Event> m_EventHandlers;

        /// <summary>
        /// True while events are being delivered; Reset clears it, and the delivery loops check it
        /// after each handler to stop early.
        /// </summary>
        bool m_IsDispatching;

        public EventQueue()
        {
            m_EventReceiverList = new EventReceiverList();
            m_MsgQueue = new MsgQueue();
            m_CacheEventReceiverList = new EventReceiverList();
            m_EventChannelMap = new EventChannelMap();
            m_MsgChannelMap = new MsgChannelTable();
        }

        public void Register(object receiver)
        {
            var recv = new EventReceiver(receiver);

            // A receiver added during delivery gets no events until CheckCache merges it, which
            // after a direct Dispatch happens only at the next Update.
            if (m_IsDispatching)
            {
                m_CacheEventReceiverList.Add(recv);
            }
            else
            {
                m_EventReceiverList.Add(recv);
            }

            var channelTable = recv.MethodMgr.GetEventChannelTable();
            foreach (var kv in channelTable)
            {
                if (!m_MsgChannelMap.ContainsKey(kv.Key))
                {
                    m_MsgChannelMap.Add(kv.Key, kv.Value);
                }
            }
        }



        public void Unregister(object receiver)
        {
            // Every entry holding this receiver is handled, so a receiver registered twice is
            // removed fully; during delivery entries are only marked, and Dispatch skips marked
            // entries.
            for (int i = 0; i < m_EventReceiverList.Count; i++)
            {
                if (m_EventReceiverList[i].Receiver == receiver)
                {
                    if (m_IsDispatching)
                    {
                        m_EventReceiverList[i].ShouldRemove = true;
                    }
                    else
                    {
                        m_EventReceiverList.RemoveAt(i);
                        --i;
                    }
                }
            }
        }

        public bool PushMsg<T>(T msg)
        {
            var e = BuildEvent(msg);
            // A message type with no command queues nothing and returns false.
            if (e == null)
                return false;
            m_MsgQueue.Enqueue(e);
            return true;
        }

        public bool CacheMsg<T>(T msg)
        {
            // Held outside the queue until HandleCacheMsg or DestroyCacheMsg is called with its
            // exact type.
            cacheMsgList.Add(msg);
            return true;
        }
        List<object> cacheMsgList = new List<object>();

        public void HandleCacheMsg(Type msgType)
        {
            for (int i = 0; i < cacheMsgList.Count; ++i)
            {
                var msg = cacheMsgList[i];
                // Exact type match, so an instance of a subclass of msgType stays cached. Matches
                // are pushed in the order they were cached, and a message PushMsg rejects is still
                // removed.
                if (msg.GetType().Equals(msgType))
                {
                    PushMsg(msg);
                    cacheMsgList.RemoveAt(i);
                    --i;
                }
            }
        }

        public void DestroyCacheMsg(Type msgType)
        {
            // Walking backwards lets RemoveAt run without correcting the index.
            for (int i = cacheMsgList.Count - 1; i >= 0; --i)
            {
                var msg = cacheMsgList[i];
                if (msg.GetType().Equals(msgType))
                {
                    cacheMsgList.RemoveAt(i);
                }
            }
        }

        public bool Dispatch(object msg)
        {
            var e = BuildEvent(msg);
            if (e == null)
                return false;

            // Restoring the previous value keeps a Dispatch called from inside Update from ending
            // Update's delivery phase.
            bool wasDispatching = m_IsDispatching;
            m_IsDispatching = true;
            Dispatch(e);
            m_IsDispatching = wasDispatching;
            return true;
        }

        /// <summary>
        /// Block counts nest: retain, retain, release leaves 1 and the channel still blocked.
        /// </summary>
        public void RetainBlockCount(string channel)
        {
            if (m_EventChannelMap.ContainsKey(channel))
            {
                m_EventChannelMap[channel] += 1;
            }
            else
            {
                m_EventChannelMap.Add(channel, 1);
            }
        }

        public void ReleaseBlockCount(string channel)
        {
            if (m_EventChannelMap.ContainsKey(channel))
            {
                m_EventChannelMap[channel] -= 1;
            }
            else
            {
                DebugWrapper.LogError("EventQueue[" + Name + "].RetainBlock at Channel [" + channel +
                    "] failed: no block retain, should check your code!");
            }
        }

        /// <summary>
        /// build an event with msg, if failed return null
        /// </summary>
        /// <param name="msg"></param>
        /// <returns></returns>
        Event BuildEvent(object msg)
        {
            // Message types with no command are rejected here, so PushMsg and Dispatch return
            // false.
            var cmd = EventCmdHelper.GetCmdFromType(msg.GetType());
            if (cmd == null)
                return null;
            string channel = string.Empty;
            // 优先使用配置表中的channel
            if (!m_MsgChannelMap.TryGetValue(cmd, out channel))
            {
                // 再使用消息类定义中的channel
                channel = EventQueueMessageAttribute.GetInstanceFromType(msg.GetType()).Channel;
            }

            return new Event(cmd, msg, channel);
        }

        void Dispatch(Event e)
        {
            foreach (var item in m_EventReceiverList)
            {
                // Receivers unregistered during this delivery are skipped at once, though they
                // stay in the list until CheckCache.
                if (item.ShouldRemove)
                    continue;

                foreach (var method in item.MethodMgr.GetMethodsWithCmd(e.Cmd))
                {
                    // syncdispatch时防止在接收方法中unregister或者更改m_EventList中内容
                    // **注意**：unregister后立刻再register该消息接收者，该消息仍会被再次接受！
                    try
                    {
                        // Handlers receive the message and the ticks stamped when the Event was
                        // built, not when it is delivered.
                        method.Invoke(item.Receiver, new object[] { e.Msg, e.ReceiveTimeTicks });
                    }
                    catch (Exception ex)
                    {
                        // One failing handler is logged and the remaining handlers still run.
                        LogEventException(ex, e, item.Receiver, method.Name);
                    }

                    // A Reset from inside a handler clears m_IsDispatching and stops delivery of
                    // this event.
                    if (!m_IsDispatching)
                        return;
                }
            }
        }

        void LogEventException(Exception exp, Event e, object receiver, object handler)
        {
            // Reflection wraps handler exceptions in TargetInvocationException, so the inner
            // exception is logged when present.
            DebugWrapper.LogExceptionWithExtraMessage(
                exp.InnerException == null ? exp : exp.InnerException,
                string.Format("EventQueue[{0}].Dispatch Fail! Cmd: {1}, Handler: {2}.{3}",
                Name, e.Cmd, receiver, handler));
        }

        /// <summary>
        /// 每帧调用一次
        /// </summary>
        public void Update()
        {
            m_IsDispatching = true;

            foreach (var item in m_MsgQueue.Items)
            {
                // Blocked events stay queued in place for later frames, while later unblocked
                // events may go ahead of them.
                if (CanDispatch(item.Channel))
                {
                    try
                    {
                        Dispatch(item);
                        HandleEvent(item);
                    }
                    catch (Exception e)
                    {
                        DebugWrapper.LogExceptionWithExtraMessage(e, string.Format("EventQueue[{0}].Dispatch Fail! Cmd: {1}",
                            Name, item.Cmd));
                    }
                    // Removed even if a handler threw, so an event is never retried;
                    // LinkedQueue.Items permits removing the current item.
                    m_MsgQueue.Remove(item);

                    if (!m_IsDispatching)
                        break;
                }
            }
            m_IsDispatching = false;
            // Receiver changes made during delivery are applied only now, after the loop.
            CheckCache();
        }

        /// <summary>
        /// 分发前不能unreg！
        /// dispatch过程中mark，分发完一次性unreg！
        /// </summary>
        void CheckCache()
        {
            // 检查该移除的事件
            for (int i = 0; i < m_EventReceiverList.Count; ++i)
            {
                if (m_EventReceiverList[i].ShouldRemove)
                {
                    m_EventReceiverList.RemoveAt(i);
                    --i;
                }
            }
            if (m_CacheEventReceiverList.Count > 0)
            {
                m_EventReceiverList.AddRange(m_CacheEventReceiverList);
                m_CacheEventReceiverList.Clear();
            }
        }

        bool CanDispatch(string channel)
        {
            // 检测频道是否能发出：
            // 如果有一个频道被block则return false，说明需要等待某event block结束才能deliver
            var routeChannels = EventChannel.getRouteChannel(channel);
            // Any nonzero count on any route channel blocks the event; channels never retained, or
            // released back to zero, do not.
            int blockCount = 0;
            for (int i = 0; i < routeChannels.Length; ++i)
            {
                if (m_EventChannelMap.TryGetValue(routeChannels[i], out blockCount))
                {
                    if (blockCount != 0)
                        return false;
                }
            }

            return true;
        }

        static readonly Type TimeTicksType = typeof(long);
        static readonly Type MsgAttributeType = typeof(EventQueueMessageAttribute);
        static bool MethodFilter(MethodInfo method, out string channel)    // 必须参数(当前行为的消息类, 接收消息时间)
        {
            channel = "game";
            bool ok = false;
            var param = method.GetParameters();
            // 参数不为2个
            ok = param.Length == 2 && param[1].ParameterType == TimeTicksType;

            if (ok)
            {
                // 第一个参数没有消息属性作为类元数据
                var attr = param[0].ParameterType.GetCustomAttributes(MsgAttributeType, false);
                ok = ok && attr.Length > 0;

                if (ok)
                {
                    channel = ((EventQueueMessageAttribute)attr[0]).Channel;
                }
            }
            
            return ok;
        }

        public bool ContainsCmd(string cmd)
        {
            return m_MsgQueue.Items.Any(e => e.Cmd.Cmd.CompareTo(cmd) == 0);
        }

        #region nested
        public class Event
        {
            public EventCmd Cmd { get; private set; }
            public object Msg { get; private set; }
            public string Channel { get; private set; }
            public long ReceiveTimeTicks { get; private set; }

            public Event(EventCmd cmd, object msg, string channel)
            {
                Cmd = cmd;
                Msg = msg;
                Channel = channel;
                // Stamped in local DateTime ticks when the message is pushed or dispatched.
                ReceiveTimeTicks = System.DateTime.Now.Ticks;
            }
        }

        public void AttachHandler(Action<Event> e)
        {
            // Attached handlers run only for events delivered by Update, after the receiver
            // methods, never for a direct Dispatch.
            m_EventHandlers += e;
        }

        public void DetachHandler(Action<Event> e)
        {
            m_EventHandlers -= e;
        }

        public void HandleEvent(Event e)
        {
            if (m_EventHandlers != null)
            {
                m_EventHandlers(e);
            }
        }

        /// <summary>
        /// Clears receivers, handlers, queued events and channel blocks; the command-to-channel
        /// table and cacheMsgList are kept.
        /// </summary>
        public void Reset()
        {
            m_EventChannelMap.Clear();
            m_EventReceiverList.Clear();
            m_CacheEventReceiverList.Clear();
            m_EventHandlers = null;
            m_MsgQueue.Clear();

            m_IsDispatching = false;
        }


        class EventReceiver
        {
            public object Receiver { get; private set; }
            public MethodInfoHelper MethodMgr { get; private set; }
            public bool ShouldRemove { get; set; }

            public EventReceiver(object receiver)
            {
                Receiver = receiver;
                MethodMgr = new MethodInfoHelper(receiver, MethodFilter);
                ShouldRemove = false;
            }
        }


        class EventReceiverList : List<EventReceiver> { }

        class MsgQueue : LinkedQueue<Event> { }

        class EventChannelMap : Dictionary<string, int> {}

        /// <summary>
        /// msgName -> msgChannel
        /// </summary>
        class MsgChannelTable : Dictionary<EventCmd, string> {}
        #endregion
    }
}

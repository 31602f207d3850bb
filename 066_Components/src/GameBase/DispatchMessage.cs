/*
 * Queues incoming messages, each a string list whose index 0 is the message id, and hands them to
 * handlers registered per id. dispatchMessage first drains everything the client can read into
 * m_DataList. It then delivers at most one message: the oldest one not held back by the super
 * block count or by its channel's block count. Grouping handlers into channels lets one group
 * pause while the others still flow. Ids with no handler go to EventDispatcher as a CommMsg.
 * pushMessage fills the same queue without a network.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GameBase.EngineImport;

namespace GameBase
{
    public class DispatchMessage
    {
        public enum TChannel : int
        {
            chDefault = 0, // 默认通道
            ch1 = 1,
            ch2 = 2,
            ch3 = 3,
            ch4 = 4,
            ch5 = 5
        }

        public struct TDispatchData
        {
            public List<String> data;
            public Int64 receivedTimeTicks;
        }
        public event TMessageProc OnNewMessageReceived;

        //消息处理字典
        private Dictionary<String, TMessageProc> m_MsgProcDictionary = new Dictionary<String, TMessageProc>();
        private System.Text.Encoding? m_CustomEncoding;

        /// <summary>
        /// Block count per channel. A channel is open when it has no entry or its count is exactly
        /// 0.
        /// </summary>
        private Dictionary<TChannel, Int32> m_ChannelType = new Dictionary<TChannel, Int32>();
        /// <summary>
        /// Maps each message id to its channel. Ids that were never registered have no entry and
        /// are held only by the super block.
        /// </summary>
        private Dictionary<String, TChannel> m_MessageChannelMap = new Dictionary<string, TChannel>();
        private CardNetClient? m_CardGameNetClient = null;

        // DispatchData
        private List<TDispatchData> m_DataList = new List<TDispatchData>();

        private Int32 m_SuperBlockCount = 0;

        private Boolean getIsCanDispatchMsg(String messageID)
        {
            if (m_SuperBlockCount > 0)
            {
                return false;
            }

            if (m_MessageChannelMap.ContainsKey(messageID))
            {
                var channel = m_MessageChannelMap[messageID];
                // Example: after registerMsgProc("A", p, ch1) and RetainBlockCount(ch1), ch1's
                // count is 1, so A waits while a later chDefault message is still delivered.
                return !m_ChannelType.ContainsKey(channel) || m_ChannelType[channel] == 0;
            }

            return true;
        }

        private Boolean getIsCanReadMsgFromCache(Boolean isNeedNetwork)
        {
            // With isNeedNetwork true and no client bound, even messages already queued are not
            // handed out.
            return m_SuperBlockCount == 0 && (!isNeedNetwork || m_CardGameNetClient != null);
        }

        public System.Text.Encoding CommunicationEncoding
        {
            get => m_CustomEncoding ?? SysImport.getCommunicationEncoding();
            set => m_CustomEncoding = value;
        }

        //  try to get whitch object do not blocked by channel count.
        private bool readMessageFromCache(Boolean isNeedNetwork, out List<String>? strList, out long msgReceivedTimeTicks)
        {
            strList = null;
            msgReceivedTimeTicks = 0;
            // Scans from the oldest message and removes only the one it returns, so held messages
            // keep their order. With [A blocked, B], B is returned and A stays at the front.
            for (var i = 0; getIsCanReadMsgFromCache(isNeedNetwork) && i < m_DataList.Count; ++i)
            {
                var msgData = m_DataList[i];
                // Index 0 is read without a check, so lists added through pushMessage must not be
                // empty. Network reads drop empty lists before queuing them.
                var messageId = msgData.data[0];
                if (getIsCanDispatchMsg(messageId))
                {
                    strList = msgData.data;
                    msgReceivedTimeTicks = msgData.receivedTimeTicks;

                    m_DataList.RemoveAt(i);
                    return true;
                }
            }

            return false;
        }

        //  read all messages from client netctrl.
        private void readMessageFromNetwork()
        {
            // Loops until readData reports nothing more, so one call queues every message
            // available at that moment.
            while (m_CardGameNetClient != null &&
                   m_CardGameNetClient.readData(CommunicationEncoding, out var msgData, out var receivedTimeTicks))
            {
                if (msgData.Count > 0)
                {
                    var dispatchData = new TDispatchData
                    {
                        data = msgData,
                        receivedTimeTicks = receivedTimeTicks
                    };

                    m_DataList.Add(dispatchData);
                    UnityImport.printStringList("ReceivedMsg:", msgData, receivedTimeTicks);
                    // Fires on receipt, whether or not the message can be dispatched yet.
                    if (OnNewMessageReceived != null)
                    {
                        OnNewMessageReceived(msgData, receivedTimeTicks);
                    }
                }
            }
        }

        public void setNetIO(CardNetClient? netClient)
        {
            m_CardGameNetClient = netClient;
        }

        /// <summary>
        /// 保持顶层的 await barrier 刷新
        /// </summary>
        public void retainSuperBlockCount()
        {
            ++m_SuperBlockCount;
            TextLog.writeLine(TLogType.ltAssert, "retainSuperBlockCount: " + m_SuperBlockCount);
        }

        /// <summary>
        /// 释放顶层的 await barrier
        /// </summary>
        public void releaseSuperBlockCount()
        {
            // The count is not clamped. An extra release makes it negative, and reading requires
            // exactly zero, so the queue then stalls until a matching retain.
            --m_SuperBlockCount;
            TextLog.writeLine(TLogType.ltAssert, "releaseSuperBlockCount: " + m_SuperBlockCount);
        }

        public void RetainBlockCount(TChannel channel)
        {
            m_ChannelType.TryGetValue(channel, out var currentCount);
            m_ChannelType[channel] = currentCount + 1;
            TextLog.writeLineWithParams(TLogType.ltAssert, "RetainBlockCount: {0}, {1}", channel, m_ChannelType[channel]);
        }

        public void ReleaseBlockCount(TChannel channel)
        {
            var count = 0;
            // Releasing a channel with no entry does nothing and logs 0. An extra release makes
            // the count negative, which is not 0, so the channel stays blocked.
            if (m_ChannelType.ContainsKey(channel))
            {
                --m_ChannelType[channel];
                count = m_ChannelType[channel];
            }

            TextLog.writeLineWithParams(TLogType.ltAssert, "ReleaseBlockCount: {0}, {1}", channel, count);
        }

        public Boolean registerMsgProc(String messageID, TMessageProc msgProc,
            TChannel channel = TChannel.chDefault)
        {
            // Registering an id again replaces its handler and can move it to another channel,
            // while the existing channel counts are kept.
            m_MessageChannelMap[messageID] = channel;
            if (!m_ChannelType.ContainsKey(channel))
            {
                m_ChannelType[channel] = 0;
            }

            m_MsgProcDictionary[messageID] = msgProc;
            return true;
        }

        public bool removeMsgProc(String messageID)
        {
            if (m_MessageChannelMap.ContainsKey(messageID))
            {
                m_MessageChannelMap.Remove(messageID);
            }

            if (m_MsgProcDictionary.ContainsKey(messageID))
            {
                m_MsgProcDictionary.Remove(messageID);
                // True only when a handler existed; the channel mapping is removed either way.
                return true;
            }

            return false;
        }

        public Boolean dispatchMessage(Boolean isNeedNetwork, out List<String>? data)
        {
            data = null;
            if (isNeedNetwork)
            {
                readMessageFromNetwork();
            }

            if (readMessageFromCache(isNeedNetwork, out data, out var receivedTimeTicks))
            {
                var messageId = data[0];
                UnityImport.printStringList("toDisposeMsg:", data, receivedTimeTicks);
                // A registered null handler consumes the message silently, and an id with no entry
                // is forwarded. In every case the message has left the queue and true is returned.
                if (m_MsgProcDictionary.ContainsKey(messageId))
                {
                    var msgProc = m_MsgProcDictionary[messageId];
                    if (msgProc != null)
                    {
                        msgProc(data, receivedTimeTicks);
                    }
                }
                else
                {
                    EventDispatcher.Instance.PushMsg("EQ_Msg_Parser", new CommMsg
                    {
                        data = data
                    });
                }

                return true;
            }

            return false;
        }


        public void pushMessage(List<String> data, Int64 timeTicks)
        {
            var dispatchData = new TDispatchData
            {
                data = data,
                receivedTimeTicks = timeTicks
            };

            m_DataList.Add(dispatchData);
        }

        public IEnumerable<TDispatchData> getCachedMessage()
        {
            // Returns the live queue, not a copy.
            return m_DataList;
        }

        public void clear()
        {
            // Queued messages and the super block count are not affected.
            m_MsgProcDictionary.Clear();
            m_ChannelType.Clear();
            m_MessageChannelMap.Clear();
        }

        public void clear(TChannel channel)
        {
            // Removing the count reopens the channel, and every id mapped to it loses both its
            // handler and its mapping.
            m_ChannelType.Remove(channel);

            List<String> removeMessageIds = new List<string>();
            foreach (var node in m_MessageChannelMap)
            {
                if (node.Value == channel)
                {
                    removeMessageIds.Add(node.Key);
                }
            }

            foreach (var id in removeMessageIds)
            {
                m_MsgProcDictionary.Remove(id);
                m_MessageChannelMap.Remove(id);
            }
        }
    }
}

/*
 * Runs one game connection made of a net client, a message dispatcher and a timer, held in
 * m_Client, m_Dispatcher and m_Timer. initComm builds them in the order timer, client, dispatcher,
 * because the dispatcher binds to whatever client exists when it is created. In replay mode
 * (isNeedNet false) only a dispatcher is built, and it is fed by pushed messages. update ticks the
 * timer and hands one queued message to its handler, and disableComm detaches and drops all three.
 * CommBaseSimple adds typed send and register calls, and a connection status driven by
 * didReceiveNetState.
 */
using System;
using System.Collections.Generic;
using System.Text;
using GameBase.EngineImport;

#nullable enable
namespace GameBase
{
    public abstract partial class CommBase : IDerivedCommBase, INetIODelegate, INetworkSendEvent
    {
        /// <summary>
        /// Set on every initComm. update reads it to choose between pulling from the network and
        /// only draining messages already pushed into the dispatcher.
        /// </summary>
        protected bool m_IsNeedNet = true;
        protected System.Text.Encoding? customCommunicationEncoding;

        public event TMessageProc OnSendMessage;

        /// <summary>
        /// Returns the client's own result, or false when there is no client. An exception from an
        /// OnSendMessage handler is logged and does not change the returned value. The encoding is
        /// read on every call, so a new CommunicationEncoding applies from the next send.
        /// </summary>
        public virtual bool sendData(List<String> strList)
        {
            if (m_Client != null)
            {
                var rlt = m_Client.sendData(CommunicationEncoding, strList);
                try
                {
                    OnSendMessage?.Invoke(strList, DateTime.Now.Ticks);
                }
                catch (Exception ex)
                {
                    DebugWrapper.LogExceptionWithExtraMessage(ex, $"handle send data event error:{GetType()}");
                }

                return rlt;
            }

            return false;
        }

        public virtual bool connectComm(String hostName, Int32 port)
        {
            // Both must exist, so connecting before initComm, in replay mode or after disableComm
            // returns false.
            if (m_Client == null || m_Dispatcher == null)
            {
                return false;
            }

            m_Client.connect(hostName, port);
            // True only means that a connect was requested; the outcome arrives later through
            // didReceiveNetState.
            return true;
        }

        protected void createNetClient(CardNetClient netCtrl)
        {
            if (m_Client != null)
            {
                // The old client is detached from this delegate before it is closed and dropped.
                m_Client.setDelegate(null);
                m_Client.close();
                m_Client = null;
            }

            if (netCtrl == null)
            {
                netCtrl = new CardNetClient();
            }

            m_Client = netCtrl;
            m_Client.setDelegate(this);
        }

        protected void createDispatcher(DispatchMessage dispatcher, bool isClearDispatcher)
        {
            if (m_Dispatcher != null)
            {
                // The replaced dispatcher is unbound and cleared of handlers and channel counts.
                m_Dispatcher.setNetIO(null);
                m_Dispatcher.clear();
                m_Dispatcher = null;
            }

            if (dispatcher == null)
            {
                dispatcher = new DispatchMessage();
            }
            else
            {
                // A dispatcher passed in keeps its handlers unless isClearDispatcher is true; a
                // freshly created one starts empty either way.
                if (isClearDispatcher)
                {
                    dispatcher.clear();
                }
            }

            m_Dispatcher = dispatcher;
            // The encoding is copied here, so later changes to CommunicationEncoding do not reach
            // this dispatcher until it is created again.
            m_Dispatcher.CommunicationEncoding = CommunicationEncoding;
            // Binds to the current m_Client, which is why createNetClient must run before this.
            m_Dispatcher.setNetIO(m_Client);
        }

        protected void createRepalyDispatcher(DispatchMessage dispatcher, bool isClearDispatcher)
        {
            createDispatcher(dispatcher, isClearDispatcher);
        }

        protected void createTimer()
        {
            if (m_Timer != null)
            {
                m_Timer.clear();
            }

            m_Timer = new GameBase.TNetTimer();
        }

        public void initComm(CardNetClient? netCtrl, DispatchMessage dispatcher, Boolean isNeedNet,
            bool isClearDispatcher = true)
        {
            m_IsNeedNet = isNeedNet;

            if (isNeedNet)
            {
                createTimer();
                createNetClient(netCtrl);
                createDispatcher(dispatcher, isClearDispatcher);
            }
            else
            {
                // No timer or client is created, so update later dispatches only what was put in
                // with pushMessage.
                createRepalyDispatcher(dispatcher, isClearDispatcher);
            }

            // Runs last so that handlers go into the dispatcher just installed. With
            // isClearDispatcher true, a reused dispatcher loses its earlier registrations before
            // this adds them again.
            registerMsgProcs();
        }

        public void RegisterMsgAfterInitComm(string msgId, TMessageProc handle)
        {
            // Only valid between initComm and disableComm; otherwise m_Dispatcher is null and this
            // throws NullReferenceException.
            m_Dispatcher!.registerMsgProc(msgId, handle);
        }

        public Encoding CommunicationEncoding
        {
            get => customCommunicationEncoding ?? SysImport.getCommunicationEncoding();
            set => customCommunicationEncoding = value;
        }

        public virtual void closeComm()
        {
            disableComm(true);
        }

        public void disableComm(bool isNeedToClose)
        {
            if (m_Dispatcher != null)
            {
                // The dispatcher is only unbound and dropped, not cleared, so anyone else holding
                // it keeps its handlers and queued messages.
                m_Dispatcher.setNetIO(null);
                m_Dispatcher = null;
            }

            if (m_Timer != null)
            {
                m_Timer.clear();
                m_Timer = null;
            }

            if (m_Client != null)
            {
                m_Client.setDelegate(null);
                // With false the client is detached but left open.
                if (isNeedToClose)
                {
                    m_Client.close();
                }

                m_Client = null;
            }
        }

        /// <summary>
        /// 保持顶层的 await barrier 刷新
        /// </summary>
        public void retainSuperBlockCount()
        {
            // Each retain must be paired with a release, because no message is dispatched while
            // the count is above zero. Without a dispatcher the call does nothing.
            if (m_Dispatcher != null)
            {
                m_Dispatcher.retainSuperBlockCount();
            }
        }

        /// <summary>
        /// 释放顶层的 await barrier
        /// </summary>
        public void releaseSuperBlockCount()
        {
            if (m_Dispatcher != null)
            {
                m_Dispatcher.releaseSuperBlockCount();
            }
        }

        public void RetainBlockCount(DispatchMessage.TChannel channel)
        {
            if (m_Dispatcher != null)
            {
                m_Dispatcher.RetainBlockCount(channel);
            }
        }

        public void ReleaseBlockCount(DispatchMessage.TChannel channel)
        {
            if (m_Dispatcher != null)
            {
                m_Dispatcher.ReleaseBlockCount(channel);
            }
        }

        public CardNetClient? netCtrl => m_Client;

        public DispatchMessage? dispatcher => m_Dispatcher;

        /// <summary>
        /// Each call handles at most one message, so a burst of N received messages takes N calls
        /// to drain.
        /// </summary>
        public virtual void update(long msElapsed)
        {
            if (m_IsNeedNet)
            {
                if (m_Timer != null)
                {
                    m_Timer.update(msElapsed);
                }

                if (m_Dispatcher != null && m_Client != null)
                {
                    m_Dispatcher.dispatchMessage(true, out _);
                }
            }
            else
            {
                if (m_Dispatcher != null)
                {
                    m_Dispatcher.dispatchMessage(false, out _);
                }
            }
        }

        public virtual void didReceiveNetState(TNetStateInfo netStateInfo)
        {
        }

        /// <summary>
        /// Passed by ref so that the parsed fields are written back into the caller's struct.
        /// </summary>
        public virtual void analyzePlayerBaseInfo(ref GameUserInfoMsg chr, List<string> strList)
        {
            chr.ParseOldMsg(strList);
        }

        /// <summary>
        /// Expects the type number at index 1, the text at 2 and the target scene id at 3. A
        /// shorter list throws ArgumentOutOfRangeException, and a non-numeric type throws
        /// FormatException.
        /// </summary>
        public static TGuideMessage parseGuideMessage(List<string> strList)
        {
            TGuideMessage gm = default;
            gm.reset();

            gm.type = (TGuideMessageType) int.Parse(strList[1]);
            gm.message = strList[2];
            gm.targetSceneId = strList[3];
            return gm;
        }
    }

    /// <summary>
    /// 更加简化的接口。可以先使用这个类，如何不够用，请使用外面的那个
    /// </summary>
    public class CommBaseSimple : CommBase
    {
        public Action<TNetStateInfo>? onTNetStateInfo;

        /// <summary>
        /// None until a connect is requested, then Doing after connectComm succeeds and Done on
        /// nsConnected. Any other state, or closeComm, sets it back to None.
        /// </summary>
        public DoStatus connectStatus { get; private set; }

        public void Send<T>(T data, long ticks = 0)
            where T : IRequest
        {
            sendData(data.Assemble(ticks));
        }

        public void RegisterMsg<T>(Action<T> receiver, string? header = null, Func<List<String>, long, T>? parser = null)
            where T : IResponse
        {
            // Must follow initComm, since m_Dispatcher is used without a null check. Without a
            // header argument, T needs a CommHeader attribute; otherwise the key is null and the
            // dictionary throws ArgumentNullException.
            m_Dispatcher.registerMsgProc(header ?? CommHelper.FetchHeader<T>(), (strList, receivedTimeTicks) =>
            {
                var rsp = parser == null ? CommHelper.Parse<T>(strList, receivedTimeTicks) : parser(strList, receivedTimeTicks);
                receiver(rsp);
            });
        }

        /// <summary>
        /// Left empty because handlers are added with RegisterMsg after initComm.
        /// </summary>
        protected override void registerMsgProcs()
        {
        }

        public override bool connectComm(string hostName, int port)
        {
            var ok = base.connectComm(hostName, port);
            if (ok)
            {
                connectStatus = DoStatus.Doing;
            }

            return ok;
        }

        public override void closeComm()
        {
            base.closeComm();
            connectStatus = DoStatus.None;
        }

        public override void didReceiveNetState(TNetStateInfo netStateInfo)
        {
            if (netStateInfo.state == TNetState.nsConnected)
            {
                connectStatus = DoStatus.Done;
            }
            else
            {
                connectStatus = DoStatus.None;
            }

            onTNetStateInfo?.Invoke(netStateInfo);
        }
    }
}

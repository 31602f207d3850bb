/*
 * Holds the per-player room state for this game and the room connection layer. TPHZRoomCharacter
 * extends the shared room character with a hand list, WinFan and ChangeMoney, and keeps them
 * through assign, reset and correctInfo. PHZRoomComm adds response tracking for play actions, the
 * exit request and a GreatWin handler. It also hands its dispatcher and event queues to an inner
 * TGameComm, so both layers share them. PHZRoomCommData builds TPHZRoomCharacter instances from
 * base user data.
 */
using System;
using System.Collections.Generic;
using Components.GameLib.GameEngine.Network;
using GameBase;
using GameModel;
using Common.GameModel;
using Common;
using ScripCardType;

namespace PHZ
{
    public class RoomSrvMsgType
    {
        public const String s_Great_Win = "<s_GreatWin>";
    }

    //房间人物的数据结构
    public class TPHZRoomCharacter : TGameRoomCharacter
    {
        /// <summary>
        /// Does nothing for a null source or for itself. The source is captured before base.assign
        /// runs. When the source is not a TPHZRoomCharacter, deepCopy returns this same instance,
        /// so restoreInfo then reads from this object rather than from src.
        /// </summary>
        public override void assign(TCharacterBase src)
        {
            TPHZRoomCharacter srcUser = null;
            if (src != null && src != this)
            {
                if (src is TPHZRoomCharacter)
                    srcUser = src as TPHZRoomCharacter;
                else
                    srcUser = (TPHZRoomCharacter)deepCopy();
                base.assign(src);

                restoreInfo(srcUser);
            }
        }

        /// <summary>
        /// Returns this instance, not a copy.
        /// </summary>
        public override TCharacterBase deepCopy()
        {
            return this;
        }

        private void ClearInfo()
        {
            m_RemainCards.Clear();
        }

        public override void reset()
        {
            base.reset();

            ClearInfo();
        }

        public override void correctInfo()
        {
            base.correctInfo();
            ClearInfo();
        }

        /// <summary>
        /// Copies WinFan, ChangeMoney and the hand contents from the given character and replaces
        /// the current hand.
        /// </summary>
        private void restoreInfo(TPHZRoomCharacter landlordChr)
        {
            this.WinFan = landlordChr.WinFan;
            this.ChangeMoney = landlordChr.ChangeMoney;
            m_RemainCards.Clear();
            m_RemainCards.AddRange(landlordChr.m_RemainCards);
        }

        /// <summary>
        /// Appends the cards in array order and returns true only when at least one card was given;
        /// a null or empty array returns false.
        /// </summary>
        public bool addCards(TScripCardNo[] cards)
        {
            bool ret = false;

            if (cards != null)
            {
                int count = cards.Length;
                for (int i = 0; i < count; i++)
                {
                    m_RemainCards.Add(cards[i]);
                }

                ret = (cards.Length > 0);
            }

            return ret;
        }

        /// <summary>
        /// Removes each requested card once. A card that is not in the hand removes a scBack entry
        /// instead, so a hand holding back-side entries can still be reduced. Returns how many
        /// cards were removed, e.g. hand [scBack, A] minus [B] removes the scBack and returns 1.
        /// </summary>
        public int delCards(TScripCardNo[] cards)
        {
            int cardCount = 0;

            if (cards != null)
            {
                int count = cards.Length;
                for (int i = 0; i < count; i++)
                {
                    int idx = m_RemainCards.IndexOf(cards[i]);
                    if (idx == -1)
                    {
                        idx = m_RemainCards.IndexOf(TScripCardNo.scBack);
                    }
                    if (idx != -1)
                    {
                        m_RemainCards.RemoveAt(idx);

                        ++cardCount;
                    }
                }
            }

            return cardCount;
        }

        /// <summary>
        /// Returns a fresh array on each call; changing it leaves the hand untouched.
        /// </summary>
        public TScripCardNo[] remainCards
        {
            get
            {
                TScripCardNo[] cards = new TScripCardNo[m_RemainCards.Count];
                this.m_RemainCards.CopyTo(cards);

                return cards;
            }
        }

        /// <summary>
        /// Only the length matches the hand; every element holds the enum's default value, not the
        /// hand's cards.
        /// </summary>
        public TScripCardNo[] cloneCardBacks
        {
            get
            {
                TScripCardNo[] cardBacks = null;

                if (m_RemainCards != null)
                    cardBacks = new TScripCardNo[m_RemainCards.Count];

                return cardBacks;
            }
        }

        /// <summary>
        /// 清除手牌
        /// </summary>
        public void clearCards()
        {
            m_RemainCards.Clear();
        }

        public int remainCardCount
        {
            get
            {
                return m_RemainCards.Count;
            }
        }

        /// <summary>
        /// Public, so callers can change the hand without going through these methods.
        /// </summary>
        public List<TScripCardNo> m_RemainCards = new List<TScripCardNo>();

        public int WinFan = 0;
        public int ChangeMoney = 0;

    };


    //跑胡子房间通信
    public class PHZRoomComm : RoomCommBase
    {
        /// <summary>
        /// Each pair is a client request header and the server reply header that the tracker waits
        /// for within the timeout.
        /// </summary>
        protected override void AddTrackerProtocols(TcpConnTracker tracker)
        {
            base.AddTrackerProtocols(tracker);
            var timeout = 3000; // time out start from client send initial message to first work message received from system.
            TypeUtility.ForEach(new[]
            {
                ("<cg_Da_Pai>", "<sg_Da_Pai>"),
                ("<cg_Eat_Pai>", "<sg_Eat_Pai>"),
                ("<cg_Pen_Pai>", "<sg_Pen_Pai>"),
                ("<cg_Win_Pai>", "<sg_Win_Pai>"),
                ("<cg_Null_Pai>", "<sg_Select_Action_Cancel>"),
            }, p => { tracker.Count(p.Item1, p.Item2, timeout); });
        }
        public override void analyzePlayerBaseInfo(ref GameUserInfoMsg chr, List<string> strList)
        {
            chr.Parse(strList, 0);
        }

        //请求退出房间
        public override bool requireExitRoom(TRequestLogoutRoomMsg msg, Int64 receiveTimeTicks)
        {
            // Sends only when a client exists; otherwise returns false without sending.
            if (m_Client != null)
            {
                List<String> strList = RoomClientMsgFormat.formatRequireExitRoom(
                    msg.RoomName, msg.UserName, msg.SeatIndex);
                sendData(strList);

                return true;
            }

            return false;
        }

        /// <summary>
        /// The GreatWin handler is added only when a dispatcher exists, but the inner TGameComm
        /// always receives that same dispatcher and this object as its send listener, and then
        /// registers its own handlers. As a result, game messages arrive through one dispatcher.
        /// </summary>
        protected override void registerMsgProcs()
        {
            base.registerMsgProcs();

            if (m_Dispatcher != null)
            {
                m_Dispatcher.registerMsgProc(RoomSrvMsgType.s_Great_Win, didReceiveGreatWin, DispatchMessage.TChannel.chDefault);
            }

            m_Comm.SetDispatch(m_Dispatcher);
            m_Comm.SetSendListener(this);
            m_Comm.RegisterAllMsgProcs();
        }

        /// <summary>
        /// This layer and the inner comm both read from the same client event queue.
        /// </summary>
        public override void setClientEventSource(IReadableEventQueue eventQueue)
        {
            base.setClientEventSource(eventQueue);

            m_Comm.setClientEventSource(eventQueue);
        }

        /// <summary>
        /// Both layers write events to the same receiver.
        /// </summary>
        public override void setCommEventReceiver(IWritableEventQueue receiver)
        {
            base.setCommEventReceiver(receiver);

            m_Comm.setCommEventReceiver(receiver);
        }

        void didReceiveGreatWin(List<String> strList, Int64 receivedTimeTicks)
        {
        }

        /// <summary>
        /// Inner handler for game-level messages; it receives the dispatcher and queues set on this
        /// object.
        /// </summary>
        protected ModelBase.TModelCommBase m_Comm = new TGameComm();

    }

    public class PHZRoomCommData : RoomCommDataBase
    {

        /// <summary>
        /// With base data the new player copies it through assign; with null the player is reset to
        /// defaults instead.
        /// </summary>
        protected override TGameRoomCharacter createUserWithBaseInfo(TCharacterBase baseUser)
        {
            PHZ.TPHZRoomCharacter player = new PHZ.TPHZRoomCharacter();

            if (baseUser != null)
            {
                player.assign(baseUser);
            }
            else
            {
                player.reset();
            }

            return player;
        }
    }

}

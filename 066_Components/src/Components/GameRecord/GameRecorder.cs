/*
 * Records a game session by listening to a DispatchMessage for incoming server messages and, when
 * given, to an INetworkSendEvent for outgoing user messages. Each message is appended with its
 * ticks to a GameRecord. Create builds the recorder with a header filled from config and makes it
 * the static Current. Nothing is kept until Start, which also replays the dispatcher's cached
 * messages. A start or end header marks the record dirty. On the end header with AutoSave on, the
 * record is saved as a local temp record and cleared for the next round. Dispose removes both
 * subscriptions.
 */
using System;
using System.Collections.Generic;
using GameBase;
using Nornerio.ClojureTool;
using Nornerio.CoreData.Pattern.Clojure;
using Nornerio.Protocol;
using Home;
using UnityEngine;

namespace Components.GameRecord
{
    public class GameRecorder
    {
        private GameBase.DispatchMessage m_MsgDispatcher;
        private GameBase.INetworkSendEvent m_sendEvent;

        private GameRecord m_Record;
        public static GameRecorder Current { get; private set; }
        
        /// <summary>
        /// SaveTime is set to the creation time here and reset by Clear; Save measures
        /// LengthSeconds from it.
        /// </summary>
        public static GameRecorder Create(string userName, string gameSign, Common.RoomType roomType, string serverName, long multiply, System.Object field, GameBase.DispatchMessage msgDispatcher)
        {
            var gr = new GameRecorder(msgDispatcher)
            {
                m_Record = new GameRecord()
                {
                    Header = new GameRecordHeader()
                    {
                        UserName = userName,
                        AppVersion = Configs.AppVersion,
                        GameVersion = Configs.GetGameConfig(gameSign).Version,
                        GameSign = gameSign,
                        RoomType = roomType,
                        SaveTime = DateTime.Now,
                        ServerName = serverName,
                        Multiply = multiply,
                    },
                    
                    Messages = new List<Message>(),
                    UserMessages = new List<Message>(),
                    Field = field,
                }
            };
            Current = gr;
            return gr;
        }
        
        public bool AutoSave { get; set; }

        // Context
        public bool Running { get; private set; }
        public bool IsDirty { get; private set; }
        
        // Last data
        public GameRecordData LastSaveRec { get; private set; }
        
        // some key header message
        public string LastHeader = "<sg_Win_Balance>";
        public string gameStartHeader = "<sg_Begin_Play>";
        public string gameStylesHeader = "<sg_New_Game_Sub_End_Sync>";
        
        public HashSet<string> IgnoreHeaders = new HashSet<string>();
        
        public GameRecorder(GameBase.DispatchMessage dispatcher)
        {
            m_MsgDispatcher = dispatcher;
            // This subscription keeps the recorder reachable from the dispatcher until Dispose
            // removes it.
            m_MsgDispatcher.OnNewMessageReceived += OnMessageReceived;
        }

        public void Dispose()
        {
            m_MsgDispatcher.OnNewMessageReceived -= OnMessageReceived;
            if (m_sendEvent != null)
            {
                m_sendEvent.OnSendMessage -= OnMessageSend;
                m_sendEvent = null;
            }
        }

        public void SetSendEvent(INetworkSendEvent sendEvent)
        {
            // Passing the current source again does nothing, which avoids a double subscription;
            // passing null only detaches the old source.
            if (m_sendEvent == sendEvent)
            {
                return;
            }
            
            if (m_sendEvent != null)
            {
                m_sendEvent.OnSendMessage -= OnMessageSend;
            }

            m_sendEvent = sendEvent;

            if (m_sendEvent != null)
            {
                m_sendEvent.OnSendMessage += OnMessageSend;
            }
        }
        
        /// <summary>
        /// start a game recoding
        /// </summary>
        public void Start()
        {
            // Running must be set before the cache is drained, because OnMessageReceived drops
            // messages while not running.
            Running = true;
            // Dequeue the cached message
            HandleCache();
        }

        /// <summary>
        /// save current recording to local temp path.
        /// </summary>
        public GameRecordData Save()
        {
            // Nothing is saved unless a start or end header has been recorded since the last
            // Clear; in that case null is returned.
            if (!IsDirty)
                return null;
            
            // Example: a SaveTime 90 seconds before Save gives a LengthSeconds of 90.
            m_Record.Header.LengthSeconds = (float)(DateTime.Now - m_Record.Header.SaveTime).TotalSeconds;
            
            LastSaveRec = App.dataUpdater.SaveLocalTempRecord(m_Record);
            
            return LastSaveRec;
        }

        public void Clear()
        {
            // Resets the start time so the next round's length is measured from here. Room, seat,
            // character and score are kept.
            m_Record.Header.SaveTime = DateTime.Now;
            m_Record.Header.Styles = null;

            m_Record.Messages.Clear();
            m_Record.UserMessages.Clear();
            IsDirty = false;
        }

        public void SetRoomSeat(string room, int seatIndex)
        {
            m_Record.RoomName = room;
            m_Record.SeatIndex = seatIndex;
        }

        public void SetCharacter(TCharacterBase chr)
        {
            m_Record.Character = CharacterSnapshot.Save(chr);
        }

        public void SetGameResult(long score)
        {
            m_Record.Header.Score = score;
        }


        private void OnMessageSend(List<string> data, long timeTicks)
        {
            // Outgoing messages are kept only while running and are not filtered by IgnoreHeaders.
            if (!Running)
                return;
            
            var msg = new Message()
            {
                TimeTicks = timeTicks,
                Data = data,
            };
            m_Record.UserMessages.Add(msg);
        }
        
        private void OnMessageReceived(List<string> msg, long timeTicks)
        {
            if (!Running)
                return;
            
            // Ignored headers are dropped before any header checks, so an ignored start or end
            // header never changes IsDirty.
            if (IgnoreHeaders.Contains(msg[0]))
                return;

            var message = new Message()
            {
                TimeTicks = timeTicks,
                Data = msg,
            };
            m_Record.Messages.Add(message);

            var header = msg[0];
            if (header.Equals(gameStartHeader))
                IsDirty = true;
            
            if (header.Equals(LastHeader))
            {
                // An end header without a prior start header only logs; the round is still marked
                // dirty and saved.
                if (!IsDirty)
                    DebugWrapper.LogErrorFormat("#GameRecord#No [game start message] received, maybe something wrong! Game:{0}", m_Record.Header.GameSign);
                
                IsDirty = true;

                if (AutoSave)
                {
                    // Save must come before Clear, because Clear empties the lists and resets the
                    // SaveTime that Save reads.
                    Save();
                    Clear();
                }
            }
            
            // Only style messages with a payload are parsed. msg[1] is read as Clojure data, and
            // the styles entry at this record's seat index becomes the header's styles, so
            // SetRoomSeat should run first. A missing server type maps to Unknown, and the
            // sub-game index defaults to 0.
            if (header.Equals(gameStylesHeader) && msg.Count > 1)
            {
                var serverStyleResp = Clj.Read(msg[1]);
                var styles = serverStyleResp.Get(Clj.Keyword("styles")).Get(m_Record.SeatIndex).MapTo<RecordStyle[]>()!;
                m_Record.Header.Styles = styles;
                m_Record.Header.ServerType = serverStyleResp.Get(Clj.Keyword("server-type"))?.MapTo<ServerType>() ?? ServerType.Unknown;
                m_Record.Header.SubGameIndex = serverStyleResp.Get(Clj.Keyword("sub-game-index")).CastInt(0);
            }
        }
        
        public void HandleCache()
        {
            // Cached messages take the same path as live ones, so they obey Running and
            // IgnoreHeaders; Start calls this after setting Running.
            var messages = m_MsgDispatcher.getCachedMessage();
            foreach (var msg in messages)
            {
                OnMessageReceived(msg.data, msg.receivedTimeTicks);
            }
        }
    }
}

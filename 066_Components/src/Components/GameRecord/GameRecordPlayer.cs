/*
 * Replays a loaded game record in real time from a single Unity object that persists across scene
 * loads. SetRecord sorts the server messages by tick and picks a start tick. It measures the
 * length and merges server and user messages into one tick-ordered queue, each entry paired with
 * its handler. SetDispatcher supplies the DispatchMessage that server messages are pushed into.
 * Play rewinds the queue, and each Update adds elapsed time and dispatches every message whose
 * offset from the start tick has been reached. Server messages go to the dispatcher unless their
 * header is ignored and also raise OnServerMessage; user messages only raise OnUserMessage.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GameBase;
using UnityEngine;

namespace Components.GameRecord
{
    public class GameRecordPlayer : MonoBehaviour
    {
        public GameRecord Record { get; private set; }
        public GameRecordData RecordData { get; private set; }
        public float Speed
        {
            get { return m_speed; }
            set
            {
                m_speed = value; 
                // Changes Unity's global Time.timeScale, which scales the smoothDeltaTime that
                // Update adds. A value of 2 plays the record twice as fast, and every other
                // time-scaled behaviour speeds up with it.
                Time.timeScale = value;
            }
        }
        public bool Running { get; set; }
        public float TimeLengthSeconds { get; private set; }
        /// <summary>
        /// Elapsed time divided by TimeLengthSeconds. It is not clamped, so it can pass 1 while
        /// user messages later than the last server message are still pending.
        /// </summary>
        public float Progress { get; private set; }

        public static GameRecordPlayer Instance { get; private set; }
        
        public HashSet<string> IgnoreHeaders = new HashSet<string>();
        
        DispatchMessage m_dispatcher;
        float m_passedTimeSeconds;
        private float m_speed = 1.0f;
        long m_msgStartTime;
        MessageDispatcher<(Message m, Action<Message> handler)> _messageDispatcher;
        private void Awake()
        {
            // Only the first instance registers; any later one logs an error and destroys its own
            // object.
            if (Instance != null)
            {
                DebugWrapper.LogErrorFormat("Do Not Instnatite Multi Instance For GameRecordPlayer!");
                Destroy(gameObject);
                return;
            }

            Instance = this;
            // game object need null parent
            DontDestroyOnLoad(gameObject);
        }

        public void SetRecord(GameRecord record, GameRecordData data)
        {
            Record = record;
            RecordData = data;

            // Sorts the record's list in place so that findByHeader and Messages.Last see tick
            // order.
            Record.Messages.Sort((Message a, Message b) =>
            {
                return a.TimeTicks.CompareTo(b.TimeTicks);
            });

            // Find "<sg_Qiju_Start>"
            // ignore early "<sg_Now_GM>" message, eg. in "HL-LHJ"
            var msgQijuStart = findByHeader("<sg_Qiju_Start>");
            // A match is recognised by non-null Data.
            if (msgQijuStart.Data != null)
            {
                m_msgStartTime = msgQijuStart.TimeTicks;
            }
            else
            {
                // Without that header, playback starts at the earliest server message, or at the
                // first user message if that one is earlier.
                m_msgStartTime = Record.Messages[0].TimeTicks;
                
                if (Record.UserMessages != null && Record.UserMessages.Count > 0 && Record.UserMessages[0].TimeTicks < m_msgStartTime)
                {
                    // in some case, user messages is out of play game context.
                    // eg. HL-LHJ/XLZP, user send "GameReady" first, then server sent game data.
                    m_msgStartTime = Record.UserMessages[0].TimeTicks;
                    DebugWrapper.LogError("funny, user message become earlier than server message.");
                }
            }
            
            // Prepare sorted
            TimeLengthSeconds = (Record.Messages.Last().TimeTicks - m_msgStartTime) / (float)TimeSpan.TicksPerSecond;
            var servMsgHandler = new Action<Message>(HandleServerMessage);
            var userMsgHandler = new Action<Message>(HandleUserMessage);
            var messages = @record.Messages.Select(m => (m,servMsgHandler));
            var userMessages = @record.UserMessages?.Select(m => (m, userMsgHandler)) ?? Array.Empty<(Message m, Action<Message> userMessages)>();
            // OrderBy is stable, so when a server and a user message share a tick, the server
            // message stays first.
            var messageOrder = messages.Concat(userMessages).OrderBy(m => m.m.TimeTicks).ToArray();
            _messageDispatcher = new MessageDispatcher<(Message m,Action<Message> handler)>(messageOrder, m_msgStartTime, (msg, begin, now)=>
            {
                // A message is due once its offset from the start tick is at most the elapsed
                // ticks. Messages before the start tick have negative offsets and fire on the
                // first Update.
                return msg.m.TimeTicks - begin <= now;
            });
        }

        public void SetDispatcher(DispatchMessage dispatcher)
        {
            m_dispatcher = dispatcher;
        }

        public void Play()
        {
            // Rewinds the array enumerator so the record can be replayed from its first message.
            _messageDispatcher.Reset();
            m_passedTimeSeconds = 0.0f;
            Running = true;
        }
        
        void Update()
        {
            if (!Running)
                return;

            if (_messageDispatcher.Finished())
            {
                Running = false;
                return;
            }

            // smoothDeltaTime is already scaled by Time.timeScale, which is how Speed changes the
            // playback rate.
            m_passedTimeSeconds += Time.smoothDeltaTime;
            Progress = (m_passedTimeSeconds) / TimeLengthSeconds;

            var ticks = (long)(m_passedTimeSeconds * TimeSpan.TicksPerSecond);
            // Drains every message due by now within one frame, so a long frame delivers several
            // messages in order.
            while (_messageDispatcher.TryDispatch(ticks, out var msg))
            {
                msg.handler(msg.m);
            }
        }

        public event Action<Message> OnServerMessage;
        /// <summary>
        /// 处理并分发消息。
        /// 谨慎,使用时对由Record提供的消息分发与真实消息分发使用有不同要求，有些服务器逻辑可能得不到正常处理消息（缺少时间等）
        /// </summary>
        public void HandleServerMessage(Message message)
        {
            var msg = message.Data;
            // Non-ignored messages are pushed with the current wall-clock ticks, not the recorded
            // ones.
            if (!IgnoreHeaders.Contains(msg[0]))
                m_dispatcher.pushMessage(msg, DateTime.Now.Ticks);
            
            OnServerMessage?.Invoke(message);
        }
        
        public event Action<Message> OnUserMessage;
        private void HandleUserMessage(Message message)
        {
            OnUserMessage?.Invoke(message);
        }
        
        private Message findByHeader(string header)
        {
            // Matches the header case-insensitively and returns the earliest such message in the
            // sorted list.
            return Record.Messages.FirstOrDefault(m => string.Equals(m.Data[0], header, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Walks a fixed sequence once and holds the next undelivered item as Current; _finished
        /// turns true once the enumerator runs out.
        /// </summary>
        class MessageDispatcher<T>
        {
            readonly IEnumerable<T> _messages;
            IEnumerator<T> _enumerator;
            bool _finished;
            long _beginTicks;
            Func<T, long, long, bool> _canDispatch;
            public MessageDispatcher(IEnumerable<T> messages, long beginTicks, Func<T, long, long, bool> canDispatch)
            {
                _messages = messages ?? Enumerable.Empty<T>();
                _beginTicks = beginTicks;
                _enumerator = _messages.GetEnumerator();
                // Priming MoveNext makes Current valid, and an empty sequence starts out finished.
                _finished = !_enumerator.MoveNext();
                _canDispatch = canDispatch;
            }

            public bool Finished()
            {
                return _finished;
            }

            /// <summary>
            /// Delivers at most one item per call and moves forward only when the predicate allows,
            /// so an item that is not yet due holds back all later ones.
            /// </summary>
            public bool TryDispatch(long nowTicks, out T msg)
            {
                msg = default(T);
                if (Finished())
                    return false;

                var current = _enumerator.Current;
                var canDispatch = _canDispatch(current, _beginTicks, nowTicks);
                if (canDispatch)
                {
                    _finished = !_enumerator.MoveNext();
                    msg = current;
                }

                return canDispatch;
            }

            public void Reset()
            {
                _enumerator.Reset();
                _finished = !_enumerator.MoveNext();
            }
        }
    }
}

/*
 * Base for game model controllers that turn game events into output. The owner wires its outbound
 * paths as delegates: PushToView or, failing that, the model event queue for view data;
 * PushToCtrler for the room controller; and PushToComm or, failing that, an ICommDataSender for
 * server data. The lifecycle hooks receive the GameModelEvents messages with their receive time.
 * They do nothing here and are overridden per game.
 */
using System;
using System.Collections.Generic;
using Components;
using GameBase;

namespace Common
{
    /// <summary>
    ///     界面控制基类
    /// </summary>
    public abstract class GameModelControllerBase : IDisposable
    {
        public Action<ViewModel> PushToView;
        public Func<List<string>, bool> PushToComm;
        public Action<object> PushToCtrler;
        public Func<RoomCommDataBase> GetRoomData;
        protected ICommDataSender CommDataSender { get; private set; }

        public void SetDataSender(ICommDataSender sender)
        {
            CommDataSender = sender;
        }

        protected RoomCommDataBase RoomData
        {
            // Null when no GetRoomData delegate has been set.
            get { return GetRoomData?.Invoke(); }
        }

        public virtual void RegisterCommMsg(Action<Type> register)
        {
        }

        public void update(long msElapsed)
        {
        }

        // 该方法控制线程所执行的事件队列
        private EventQueue m_modelQueue;

        /// <summary>
        ///     简单承诺效果，任意修改EventQueue时，保证将当前的处理方法安全退订后，再重新注册新队列
        /// </summary>
        public EventQueue ModelQueue
        {
            get
            {
                return m_modelQueue;
            }
            set
            {
                // The reference check keeps a reassignment of the same queue from unregistering
                // and re-registering this controller. The old queue is released before the new one
                // is attached.
                if (!ReferenceEquals(m_modelQueue, value))
                {
                    m_modelQueue?.Unregister(this);
                    m_modelQueue = value;
                    m_modelQueue?.Register(this);
                }
            }
        }


        /// <summary>
        /// PushToView takes priority, with the blocking flag passed through in the ViewModel.
        /// Otherwise a blocking message is queued with PushMsg and a non-blocking one goes through
        /// Dispatch. With neither path set, the message is dropped.
        /// </summary>
        protected void SafePush<T>(T msg, bool isBlocking = true)
        {
            if (PushToView != null)
            {
                PushToView(new ViewModel
                {
                    modelData = msg,
                    isBlockMode = isBlocking
                });
            }
            else if (m_modelQueue != null)
            {
                if (isBlocking)
                {
                    m_modelQueue.PushMsg(msg);
                }
                else
                {
                    m_modelQueue.Dispatch(msg);
                }
            }
        }

        /// <summary>
        /// Returns false when no room-controller delegate is set, so the caller can tell that the
        /// message went nowhere.
        /// </summary>
        protected bool PushToRoomController(object msg)
        {
            if (PushToCtrler != null)
            {
                PushToCtrler(msg);
                return true;
            }

            return false;
        }

        /// <summary>
        /// PushToComm takes priority over CommDataSender. The result is false when neither is set;
        /// otherwise it is whatever the chosen path returns.
        /// </summary>
        protected bool SendCommData(List<string> data)
        {
            if (PushToComm != null)
            {
                return PushToComm(data);
            }

            if (CommDataSender == null)
                return false;
            return CommDataSender.sendData(data);
        }

        public virtual void Dispose()
        {
        }

        public virtual void EnterHall(GameModelEvents.EnterHall cmd, long receiveTimeTicks)
        {
        }

        public virtual void ExitHall(GameModelEvents.ExitHall cmd, long receiveTimeTicks)
        {
        }

        public virtual void EnterRoom(GameModelEvents.EnterRoom cmd, long receiveTimeTicks)
        {
        }

        public virtual void EnterRoomOther(GameModelEvents.EnterRoomOther cmd, long receiveTimeTicks)
        {
        }

        public virtual void StartGame(TGameStartViewCmd cmd, long receiveTimeTicks)
        {
        }

        public virtual void GameOver(GameModelEvents.GameOver cmd, long receiveTimeTicks)
        {
        }

        public virtual void EnterBalance(GameModelEvents.EnterBalance cmd, long receiveTimeTicks)
        {
        }

        public virtual void ExitRoom(GameModelEvents.ExitRoom cmd, long receiveTimeTicks)
        {
        }
    }
}

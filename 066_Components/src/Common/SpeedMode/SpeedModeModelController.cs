/*
 * Drives speed mode, where a player queues for another field (a level with its own multiple) and
 * jumps there. On entering the hall or returning from balance, it asks the server about support,
 * stores the field list from the responses and pushes Commands to the view: InitRoom builds field
 * machines, RoomInfo sets the header, QueueStatus reflects queue changes, and BeginJump starts the
 * jump once the queued field is entered. The view answers through the onQueue and onJump callbacks
 * handed over in InitRoom. Queue requests go out at once outside a game; during a game only the
 * intent is recorded and sent after balance.
 */
using System;
using System.Collections;
using System.Linq;
using Components.Queue;
using GameBase;
using JetBrains.Annotations;
using Random = UnityEngine.Random;

namespace Common.SpeedMode
{
    /// <summary>
    /// The game-state callbacks keep _isGaming current. It is set on StartGame and on entering a
    /// field, and cleared on hall, room and balance entry.
    /// </summary>
    public class SpeedModeModelController : GameModelControllerBase
    {
        /// <summary>
        /// Delay between telling the app to switch field and rebuilding the machines in
        /// WaitForJumpCo.
        /// </summary>
        const float switchFieldWaitSeconds = 2.0f;

        /// <summary>
        /// Starts from the constructor and is replaced by the entered field's room type in
        /// ReceiveResponse(SpeedModeEnter).
        /// </summary>
        RoomType _roomType;

        bool _isSupported;
        /// <summary>
        /// Field list from the last SpeedModeFields response. It is null until that arrives or
        /// after the server reports no support, which makes FindFieldByLevel return null.
        /// </summary>
        SpeedModeFieldInfo[] _fieldInfos;

        bool _isGaming;
        /// <summary>
        /// Set when a queue is requested, even during a game when nothing is sent yet. EnterRoom
        /// after balance resends the queue request while it is set.
        /// </summary>
        bool _needQueue;
        /// <summary>
        /// Field the client is in, taken from the last SpeedModeEnter; null until one arrives.
        /// </summary>
        SpeedModeFieldInfo _currentField;
        /// <summary>
        /// Field the player asked to queue for, or null when not queuing. Comparisons with it use
        /// the level-based == of SpeedModeFieldInfo.
        /// </summary>
        SpeedModeFieldInfo _queueingField;

        string _roomName;

        TGameServerBase BaseServer { get { return AppController.Instance.JoinServerInfo; } }

        public static bool IsSupport(string game, RoomType roomType)
        {
            return game == "3DPDK"
                   && (roomType == RoomType.NORMAL || roomType == RoomType.SPEED_MODE);
        }

        public SpeedModeModelController(RoomType roomType)
        {
            _roomType = roomType;
        }

        /// <summary>
        /// Sends only the support check; the replies are handled by the ReceiveResponse overloads.
        /// </summary>
        void RequestSpeedModeServers()
        {
            var r = new Requests.CheckSpeedModeSupport();
            SendCommData(r.Pack());
        }

        public override void EnterHall(GameModelEvents.EnterHall cmd, long receiveTimeTicks)
        {
            Log("EnterHall");
            _isGaming = false;
            _roomName = "";
            RequestSpeedModeServers();
        }

        public override void EnterRoom(GameModelEvents.EnterRoom cmd, long receiveTimeTicks)
        {
            Log("EnterRoom, currentField: {0}, queueingField: {1}", _currentField, _queueingField);
            _isGaming = false;
            _roomName = cmd.RoomName;
            // Only a return from balance re-checks support and resends a queue request recorded
            // during the game. A plain room entry changes nothing but the room name and the gaming
            // flag.
            if (cmd.IsBackFromBalance)
            {
                RequestSpeedModeServers();
                if (_needQueue)
                    RequestQueue(true);
            }
        }

        public override void ExitHall(GameModelEvents.ExitHall cmd, long receiveTimeTicks)
        {
            Log("ExitHall");
            // Leaving the hall withdraws any queue request and resets the app to a normal room
            // with no field.
            CancelJumpTry();
            AppController.Instance.SetRoomTypeAndField(RoomType.NORMAL, null, false);
        }

        public override void StartGame(TGameStartViewCmd cmd, long receiveTimeTicks)
        {
            Log("StartGame");
            _isGaming = true;
        }

        public override void EnterBalance(GameModelEvents.EnterBalance cmd, long receiveTimeTicks)
        {
            Log("EnterBalance");
            _isGaming = false;
        }

        public override void RegisterCommMsg(Action<Type> register)
        {
            base.RegisterCommMsg(register);
            // Adds each response type nested in Responses to the base registrations.
            CommHelper.ForeachResponse<Responses>(register);
        }

        public void ReceiveResponse(Responses.SpeedModeSupport response, long ticks)
        {
            _isSupported = response.isSupported;
            Log("Speedmode is {0} supported", _isSupported ? "" : "NOT");
            // Without support, the field list is dropped and any queue state is cleared. Later
            // enter messages then go down the no-list path, and queue clicks find no field.
            if (!_isSupported)
            {
                _fieldInfos = null;
                ResetQueueStatus();
            }
        }

        public void ReceiveResponse(Responses.SpeedModeFields response, long ticks)
        {
            // Replaces the field list wholesale, then rebuilds the view's machines from it without
            // the switch flag.
            _fieldInfos = response.fields.ToArray();
            Log("Available speed mode fields: {0}", string.Join(", ",
                response.fields.Select(r => r.ToString()).ToArray()));
            CommandInitRoom(false);
        }

        public void ReceiveResponse(Responses.SpeedModeEnter response, long ticks)
        {
            SpeedModeFieldInfo field;
            var isCreating = false;
            // Without a field list, the entered level becomes a new field with multiple 0, and the
            // room is built after it is made current. With a list, an unknown level returns null
            // and the message is ignored.
            if (_fieldInfos == null)
            {
                field = new SpeedModeFieldInfo()
                        {
                                level = response.level,
                        };
                isCreating = true;
            }
            else
                field = FindFieldByLevel(response.level);

            if (field == null)
                return;

            _isGaming = true;
            // Entering a field makes it current and switches the room type: level 0 maps to NORMAL
            // and any other level to SPEED_MODE. The app is told with false here, whereas
            // WaitForJumpCo passes true.
            _currentField = field;
            _roomType = _currentField.roomType;
            AppController.Instance.SetRoomTypeAndField(_roomType, _currentField, false);

            if (isCreating)
                CommandInitRoom(false);
            
            // cancel current queuing if jumping success, even it's another machine.
            if (_currentField == _queueingField)
            {
                // The view's machine is set to NotInQueue before ResetQueueStatus runs, because
                // that call nulls _queueingField, which this line reads.
                CommandQueueStatus(_queueingField.roomType, _queueingField.MakeModel(Status.NotInQueue));
                ResetQueueStatus();
            
                // 即时进入就会出现切场景表现，切场景没有表现效果,只有等到进入结算界面才有效果
                this.SafePush(new Commands() {type = Commands.Type.BeginJump});
            }
        }

        public virtual void ReceiveResponse(TChangeRoomViewCmd msg, long receiveTimeTicks)
        {
            // Forwards the server's room info; CommandRoomInfo adjusts it for the current field.
            CommandRoomInfo(msg.ServerName, msg.Multiply, msg.RoomName);
        }

        public virtual void ReceiveResponse(TUpdateSelfQueueMsg msg, long receiveTimeTicks)
        {
            // Updates for another level, or arriving while no queue is pending, are ignored.
            if (_queueingField == null || msg.RoomLevel != _queueingField.level)
                return;

            var status = (Status)(msg.IsQueue ? Status.Queuing : Status.NotInQueue);

            // A NotInQueue update during a game is withheld unless it concerns the field already
            // entered. Example: queued for level 2, in level 0 and gaming, an update with IsQueue
            // false changes nothing, so _needQueue stays set and EnterRoom after balance queues
            // again.
            if (status != Status.NotInQueue || !_isGaming || _queueingField == _currentField)
            {
                CommandQueueStatus(_queueingField.roomType, _queueingField.MakeModel(status));
                // A dequeue clears the local queue state after the view has been updated.
                if (!msg.IsQueue)
                    ResetQueueStatus();
            }
        }

        /// <summary>
        /// Needs _queueingField to be set, since it supplies the level.
        /// </summary>
        void RequestQueue(bool isQueue)
        {
            var message = new Requests.SpeedModeQueue()
            {
                isQueue = isQueue,
                level = _queueingField.level,
            };
            SendCommData(message.Pack());
        }

        /// <summary>
        /// In a normal room, one model is built per non-zero level; in a speed mode room, only the
        /// level 0 field is used. Without a field list, or for another room type, the view gets an
        /// empty array.
        /// </summary>
        void CommandInitRoom(bool isFieldSwitched)
        {
            var fieldModels = new System.Collections.Generic.List<Model>();
            if (_fieldInfos != null)
            {
                switch (_roomType)
                {
                    case RoomType.NORMAL:
                        foreach (var field in _fieldInfos.Where(f => f.level != 0))
                            fieldModels.Add(field.MakeModel(Status.NotInQueue));
                        break;
                    case RoomType.SPEED_MODE:
                        var mField = _fieldInfos.FirstOrDefault(f => f.level == 0);
                        fieldModels.Add(mField.MakeModel(Status.NotInQueue));
                        break;
                }
            }

            this.SafePush(new Commands()
            {
                type = Commands.Type.InitRoom,
                roomType = _roomType,
                onJump = ReceiveAction,
                onQueue = ReceiveAction,
                fieldModels = fieldModels.ToArray(),
                currentField = _currentField,
                isFieldSwitched = isFieldSwitched,
            });

            // A RoomInfo always follows, so the header matches the possibly changed room type.
            CommandRoomInfo(BaseServer.m_ServerName, BaseServer.m_Multiple, _roomName);
        }

        void CommandRoomInfo(string baseServerName, ulong baseMultiple, string roomName)
        {
            bool isSpeedMode = (_roomType == RoomType.SPEED_MODE);
            // In a speed mode room with a known field, the server name gets the field's level name
            // in parentheses and the field's multiple replaces the server's. Otherwise the base
            // values pass through unchanged.
            var levelSuffix = (isSpeedMode && _currentField != null)
                                      ? "({0})".Format(_currentField.LevelName)
                                      : string.Empty;
            var result = new Commands()
                         {
                                 type = Commands.Type.RoomInfo,
                                 serverName = baseServerName + levelSuffix,
                                 multiple = (isSpeedMode && _currentField != null) ? _currentField.multiple : baseMultiple, 
                                 roomName = roomName,
                         };

            this.SafePush(result);
        }

        void CommandQueueStatus(RoomType destRoomType, Model m)
        {
            var cmd = new Commands()
                      {
                              type = Commands.Type.QueueStatus,
                              roomType = destRoomType,
                              fieldModel = m,
                      };
            this.SafePush(cmd);
        }

        void ReceiveAction(Actions.Queue action)
        {
            // The action id is the field level as text, as set by MakeModel. A non-numeric id
            // makes uint.Parse throw.
            var field = FindFieldByLevel(uint.Parse(action.id));
            if (field == null)
            {
                LogError("(Action.Join) Invalid field level/id : {0}", action.id);
                return;
            }

            Status status;
            if (action.isJoin)
                status = TryJumpToField(field);
            else
                status = CancelJumpTry();

            // The view is updated directly only during a game; outside one, updates come through
            // ReceiveResponse(TUpdateSelfQueueMsg).
            if (_isGaming)
                CommandQueueStatus(action.roomType, field.MakeModel(status));

            Log("Request to {0} jump to speed mode field: {1}", action.isJoin ? "" : Generic.UIUtils.WrapColor("cancel", UnityEngine.Color.red), field.level);
        }

        void ReceiveAction(Actions.Jump action)
        {
            Log("Executing jump");
            // The switch runs as a coroutine on the AppController, so it continues after this call
            // returns. The analytics event is reported right away.
            AppController.Instance.StartCoroutine(WaitForJumpCo());
            GAImportSpeedMode.JumpRoom(AppController.GameSign, _currentField.level);
        }

        IEnumerator WaitForJumpCo()
        {
            // Tells the app to switch with the flag true, waits switchFieldWaitSeconds, then
            // rebuilds the machines with isFieldSwitched set so the view resets its portal.
            AppController.Instance.SetRoomTypeAndField(_roomType, _currentField, true);
            yield return new UnityEngine.WaitForSeconds(switchFieldWaitSeconds);
            CommandInitRoom(true);
        }

        /// <summary>
        /// Records the target even during a game, when no request is sent. The caller always gets
        /// Queuing back.
        /// </summary>
        Status TryJumpToField(SpeedModeFieldInfo fieldInfo)
        {
            GAImportSpeedMode.RequestJump(AppController.GameSign, fieldInfo.level);
            _needQueue = true;
            _queueingField = fieldInfo;
            if (!_isGaming)
                RequestQueue(true);
            return Status.Queuing;
        }

        /// <summary>
        /// Outside a game, the server is asked to leave the queue, and local state stays until its
        /// dequeue update arrives. During a game nothing is sent and the state is cleared at once.
        /// Either way the result is NotInQueue.
        /// </summary>
        Status CancelJumpTry()
        {
            if (_queueingField != null)
                GAImportSpeedMode.CancelJump(AppController.GameSign, _queueingField.level);

            if (_queueingField != null && !_isGaming)
                RequestQueue(false);

            if (_isGaming)
                ResetQueueStatus();

            return Status.NotInQueue;
        }

        void ResetQueueStatus()
        {
            _queueingField = null;
            _needQueue = false;
        }

        /// <summary>
        /// Returns null when no list is loaded or no field has the level.
        /// </summary>
        SpeedModeFieldInfo FindFieldByLevel(uint level)
        {
            if (_fieldInfos == null)
                return null;
            return _fieldInfos.FirstOrDefault(f => f.level == level);
        }

        void Log(string fmt, params object[] args)
        {
        }

        void LogError(string fmt, params object[] args)
        {
            DebugWrapper.LogErrorFormat("[speedqueue]<color=cyan>(ctrlr)</color>{0}", fmt.Format(args));
        }
    }

    /// <summary>
    /// Describes one field. Level 0 is the normal field and any other level is a speed mode field;
    /// a multiple of 0 counts as invalid.
    /// </summary>
    public class SpeedModeFieldInfo
    {
        public uint level;
        public ulong multiple;

        public RoomType roomType { get { return level == 0 ? RoomType.NORMAL : RoomType.SPEED_MODE; } }

        public bool IsValid { get { return multiple != 0; } }

        public string DisplayName { get { return roomType == RoomType.NORMAL ? "基础倍场" : "极速倍场"; } }
        public string LevelName { get { return "极速"; } }

        /// <summary>
        /// The model id is the decimal level, which ReceiveAction parses back and the view uses to
        /// find the machine.
        /// </summary>
        public Model MakeModel(Status status)
        {
            return new Model()
                   {
                           id = level.ToString(),
                           dest = DisplayName,
                           status = status,
                   };
        }

        public override string ToString()
        {
            return "[{0}]{1}".Format(level, multiple);
        }

        #region operator overrides

        /// <summary>
        /// Fields compare by level only, so two instances with the same level but different
        /// multiples are equal. Two nulls are equal; one null and one instance are not.
        /// </summary>
        public static bool operator ==(SpeedModeFieldInfo a, SpeedModeFieldInfo b)
        {
            if (ReferenceEquals(a, null) || ReferenceEquals(b, null))
                return ReferenceEquals(a, null) && ReferenceEquals(b, null);

            return a.level == b.level;
        }

        public static bool operator !=(SpeedModeFieldInfo a, SpeedModeFieldInfo b)
        {
            return !(a == b);
        }

        public override bool Equals([CanBeNull] object obj)
        {
            if (!(obj is SpeedModeFieldInfo))
                return false;

            return (SpeedModeFieldInfo)obj == this;
        }

        /// <summary>
        /// The hash uses the level alone, matching equality.
        /// </summary>
        public override int GetHashCode()
        {
            return (int)level;
        }

        #endregion
    }
}

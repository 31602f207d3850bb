/*
 * One command class carries every message from the speed mode controller to its view, and type
 * selects which fields matter. InitRoom uses roomType, fieldModels, currentField, isFieldSwitched
 * and the callbacks. RoomInfo uses serverName, multiple and roomName. QueueStatus uses roomType
 * and fieldModel.
 */
using System;
using Components.Queue;
using UnityEngine;

namespace Common.SpeedMode
{
    public class Commands
    {
        public Type type;
        public Action<Actions.Jump> onJump;
        public Action<Actions.Queue> onQueue;

        public RoomType roomType;
        public Model[] fieldModels;
        public SpeedModeFieldInfo
                currentField;
        public bool isFieldSwitched;

        public string serverName;
        public ulong multiple;
        public string roomName;

        public Model fieldModel;

        public enum Type
        {
            InitRoom,
            RoomInfo,
            QueueStatus,
            BeginJump,
        }
    }
}

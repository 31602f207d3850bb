using System;
using System.Linq;
using Components;
using Components.Queue;
using GameBase;
using JetBrains.Annotations;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;
using Attributes = Components.Attributes;

namespace Common.SpeedMode
{
    /// <summary>
    /// View side of speed mode. It builds queue machines and plays the portal and cut-scene
    /// presentation for commands from the controller.
    /// </summary>
    public class SpeedModeView : ModelingViewInTime<Commands>
    {
        public QueueMachineView queueMachinePrefab;

        [SerializeField, Attributes.AllowNone] Portal _portal;

        [SerializeField] QuickQueueLayer _speedModeLayer;
        [SerializeField] QuickQueueMenu _quickQueueRoot;

        TGameServerBase BaseServer { get { return AppController.Instance.JoinServerInfo; } }

        RoomType _roomType;

        public bool playPortalVortexAnim = true;

        public float cutSceneWaitSeconds = 2f;

        public Action<Actions.Jump> onJump;
        public Action<Actions.Queue> onQueue;

        protected override void UpdateModel(Commands model, ref float timeTaken)
        {
            switch (model.type)
            {
                case Commands.Type.InitRoom:
                    ReceiveInitRoom(model);
                    break;
                case Commands.Type.BeginJump:
                    ReceiveBeginJump(model);
                    break;
                case Commands.Type.QueueStatus:
                    ReceiveQueueStatus(model);
                    break;
                // RoomInfo is accepted but nothing is done with it in this view.
                case Commands.Type.RoomInfo:
                    break;
            }
        }

        public void ReceiveInitRoom(Commands e)
        {
            // The callbacks are replaced on every InitRoom, so only the latest controller receives
            // clicks.
            _roomType = e.roomType;

            onJump = e.onJump;
            onQueue = e.onQueue;

            ClearMachines();

            switch (e.roomType)
            {
                case RoomType.NORMAL:
                    // A normal room shows one machine for each speed-mode field, while a
                    // speed-mode room shows only the way back to normal.
                    GenerateBetMachines(e.fieldModels);
                    break;
                case RoomType.SPEED_MODE:
                    GenerateNormalMachine(e.fieldModels);
                    break;
            }

            if (_portal != null && e.isFieldSwitched)
            {
                _portal.UpdateStatus(Portal.PStatus.Idle, "");
            }

            int themeId;
            // Without a field, or in the normal field, the theme comes from the server multiple.
            // Otherwise it comes from the field's own multiple.
            if (e.currentField == null || e.currentField.roomType == RoomType.NORMAL)
                themeId = (int)BaseServer.m_Multiple;
            else
                themeId = (int)e.currentField.multiple;
            RoomPublic.Current.ThemeSwitcher.ApplyTheme(_roomType, themeId);

            CutScene.Hide();
        }

        public void ReceiveQueueStatus(Commands e)
        {
            Log("queue status: {0}, {1}, {2}", e.roomType, e.fieldModel.status, e.fieldModel.id);
            var target = _speedModeLayer.FindMachineById(e.fieldModel.id);
            if (target == null)
            {
                LogError("machine with speed mode level '{0}' not found", e.fieldModel.id);
            }
            else
            {
                target.RefreshModel(e.fieldModel);
            }

            // The portal only reflects queueing for the other room type. The cast relies on
            // Portal.PStatus numbering matching Status.
            if (_portal != null && e.roomType != _roomType)
            {
                _portal.UpdateStatus((Portal.PStatus)(int)e.fieldModel.status, e.fieldModel.dest, target);
            }

            if (_quickQueueRoot != null && e.fieldModel.status == Status.QueueSuccess)
                _quickQueueRoot.Collapse();
        }

        public void ReceiveBeginJump(Commands e)
        {
            Log("Jumping...");

            if (_quickQueueRoot != null)
                _quickQueueRoot.Collapse();

            if (QueueSprite.InstanceExist)
                QueueSprite.ClearInstance();

            // With the portal animation on, the jump runs when the portal finishes
            // (OnPortalRunFinish). Otherwise it runs at once.
            if (_portal != null && playPortalVortexAnim)
            {
                _portal.BindPortalCallback(OnPortalRunFinish);
                _portal.UpdateStatus(Portal.PStatus.Running, string.Empty, QuickQueueMenu.ActiveQueueMachine);
                return;
            }

            onJump(default(Actions.Jump));
        }

        void ClearMachines()
        {
            _speedModeLayer.ClearMachines();
        }

        void GenerateBetMachines(Model[] serverModels)
        {
            Log("Generating bet buttons: {0}",
                string.Join(",", serverModels.Select(s => "[{0}] {1}".Format(s.id, s.dest)).ToArray()));
            foreach (var model in serverModels)
            {
                var machine = CreateAndAddMachine();

                machine.Init(RoomType.SPEED_MODE, OnMachineClicked);
                machine.RefreshModel(model);
            }
        }

        void GenerateNormalMachine(Model[] serverModels)
        {
            var machine = CreateAndAddMachine();

            machine.Init(RoomType.NORMAL, OnMachineClicked);
            if (serverModels.Length > 0)
                machine.RefreshModel(serverModels.First());
        }

        QueueMachineView CreateAndAddMachine()
        {
            var machine = Instantiate(queueMachinePrefab);
            _speedModeLayer.AddMachine(machine);
            return machine;
        }

        void OnMachineClicked(Status status, QueueMachineView machine)
        {
            var action = new Actions.Queue()
                         {
                                 id = machine.id,
                                 isJoin = status == Status.NotInQueue,
                         };
            if (_roomType == RoomType.NORMAL)
            {
                Log("field {0} is clicked", machine.id);
                action.roomType = RoomType.SPEED_MODE;
            }
            else if (_roomType == RoomType.SPEED_MODE)
            {
                Log("normal game is clicked");
                action.roomType = RoomType.NORMAL;
            }

            onQueue(action);
        }

        void OnPortalRunFinish()
        {
            Log("portal finish: doing jump");
            onJump(default(Actions.Jump));
        }

        void Log(string fmt, params object[] args)
        {
        }

        void LogError(string fmt, params object[] args)
        {
            DebugWrapper.LogErrorFormat("[speedqueue]<color=orange>(view)</color>{0}",
                fmt.Format(args));
        }
    }
}

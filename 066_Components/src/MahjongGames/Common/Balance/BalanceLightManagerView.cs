/*
 * Points a light along the camera while active. Follow caches the light's rotation, targets the
 * main camera and enables the component, so LateUpdate copies the camera rotation every frame.
 * Reset restores the cached rotation once and disables the component. SafeCheck shows a message if
 * the light has not been reset four seconds later.
 */
using Common;
using Components;
using Components.Avatar;
using Components.Cam;
using CSMJ.Room;
using System;
using System.Threading.Tasks;
using UnityEngine;

namespace MahjongGames.Common.Balance
{
    public class BalanceLightManagerView : ModelingView<BalanceLightManagerView.Model>
    {
        public class Model
        {
            public enum Action
            {
                FollowCameraDir,
                Reset,
            }
            public Action action { get; set; }
            public static Model Follow => new Model()
            {
                action = Action.FollowCameraDir
            };
            public static Model Reset => new Model()
            {
                action = Action.Reset
            };
        }

        [SerializeField]
        Transform targetLight;
        Quaternion? cacheDir;
        Transform followTarget;

        public override Task UpdateView(Model model)
        {
            switch (model.action)
            {
                case Model.Action.FollowCameraDir:
                    // Cached before following so Reset can put the light back. A second Follow
                    // before Reset replaces it with the current rotation.
                    cacheDir = targetLight.rotation;
                    followTarget = CameraManager.main.transform;
                    enabled = true;
                    break;
                case Model.Action.Reset:
                    followTarget = null;
                    if(cacheDir != null)
                    {
                        targetLight.rotation = cacheDir.Value;
                        cacheDir = null;
                    }
                    enabled = false;
                    break;
                default:
                    break;
            }
            return Task.CompletedTask;
        }

        /// <summary>
        /// Copies rotation only; the light's position is never changed.
        /// </summary>
        void LateUpdate()
        {
            if (followTarget != null)
            {
                targetLight.rotation = followTarget.rotation;
            }
        }

        void SafeCheck()
        {
            // Runs on AppController's coroutine host, so deactivating this object does not stop
            // the check.
            AppController.Instance.StartCoroutine(CoroutineAnimCreator.DelayAction(4f, ()=> {
                if(cacheDir != null || followTarget != null || enabled)
                {
                    MessageBox.ShowMessage("4秒后还未重置，某些逻辑存在问题！！！");
                }
            }));
        }
    }
}

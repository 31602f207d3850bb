/*
 * Shows a completion popup for a task whose progress has reached Max, only for the Strong or
 * Middle effect types, and wraps the display in the model's before and after callbacks.
 * RefreshView fills the title and status text, spawns the task's prop or a placeholder, plays the
 * strong or middle clip, publishes a hyperlink text model, and turns the StrongRoot objects on
 * only for Strong. While the popup is shown it repositions objectRoot every followStepSeconds
 * according to the current camera preset. It then hides itself and destroys the spawned prop.
 */
using System;
using System.Threading.Tasks;
using Components.AnimationTool;
using Components.Attributes;
using Components.Audio;
using Components.Cam;
using Components.Extend;
using Components.Prop;
using Components.UI;
using UnityEngine;
using ViewComponents.Async;

namespace Components.ServerEvent
{
    public class StrongTaskEventView : ModelingView<TaskProgressEventView.Model>
    {
        [SerializeField] private PropAndRewardObjectConfig propConfig;
        [SerializeField] private Transform propRoot;
        [SerializeField] private FlagView vText;
        [SerializeField] private FlagView vTitle;
        [SerializeField] private Transform objectRoot;
        [SerializeField] private GameObject[] StrongRoot;
        [SerializeField] private AudioClip audioStrongShow, audioMiddleShow;
        [SerializeField] private float showSeconds;

        [SerializeField]
        private float followStepSeconds = 0.5f;

        /// <summary>
        /// The index order matches what GetTransformConfigIdx returns: 0 Home3D, 1 RoomGameReady, 2
        /// table cameras and fallbacks, 3 RoomGameBalance, 4 Home3DAvatarCloseup.
        /// </summary>
        [ArrayLabel("主页", "排队", "牌桌", "结算", "主页近景")]
        [SerializeField] private TransformConfig[] objectRootConfig;

        public override async Task UpdateView(TaskProgressEventView.Model model)
        {
            if (model.TaskEffectType != TaskEffectType.Strong && model.TaskEffectType != TaskEffectType.Middle) return;
            // Progress below Max means the task is unfinished, so nothing is shown and neither
            // callback fires.
            if (model.taskProgressModel.Progress < model.taskProgressModel.Max) return;

            model.onBeforeRefreshView?.Invoke();
            await RefreshView(model);
            model.onAfterRefreshView?.Invoke();
        }

        private async Task RefreshView(TaskProgressEventView.Model model)
        {
            gameObject.SetActive(true);

            string title = model.taskProgressModel?.Title ?? "任务";
            string description = model.taskProgressModel?.FinishDescription;

            vTitle.Show(title);
            vText.Show("目标达成");

            // A missing property is replaced by a placeholder whose appearance body is "task", so
            // CreateProp still has something to build.
            Nornerio.CoreData.Prop.Property prop = model.property ?? new Nornerio.CoreData.Prop.Property
            {
                _appearance = new Nornerio.CoreData.Prop.PropertyAppearance { Body = "task" }
            };

            PropAndRewardObject created = propConfig.CreateProp(prop, propRoot);

            bool isStrong = model.TaskEffectType == TaskEffectType.Strong;

            App.audioPlayer.PlayOneShot(isStrong ? audioStrongShow : audioMiddleShow);

            // When a finish description exists it is published on its own; otherwise the text
            // model is built from a literal and the title.
            if (description is not null)
            {
                App.viewModelPubsub.Publish(new TextHyperlinkView.Model(description));
            }
            else
            {
                App.viewModelPubsub.Publish(new TextHyperlinkView.Model("达成", title));
            }

            foreach (GameObject o in StrongRoot)
            {
                o.SetActive(isStrong);
            }

            float duration = showSeconds;
            float intervalSecs = followStepSeconds;
            // Duration drops only on steps where a camera config applies. While the camera is on a
            // win closeup (index -1), objectRoot stays hidden and the countdown pauses, so the
            // popup stays up until the camera changes. Example: showSeconds 2 with a 0.5 step
            // gives three steps (2→1.5→1→0.5), and the remaining 0.5 is awaited below.
            while (duration > intervalSecs)
            {
                int idx = GetTransformConfigIdx();
                if (idx < 0)
                {
                    objectRoot.gameObject.SetActive(false);
                    await new WaitForSeconds(intervalSecs);
                }
                else
                {
                    objectRoot.gameObject.SetActive(true);
                    objectRootConfig[idx].SetTransformAsLocalConfig(objectRoot);
                    await new WaitForSeconds(intervalSecs);
                    duration -= intervalSecs;
                }
            }
            await new WaitForSeconds(duration);

            gameObject.SetActive(false);
            Destroy(created.gameObject);
        }

        private int GetTransformConfigIdx()
        {
            CameraManager cameraManager = SingletonSceneMonoBehaviour<CameraManager>.FindInstance;
            // If the scene has no CameraManager, the table layout at index 2 is used.
            if (cameraManager==null)
            {
                return 2;
            }
            switch (cameraManager.CurrentCameraPreset.type)
            {
                case CameraPresetType.Home3D:
                    return 0;
                case CameraPresetType.Home3DAvatarCloseup:
                    return 4;
                case CameraPresetType.RoomGameReady:
                    return 1;
                case CameraPresetType.RoomGameBalance:
                    return 3;

                case CameraPresetType.RoomAvatarPreCloseup:
                case CameraPresetType.RoomSafeMainCamera:
                case CameraPresetType.RoomMainCamera:
                    return 2;

                case CameraPresetType.RoomAvatarWinCloseup:
                case CameraPresetType.RoomAvatarWinMidShot:
                    return -1;
                case CameraPresetType.Null:
                default:
                    return 2;
            }
        }
    }
}

/*
 * Plays a timed honor showcase for one seated avatar. It turns itself and a dedicated camera
 * toward the seat, poses the avatar, hides the UI camera, fills the honor and name panels, waits,
 * then restores everything. UpdateView drives the sequence and ResetView undoes it. ResetView is
 * reached from the finally block and from the camera-status subscription, and _isPlaying turns the
 * second call into a no-op. OnFinishCallback comes from that subscription when the camera moves to
 * another preset, or is called directly when the showcase is skipped or fails before the
 * subscription exists.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Common;
using Components.Avatar;
using Components.Cam;
using Components.Cam.Obsolete;
using Nornerio.CoreData.Hyperlink.Extends.Types;
using Nornerio.CoreData.StoredItem;
using Nornerio.CoreData.StoredItem.Extends;
using Nornerio.CoreData.User;
using UniRx;
using UnityEngine;
using ViewComponents.Async;

namespace Components.Honor {
    public class AvatarJoinedWithHonorView : ModelingView<HonorViewModel> {
        [SerializeField] private float blockSeconds;
        /// <summary>
        /// Outside the editor, requests whose Delay reaches this threshold are dropped. With the
        /// default 1.5, a 2-second delay is skipped and a 1-second one plays.
        /// </summary>
        [SerializeField] private float maxAllowedDelaySeconds = 1.5f;

        [SerializeField] private Script.AvatarHonorsView _avatarHonorsView;
        [SerializeField] private RoomStoredItems.HostTipView _hostTipView;
        [SerializeField] private AvatarGesture avatarGesture = AvatarGesture.HoldingMicro;
        [SerializeField] private bool _hideHonorsOnAvatar = true;
        /// <summary>
        /// True between activation and ResetView, so that the overlapping reset calls from finally
        /// and the camera subscription undo the state only once.
        /// </summary>
        private bool _isPlaying;

        private CameraPreset CameraPreset => CameraPresetHelper.RoomAvatarHonor;

        public override async Task UpdateView(HonorViewModel model) {
            async Task Do() {
                // A late request finishes at once without touching the view or the camera, so the
                // caller still gets its completion.
                if (model.Delay >= TimeSpan.FromSeconds(maxAllowedDelaySeconds) && !FeatureConfig.IsInEditor) {
                    model.OnFinishCallback();
                    return;
                }

                gameObject.SetActive(true);
                _isPlaying = true;
                // Records whether the camera subscription now owns the finish call, so the catch
                // block does not raise OnFinishCallback a second time.
                var finishHooked = false;

                try {
                    var angle = TableUtils.ViewSeatToAngleIdx(model.ViewSeatTypeIndex);
                    var rotation = Quaternion.Euler(0, angle, 0);
                    transform.rotation = rotation;

                    var cameraManager = CameraManager.FindInstance;
                    var preset = CameraPreset;

                    var cam = cameraManager.CameraIdHub.GetCamera(preset);
                    cameraManager.CameraIdHub.TryGetValue(preset, out var item);
                    item.cameraman.position = Vector3.zero;
                    item.cameraman.rotation = rotation;
                    // Polls every 100 ms until any camera transition ends before requesting this
                    // camera.
                    while (cameraManager.IsCameraChanging) {
                        await Task.Delay(100);
                    }

                    if (cameraManager.Require(cam)) {
                        // Statuses for this camera are skipped. The first status naming another
                        // preset tears down the view and reports completion.
                        model.OnCameraStatusChanged
                            .SkipWhile(s => s.Preset == cam.CameraId)
                            .Take(1)
                            .Subscribe(s => {
                                ResetView();
                                model.OnFinishCallback();
                            });
                        finishHooked = true;
                    }

                    var avatar = RoomPlayerAvatar.GetInstance(false).Avatars[model.ViewSeatTypeIndex];
                    avatar.anim.Play(AvatarAnimMix.Make(avatarGesture, AvatarStance.Portrait, null));

                    cameraManager.UICamera.gameObject.SetActive(false);

                    var honorRootObj = avatar.HonorRoot.gameObject;
                    // Remembers whether the avatar's own honor display was visible, so the same
                    // state can be restored after the wait.
                    var orgActiveSelf = honorRootObj.activeSelf;
                    if (orgActiveSelf && _hideHonorsOnAvatar) honorRootObj.SetActive(false);

                    _avatarHonorsView.UpdateView(model.Honors, null);
                    _hostTipView.UpdateView(model.RawInfo.nickName ?? model.RawInfo.userName);

                    await new WaitForSeconds(blockSeconds);

                    // The Unity null check covers the avatar being destroyed during the wait.
                    if (_hideHonorsOnAvatar && honorRootObj) honorRootObj.SetActive(orgActiveSelf);
                }
                catch (Exception e) {
                    e.LogExceptionWithExtraMessage("展示荣誉和主场玩家时出错");
                    if (!finishHooked) model.OnFinishCallback();
                }
                finally {
                    // Runs on success and on failure. If the camera subscription already reset the
                    // view, _isPlaying makes this a no-op.
                    ResetView();
                }
            }

            await Do();
        }

        private void ResetView() {
            if (!_isPlaying) return;
            gameObject.SetActive(false);
            var cameraManager = CameraManager.FindInstance;
            cameraManager.UICamera.gameObject.SetActive(true);
            // Releases the honor camera and hands control back to the room's main camera.
            cameraManager.Dispose(cameraManager.CameraIdHub.GetCamera(CameraPreset));
            cameraManager.RequireGlobalCamera(CameraPresetHelper.RoomMainCamera);
            _isPlaying = false;
        }

        /// <summary>
        /// Builds an editor-only sample model and returns null outside the editor.
        /// Enumerable.Repeat places the same UserItem instance in both array slots.
        /// </summary>
        public static HonorViewModel BuildRuntimeTestModel()
        {
            if (!FeatureConfig.IsInEditor) return null;
            var model = new HonorViewModel
                        {
                            ViewSeatTypeIndex = 0,
                            RawInfo = new UserPropInfo
                                      {
                                          userName = "测试好6666",
                                      },
                            Honors = Enumerable.Repeat(
                                            new UserItem
                                            {
                                                Seed = new UserHonorItemSeed
                                                       {
                                                           RawName = "测试荣誉称号",
                                                       }
                                            }, 2)
                                        .ToArray(),
                        }
                        ;
            return model;
        }
    }
}

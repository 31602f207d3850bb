/*
 * Presents a direct event whose type is the default value and whose effect is strong, then closes
 * it after a timed wait. UpdateView fills the sender, location and message views, rebuilds the
 * button list, wires the close button and plays a sound. It then either shows the sender's
 * portrait with the phone animation or stops the portrait. Close plays the hide trigger, waits,
 * stops the portrait and deactivates the object; the close button and buttons marked to auto-close
 * also call it. When isFollowCamera is set, Update places the view at a fixed offset from the main
 * camera each frame.
 */
using System.Threading.Tasks;
using Cheers;
using Components.Cam;
using Components.Portrait;
using Components.UI;
using Nornerio.CoreData.Events;
using UnityEngine;
using ViewComponents.Async;

namespace Components.ServerEvent.View
{
    public class UnknownStrongDirectEventView : ModelingView<DirectEventViewModel>
    {
        [SerializeField] FlagView      vFrom;
        [SerializeField] AvatarPortrait avatarPortrait;
        [SerializeField] Animator      phoneAnimator;
        [SerializeField] FlagView      vLocation;
        [SerializeField] FlagView      vMessage;
        [SerializeField] FlagView      prefabButton;
        [SerializeField] FlagView      vClose;
        [SerializeField] float         defaultSeconds;
        [SerializeField] float         waitHideSeconds;
        [SerializeField] AudioClip     audioShow;
        [SerializeField] bool          isFollowCamera;
        [SerializeField] Vector3       localPosToCam;
        [SerializeField] Vector3       localRotToCam;

        readonly ListView<FlagView> _buttons = new ListView<FlagView>();

        public override async Task UpdateView(DirectEventViewModel model)
        {
            if (model.EventType != default(ServerEventType) || model.EffectType != EffectType.Strong) {
                return;
            }

            gameObject.SetActive(true);
            vFrom.Show(model.From).SetSingleListener(() => model.OnClickFrom());
            vLocation.Show(model.Location).SetSingleListener(() => model.OnClickLocation());
            vMessage.Show(model.Message, false);
            // The binder is given an index up to the count, which is 0 when Buttons is null, and
            // CreateButton supplies new views cloned from prefabButton under the prefab's own
            // parent.
            _buttons.Update(
                (v, i) => {
                    var button = model.Buttons[i];
                    v.Show(button.Title)
                     .SetSingleListener(() => {
                         button.OnClick();
                         if (button.AutoCloseEventWhenClick) {
                             Close();
                         }
                     });
                },
                model.Buttons?.Length ?? 0,
                CreateButton);
            vClose.Show(model.Closeable).SetSingleListener(() => {
                model.OnClickClose?.Invoke();
                Close();
            });
            App.audioPlayer.PlayOneShot(audioShow);

            if (model.userOfFrom != null) {
                avatarPortrait.Show(model.userOfFrom.UserInfo ?? new global::Nornerio.CoreData.User.UserPropInfo(), null);
                phoneAnimator.SetTrigger(AnimationTool.AnimatorHash.Show);
            }
            else {
                avatarPortrait.Stop();
            }

            // DurationMs 3000 with Times 2 waits 6 s; a DurationMs of 0 or less falls back to
            // defaultSeconds times Times.
            await new WaitForSeconds((model.DurationMs > 0 ? model.DurationMs / 1000f : defaultSeconds) * model.Times); // await 等待规定时间
            await Close();
        }

        FlagView CreateButton()
        {
            return Instantiate(prefabButton, prefabButton.transform.parent);
        }


        async Task Close()
        {
            // Returns when the object is already hidden, so a call after the view has been
            // deactivated does nothing.
            if (!gameObject.activeSelf) {
                return;
            }

            phoneAnimator.SetTrigger(AnimationTool.AnimatorHash.Hide);
            await new WaitForSeconds(waitHideSeconds);
            avatarPortrait.Stop();
            gameObject.SetActive(false);
        }

        void Update()
        {
            if (!isFollowCamera) {
                return;
            }

            var cam = CameraManager.main;
            if (cam == null) {
                return;
            }

            var camTransform = cam.transform;
            // The offsets are in camera space, so a localPosToCam of (0, 0, 2) keeps the view two
            // units in front of the camera, turned by localRotToCam.
            transform.SetPositionAndRotation(camTransform.TransformPoint(localPosToCam), camTransform.rotation * Quaternion.Euler(localRotToCam));
        }
    }
}

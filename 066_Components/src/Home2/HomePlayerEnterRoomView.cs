/*
 * Updates the home avatar and its touch area as the player moves between home and a room.
 * UpdateView switches on the model's status: entering a room requests the global camera's
 * room-entry preset and plays a confident hands-forward gesture, and having entered a room clears
 * the avatar. Only the home status leaves the touch object active.
 */
using Components.Avatar;
using UnityEngine;
using Nornerio.CoreData.Hyperlink.Extends.Types;
using System.Threading.Tasks;
using Components.Cam;
using Components.Cam.Obsolete;
using ViewComponents;

namespace Home2
{
    public class HomePlayerEnterRoomView : Components.ModelingView<HomePlayerEnterRoomView.Model>
    {
        public class Model
        {
            public enum Status
            {
                EnteringRoom,
                EnteredRoom,
                EnterHome,
            }

            public Status status { get; private set; }

            /// <summary>
            /// Each access builds a new Model, and status has a private setter, so these three
            /// properties are the only way to make a status.
            /// </summary>
            public static Model EnteringRoom => new() { status = Status.EnteringRoom };
            public static Model EnteredRoom => new() { status = Status.EnteredRoom };
            public static Model EnteredHome => new() { status = Status.EnterHome };
        }

        [SerializeField] private AvatarPlayer m_avatar;
        [SerializeField] private GameObject m_avatarToucher;

        public override Task UpdateView(Model model)
        {
            switch (model.status)
            {
                case Model.Status.EnteredRoom:
                {
                    m_avatar.Clear();
                    break;
                }
                case Model.Status.EnteringRoom:
                {
                    CameraManagerObsolete.RequireGlobalCamera(CameraManager.FindInstance,CameraPresetHelper.HomeEnterRoom);
                    m_avatar.anim.Play(AvatarAnimMix.Make(AvatarGesture.Emotion, AvatarStance.handsF, AvatarEmotion.confident));
                    break;
                }
            }

            // Touch input is enabled only for EnterHome, which has no case in the switch; both
            // room statuses disable it.
            var isIdle = model.status == Model.Status.EnterHome;
            m_avatarToucher.SetActive(isIdle);

            // All the work is synchronous, so a completed task is returned.
            return Task.CompletedTask;
        }
    }
}

/*
 * Shows the final score scene: the player's avatar, the host's room theme items, a dedicated
 * virtual camera and win or lose decorations. Hiding releases the camera and stops early; showing
 * takes the camera and, for a win or lose style, plays a delayed voice clip and gesture on the
 * avatar. Awake sets camera blends so transitions to and from this camera use the default blend.
 */
using Cinemachine;
using Components;
using Components.Avatar;
using Components.Cam;
using Components.Prop.View;
using Components.UserStoreInfo;
using Nornerio.CoreData.Hyperlink.Extends.Types;
using Nornerio.CoreData.Prop;
using Nornerio.CoreData.User;
using Nornerio.CoreData.StoredItem.Basic;
using System;
using System.Linq;
using System.Threading.Tasks;
using ViewComponents.Async;
using EditorExtension = Components.EditorExtension;
using UnityEngine;
using UnityEngine.UI;
using Nornerio.CoreData.StoredItem.UserItemSeed;

namespace Common.GameModel.View
{
    public class FinalGameScoreView : ModelingView<FinalGameScoreView.Model>
    {
        /// <summary>
        /// Shared empty info used when no host info is given, so the theme still receives a list.
        /// </summary>
        private static readonly UserPropInfo EmptyUserPropInfo = new UserPropInfo();

        [Serializable]
        public class Model
        {
            public enum Style
            {
                Normal,
                Win,
                Lose,
            }
            public bool show;
            public Style style;
            public UserPropInfo userPropInfo;
            public UserPropInfo hostUserPropInfo;
            public FinalGameScoreBoardView.Model scoreBoardModel;
            /// <summary>
            /// Normal is neither win nor lose, which hides both decoration sets.
            /// </summary>
            public bool isWin => style == Style.Win;
            public bool isLose => style == Style.Lose;
        }

        #region Editor

        [SerializeField] private PropStoredView theme;
        [SerializeField] private AvatarPlayer avatar;
        [SerializeField] private GameObject avatarRoot;

        [Header("镜头控制")]
        [SerializeField] private CinemachineVirtualCamera virtualCamera;
        [SerializeField] private CameraPresetType camType;

        [SerializeField] private GameObject[] winGOs;
        [SerializeField] private GameObject[] loseGOs;

        [SerializeField, EditorExtension.ShowAs("胜利手势")] private AvatarGesture m_WinGesture = AvatarGesture.Heart;
        [SerializeField, EditorExtension.ShowAs("失败手势")] private AvatarGesture m_LoseGesture = AvatarGesture.Angry;
        [SerializeField, EditorExtension.ShowAs("动作延时，不建议设置为0")] private float delayTime = 0.5f;

        [EditorExtension.ShowAs("男噢耶的音效")]
        [SerializeField] private AudioClip m_MaleYeahClip;
        [EditorExtension.ShowAs("女噢耶的音效")]
        [SerializeField] private AudioClip m_FemaleYeahClip;

        [EditorExtension.ShowAs("男叹气的音效")]
        [SerializeField] private AudioClip m_MaleSighClip;
        [EditorExtension.ShowAs("女叹气的音效")]
        [SerializeField] private AudioClip m_FemaleSighClip;

        #endregion

        /// <summary>
        /// Builds a new identifier on each access from the preset type and the virtual camera;
        /// Require and Dispose each get their own instance.
        /// </summary>
        private CameraWithId Cid => new CameraWithId(new CameraPreset(camType, 0), virtualCamera);

        private void Awake()
        {
            // Registers blends in both directions between this camera and any other.
            CameraManager.CurrentInstance.UpdateBlendForVirtualCamera(default, virtualCamera.name, "**ANY CAMERA**");
            CameraManager.CurrentInstance.UpdateBlendForVirtualCamera(default, "**ANY CAMERA**", virtualCamera.name);
        }

        public override Task UpdateView(Model model)
        {
            gameObject.SetActive(model.show);

            // A hidden view releases its camera and skips avatar, theme and decorations.
            if (!model.show)
            {
                CameraManager.CurrentInstance.Dispose(Cid);
                return Task.CompletedTask;
            }

            // Without user info the avatar root is hidden and no animation plays.
            if (model.userPropInfo != null)
            {
                avatarRoot.SetActive(true);
                avatar.Refresh(model.userPropInfo);
                if(model.style != Model.Style.Normal)
                {
                    PlayAnim(model, model.isWin);
                }
            }
            else
            {
                avatarRoot.SetActive(false);
            }

            var validItems = (model.hostUserPropInfo ?? EmptyUserPropInfo).GetValidHostRoomItems(App.database)
                                        .Select(i => i.Seed)
                                        .ToArray();
            theme.UpdateViews(validItems);

            CameraManager.CurrentInstance.Require(Cid);
            winGOs.ForEach(go => go.SetActive(model.isWin));
            loseGOs.ForEach(go => go.SetActive(model.isLose));

            return Task.CompletedTask;
        }


        /// <summary>
        /// Async void, so callers don't wait: the clip and gesture start after delayTime, when
        /// UpdateView has already returned.
        /// </summary>
        private async void PlayAnim(Model model, bool isWin)
        {
            // A female avatar uses the female clips and any other gender the male ones; a win uses
            // the yeah clip, otherwise the sigh clip.
            var clipToPlay = model.userPropInfo.avatarGender == StoredAvatarGenderType.Female ? 
                             isWin ? m_FemaleYeahClip : m_FemaleSighClip :
                             isWin ? m_MaleYeahClip : m_MaleSighClip;
            await new WaitForSeconds(delayTime).GetAwaiter();
            // The voice source may be null, in which case no sound plays but the gesture still
            // does.
            avatar.GetVoiceSource()?.PlayOneShot(clipToPlay);
            avatar.anim.PlayGesture(isWin ? m_WinGesture : m_LoseGesture);
        }
    }
}

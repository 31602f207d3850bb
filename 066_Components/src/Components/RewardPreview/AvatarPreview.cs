/*
 * Shows a reward on the current user's avatar in a fixed pose, hiding the mesh briefly so the
 * model is revealed only after its transform has been reset.
 */
using Components.Avatar;
using Nornerio.CoreData.Prop;
using Nornerio.CoreData.Hyperlink.Extends.Types;
using UnityEngine;

namespace Components.RewardPreview
{
    public class AvatarPreview : PreviewBuilder
    {
        public AvatarPlayer avatarPlayer;

        public override void UpdateReward(PropertyReward reward, PropertyReward[] allRewards)
        {
            // Rebuilds the avatar for the user with this reward plus the full reward list.
            avatarPlayer.Refresh(App.database.UserInfo, reward, allRewards, false);
            avatarPlayer.anim.Play(AvatarAnimMix.Make(AvatarGesture.hc, AvatarStance.House_breeze, AvatarEmotion.Happy), true);
            var renderer = avatarPlayer.avatar.GetComponent<SkinnedMeshRenderer>();
            renderer.enabled = false;

            // After a 0.05 second delay the avatar transform is reset to the origin with no
            // rotation, and only then is the renderer turned back on.
            StartCoroutine(CoroutineAnimCreator.DelayAction(0.05f, () =>
            {
                avatarPlayer.avatar.transform.localRotation = Quaternion.identity;
                avatarPlayer.avatar.transform.localPosition = Vector3.zero;
                renderer.enabled = true;
            }));
        }

        /// <summary>
        /// Releases the avatar built by UpdateReward.
        /// </summary>
        public override void Destroy()
        {
            avatarPlayer.Clear();
        }
    }
}

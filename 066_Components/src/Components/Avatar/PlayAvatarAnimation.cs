/*
 * Plays a configured animation mix on the AvatarPlayer under avatarRoot each time the component is
 * enabled, building the mix from the AvatarAnimMixConfig.
 */
using Cheers;
using Cinemachine;
using Nornerio.CoreData.Hyperlink.Extends.Types;
using UnityEngine;

namespace Components.Avatar
{
    public class PlayAvatarAnimation : MonoBehaviour
    {
        [SerializeField] private AvatarAnimMixConfig anim;
        [SerializeField] private Transform avatarRoot;

        private void OnEnable()
        {
            Play();
        }

        [ClickMe]
        private void Play()
        {
            // avatarRoot must be assigned. If it has no AvatarPlayer, nothing plays.
            var avatarPlayer = avatarRoot.GetComponent<AvatarPlayer>();
            if (avatarPlayer != null)
            {
                avatarPlayer.anim.Play(anim.Build(), true);
            }
        }
    }
}

/*
 * Builds an avatar from serialized part strings when enabled: ensures the root has an
 * AvatarPlayer, formats gender and parts into one Clojure-style map and passes it to
 * AvatarSyncer.Sync.
 */
using Cheers;
using Nornerio.ClojureTool;
using UnityEngine;
using AppIntegrated.EntityBridge;

namespace Components.Avatar
{
    public class CreateAvatar : MonoBehaviour
    {
        [SerializeField] private Transform avatarRoot;

        [SerializeField] private string[] parts = new[] { ":cloth/cloth_7.mat5" };
        [SerializeField] private string gender = ":female";
        
        private void OnEnable()
        {
            Create();
        }

        [ClickMe]
        private void Create()
        {
            var t = avatarRoot == null ? transform : avatarRoot;
            t.GetOrAddComponent<AvatarPlayer>();
            // With the default fields the text is "{:avatar {:gender :female :parts #{
            // :cloth/cloth_7.mat5 }}}", with parts joined by commas inside the set.
            AvatarSyncer.Sync(t, Clj.Read("{:avatar {:gender " + gender + " :parts #{ " + string.Join(",", parts) + " }}}"));
        }
    }
}

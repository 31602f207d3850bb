/*
 * Timeline clips that drive an avatar. Each clip asset resolves an exposed avatar reference from
 * the graph and hands it to a new behaviour. One behaviour starts an animation mix when its clip
 * begins. The other makes the avatar active and refreshes it from user data taken from a
 * PlayableAvatarSpawnContext on the director's GameObject. That refresh runs once per pass through
 * the clip, and the pass ends when the graph stops or when the clip pauses at its end.
 */
using Components.Avatar;
using Nornerio.CoreData.User;
using UnityEngine;
using UnityEngine.Playables;

namespace Components.Timeline.Avatar
{
    public abstract class AvatarPlayableAssetBase : PlayableAsset
    {
        public ExposedReference<AvatarPlayer> avatar;

        /// <summary>
        /// Resolution uses the graph's exposed-reference resolver, and derived assets call it
        /// inside CreatePlayable, so the avatar is fixed when the graph is built and not on each
        /// frame.
        /// </summary>
        protected Components.Avatar.AvatarPlayer ResolveAvatar(PlayableGraph graph)
        {
            return avatar.Resolve(graph.GetResolver());
        }
    }
    
    [System.Serializable]
    public class PlayableAvatarAnimAsset : AvatarPlayableAssetBase
    {
        public Components.Avatar.AvatarAnimMixConfig anim;

        public override Playable CreatePlayable(PlayableGraph graph, GameObject owner)
        {
            var behaviour = new PlayableAvatarAnimBehaviour
            {
                Avatar = ResolveAvatar(graph),
                anim = anim
            };
            return ScriptPlayable<PlayableAvatarAnimBehaviour>.Create(graph, behaviour);
        }
    }

    public class PlayableAvatarAnimBehaviour : PlayableBehaviour, IAvatarPlayableBehaviour
    {
        public Components.Avatar.AvatarAnimMixConfig anim;

        public AvatarPlayer Avatar { get; set; }

        public override void OnBehaviourPlay(Playable playable, FrameData info)
        {
            // An unbound avatar turns the clip into a no-op instead of an error.
            if (Avatar == null) return;
            // A fresh mix is built from the config every time the clip starts playing.
            Avatar.anim.Play(anim.Build(), true);
        }
    }

    [System.Serializable]
    public class PlayableAvatarSpawnAsset : AvatarPlayableAssetBase
    {
        public override Playable CreatePlayable(PlayableGraph graph, GameObject owner)
        {
            var behaviour = new PlayableAvatarSpawnBehaviour
            {
                Avatar = ResolveAvatar(graph),
                userPropInfo = owner.GetComponent<PlayableAvatarSpawnContext>()?.UserPropInfo
            };
            return ScriptPlayable<PlayableAvatarSpawnBehaviour>.Create(graph, behaviour);
        }
    }

    public class PlayableAvatarSpawnBehaviour : PlayableBehaviour, IAvatarPlayableBehaviour
    {
        public UserPropInfo userPropInfo;

        /// <summary>
        /// Keeps OnBehaviourPlay from refreshing again when the clip resumes after a mid-clip
        /// pause; cleared by OnGraphStop or by a pause at the clip's end.
        /// </summary>
        bool _hasRefreshed;
            
        public AvatarPlayer Avatar { get; set; }

        public override void OnBehaviourPlay(Playable playable, FrameData info)
        {
           RefreshAvatar();
        }

        public override void OnGraphStop(Playable playable)
        {
            _hasRefreshed = false;
        }

        public override void OnBehaviourPause(Playable playable, FrameData info)
        {
            var duration = playable.GetDuration();
            // A pause within 0.0001 of the end counts as the clip finishing, so a later replay
            // refreshes again. With a duration of 2.0, a pause at 1.99995 resets the flag, but a
            // pause at 1.5 keeps it set.
            if (playable.GetTime() >= duration - 0.0001)
            {
                _hasRefreshed = false;
            }
        }

        void RefreshAvatar()
        {
            if (_hasRefreshed) return;
            
            if (Avatar == null || userPropInfo == null)
            {
                DebugWrapper.LogError($"#{nameof(PlayableAvatarSpawnBehaviour)}# invalid state, avatar:{Avatar}, userPropInfo:{userPropInfo}");
                return;
            }
            
            // The avatar is made active before Refresh is called on it.
            Avatar.gameObject.SetActive(true);
            Avatar.Refresh(userPropInfo);
            // The flag is set only after a successful refresh, so an invalid state is tried again
            // on the next play.
            _hasRefreshed = true;
        }
    }

    public class PlayableAvatarSpawnContext : MonoBehaviour
    {
        public UserPropInfo UserPropInfo { get; set; }
    }
}

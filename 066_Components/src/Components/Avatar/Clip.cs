/*
 * Serializable animation clip entries keyed by a string with a stance limit and an optional
 * emotion sequence. ClipGroup adds optional begin and end clips around the main one. AnimCallbacks
 * stores one action per playback phase and is created lazily through a ref field.
 */
using System;
using System.Collections.Generic;
using Nornerio.CoreData.Hyperlink.Extends.Types;
using UnityEngine;

namespace Components.Avatar
{
    [System.Serializable]
    public class Clip
    {
        public AnimationClip clip;
        public string key;
        public AvatarStanceGroup stanceLimit;

        /// <summary>
        /// 是否绑定表情队列（条件、延迟播放）
        /// </summary>
        [HideInInspector]
        public bool IsBindEmotionSequence = false;

        /// <summary>
        /// 匹配动画的表情队列
        /// </summary>
        public AvatarEmotion[] EmotionSequence = null;

        public virtual AnimationClip[] Clips => new AnimationClip[] {clip};
        /// <summary>
        /// A missing clip counts as zero length.
        /// </summary>
        public virtual float timeLength => clip == null ? 0 : clip.length;
    }

    [System.Serializable]
    public class ClipGroup : Clip
    {
        public AnimationClip beginClip;
        public AnimationClip endClip;

        /// <summary>
        /// The array always has three slots, and the begin or end slot may be null.
        /// </summary>
        public override AnimationClip[] Clips => new[] {beginClip, clip, endClip};
        /// <summary>
        /// Total of the three clips, with missing begin or end clips counted as 0. The main clip is
        /// not null-checked here, so it must be set.
        /// </summary>
        public override float timeLength => clip.length + safeLength(beginClip) + safeLength(endClip);

        private float safeLength(AnimationClip clip)
        {
            return clip == null ? 0 : clip.length;
        }
    }
    
    internal class AnimCallbacks
    {
        internal enum Phase
        {
            OnStart,
            OnComplete,
            OnKill,
        }

        private Dictionary<Phase, Action> _callbacks = new Dictionary<Phase, Action>();

        internal void SetCallback(Phase phase, Action callback)
        {
            // Each phase holds one action, so setting it again replaces the earlier callback.
            _callbacks[phase] = callback;
        }

        internal void Invoke(Phase phase)
        {
            Action callback;
            if (_callbacks.TryGetValue(phase, out callback))
                callback?.Invoke();
        }
        
        /// <summary>
        /// Creates the callbacks object on first use and stores it back through the ref, so callers
        /// can keep the field null until a callback is actually set.
        /// </summary>
        internal static AnimCallbacks Prepare(ref AnimCallbacks cbField)
        {
            if (cbField == null)
                cbField = new AnimCallbacks();

            return cbField;
        }
    }
}

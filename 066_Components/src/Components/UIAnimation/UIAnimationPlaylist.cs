/*
 * Plays a single list of UI animations as one sequence through the shared playlist base. The list
 * is persisted as hidden strings: OnBeforeSerialize writes the animation objects into them, and
 * DoDeserialize rebuilds the objects from them. Since there is only one list, it ignores the id
 * that the base's serialization calls pass in.
 */
using System.Collections.Generic;
using Cheers;
using UnityEngine;
using UnityEngine.Events;

namespace Components.UIAnimation
{
    [ExecuteInEditMode]
    public class UIAnimationPlaylist : UIAnimationPlaylistBase
    {
        public List<UIAnimationBase> _animations = new List<UIAnimationBase>();

        public bool resetOnCompleteAll;

        [UnityEngine.SerializeField]
        [UnityEngine.HideInInspector]
        private List<string> _serializedAnimations = new List<string>();

        public override void InitializeAnimations()
        {
            InitializeAnimationsInternal(_animations);
        }

        public override void Clear()
        {
            _animations.Clear();
            _serializedAnimations.Clear();
        }

        [ClickMe]
        public AnimResult Play()
        {
            return PlayAnimationsInternal(_animations, resetOnCompleteAll, name);
        }

        [ClickMe]
        public void ResetToStartState()
        {
            ResetToStartStateInternal(_animations, name);
        }

        /// <summary>
        /// Any id returns the single string list.
        /// </summary>
        protected override List<string> GetSerializedPlaylistById(int animationsHash)
        {
            return _serializedAnimations;
        }

        public override void OnBeforeSerialize()
        {
            SerializeAnimations(_animations, _serializedAnimations);
        }

        public override void OnAfterDeserialize()
        {
            DoDeserialize();
        }

        /// <summary>
        /// Cleared first so the stored strings fully replace the objects in memory.
        /// </summary>
        protected override void DoDeserialize()
        {
            _animations.Clear();

            if (_serializedAnimations != null)
            {
                foreach (var serializationString in _serializedAnimations)
                {
                    _animations.Add(UIAnimationBase.Deserialize(serializationString));
                }
            }
        }
    }
}

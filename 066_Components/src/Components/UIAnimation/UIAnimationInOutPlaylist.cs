/*
 * Plays one of two animation lists, in or out, through the shared playlist base and tracks which
 * was played last. The state field blocks replaying the list that matches the current state, so
 * repeated PlayIn or PlayOut calls do nothing. Unity persists the animations through two hidden
 * string lists. OnBeforeSerialize writes the animation objects into them, and DoDeserialize
 * rebuilds the objects from them. Each list gets its own reset flag and start and end events,
 * handed to the base when it builds the sequence.
 */
using System.Collections.Generic;
using Cheers;
using UnityEngine;
using UnityEngine.Events;

namespace Components.UIAnimation
{
    [ExecuteInEditMode]
    public class UIAnimationInOutPlaylist : UIAnimationPlaylistBase
    {
        /// <summary>
        /// Unset allows either direction to play first.
        /// </summary>
        [Help("若当前状态为IN，则播放PlayIn无效果；若当前状态是OUT，则播放PlayOut无效果")]
        public State state = State.Unset;

        /// <summary>
        /// Rebuilt from the hidden string lists on every deserialize, so edits to these objects
        /// persist only through OnBeforeSerialize.
        /// </summary>
        public List<UIAnimationBase> _inAnimations = new List<UIAnimationBase>();
        public List<UIAnimationBase> _outAnimations = new List<UIAnimationBase>();

        public bool resetOnCompleteIn;
        public bool resetOnCompleteOut;

        public UnityEvent onInStart;
        public UnityEvent onInEnd;

        public UnityEvent onOutStart;
        public UnityEvent onOutEnd;

        public enum State
        {
            Unset,
            In,
            Out,
        }

        [UnityEngine.SerializeField]
        [UnityEngine.HideInInspector]
        private List<string> _inSerializedAnimations = new List<string>();

        [UnityEngine.SerializeField]
        [UnityEngine.HideInInspector]
        private List<string> _outSerializedAnimations = new List<string>();

        public override void InitializeAnimations()
        {
            InitializeAnimationsInternal(_inAnimations);
            InitializeAnimationsInternal(_outAnimations);
        }

        public override void Clear()
        {
            _inAnimations.Clear();
            _inSerializedAnimations.Clear();

            _outAnimations.Clear();
            _outSerializedAnimations.Clear();
        }

        [ClickMe]
        public AnimResult PlayIn()
        {
            // A repeat call returns a result with a null tween and zero duration, and it invokes
            // no events.
            if (state == State.In)
            {
                return new AnimResult(null, 0);
            }

            // The state flips before playing, even when the list turns out to be empty.
            state = State.In;

            // The suffixed name only labels debug logs and the reset that runs on completion.
            return PlayAnimationsInternal(_inAnimations, resetOnCompleteIn, name + "_IN", onInStart, onInEnd);
        }

        [ClickMe]
        public AnimResult PlayOut()
        {
            if (state == State.Out)
            {
                return new AnimResult(null, 0);
            }

            state = State.Out;

            return PlayAnimationsInternal(_outAnimations, resetOnCompleteOut, name + "_OUT", onOutStart, onOutEnd);
        }

        [ClickMe]
        public void ResetToStartStateIN()
        {
            ResetToStartStateInternal(_inAnimations, name + "_IN");
        }

        [ClickMe]
        public void ResetToStartStateOUT()
        {
            ResetToStartStateInternal(_outAnimations, name + "_OUT");
        }

        /// <summary>
        /// List&lt;T&gt; does not override GetHashCode, so this matches by list identity. Any other
        /// id returns null.
        /// </summary>
        protected override List<string> GetSerializedPlaylistById(int animationsHash)
        {
            if (animationsHash == _inAnimations.GetHashCode())
            {
                return _inSerializedAnimations;
            }
            else if (animationsHash == _outAnimations.GetHashCode())
            {
                return _outSerializedAnimations;
            }
            return null;
        }

        public override void OnBeforeSerialize()
        {
            SerializeAnimations(_inAnimations, _inSerializedAnimations);
            SerializeAnimations(_outAnimations, _outSerializedAnimations);
        }

        public override void OnAfterDeserialize()
        {
            DoDeserialize();
        }

        /// <summary>
        /// Both object lists are emptied first, so the stored strings fully replace whatever was in
        /// memory.
        /// </summary>
        protected override void DoDeserialize()
        {
            _inAnimations.Clear();
            _outAnimations.Clear();

            if (_inSerializedAnimations != null)
            {
                foreach (var serializationString in _inSerializedAnimations)
                {
                    _inAnimations.Add(UIAnimationBase.Deserialize(serializationString));
                }
            }

            if (_outSerializedAnimations != null)
            {
                foreach (var serializationString in _outSerializedAnimations)
                {
                    _outAnimations.Add(UIAnimationBase.Deserialize(serializationString));
                }
            }
        }
    }
}

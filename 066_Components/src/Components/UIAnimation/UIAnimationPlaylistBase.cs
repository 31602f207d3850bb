/*
 * Shared engine for the playlists: it turns a list of UIAnimationBase entries into one DOTween
 * sequence and tracks the total play time. Entries are set up lazily on the first play or reset.
 * Subclasses own the lists and map a list's hash code to its hidden string copy. Through that
 * mapping, SerializePlaylist and DeserializePlaylist export and import the entries as
 * header-prefixed, "|"-joined text.
 */
using System;
using System.Collections.Generic;
using Components.Utils;
using DG.Tweening;
using UnityEngine;
using UnityEngine.Events;

namespace Components.UIAnimation
{
    [ExecuteInEditMode]
    public abstract class UIAnimationPlaylistBase : MonoBehaviour, ISerializationCallbackReceiver
    {
        [SerializeField] protected bool _showDebugInfo = false;

        public RectTransform rectTransform => (RectTransform)transform;

        /// <summary>
        /// Set after the first InitializeAnimations call and never cleared, so later list changes
        /// are initialized only through serialization paths.
        /// </summary>
        private bool _isInitialized = false;

        private const string SerializedHeader = "[UI_Playlist]";

        private void Awake()
        {            
        }

        private void Initialize()
        {
            if (!_isInitialized)
            {
                InitializeAnimations();
                _isInitialized = true;
            }
        }

        public abstract void Clear();
        public abstract void InitializeAnimations();

        protected void InitializeAnimationsInternal(List<UIAnimationBase> animations)
        {
            foreach (var animation in animations)
            {
                if (animation != null)
                {
                    animation.Initialize(gameObject);
                }
            }
        }

        /// <summary>
        /// An inactive object only triggers a warning; the sequence is still built.
        /// </summary>
        protected AnimResult PlayAnimationsInternal(List<UIAnimationBase> animations, bool resetOnComplete, string playlistName, UnityEvent onStart = null, UnityEvent onEnd = null)
        {
            Initialize();

            var animResult = new AnimResult(null, 0);

            if (!gameObject.activeSelf || !gameObject.activeInHierarchy) // inactive targets won't play animation
            {
                PrettyLog.Warn("UI Animation '{0}' is inactive therefore may not be played", name);
            }

            // An empty or null list returns a null tween and zero duration without invoking
            // onStart.
            if (animations == null || animations.Count == 0)
            {
                return animResult;
            }

            // The id is built from the instance id and type name, so DOTween can find or kill this
            // playlist's sequences by id.
            var sequence = DOTween.Sequence().SetId($"{GetInstanceID()}/{this.GetType().Name}");

            if (_showDebugInfo)
            {
                sequence.AppendCallback(() => { PrettyLog.Log($"Playlist @ {playlistName} is started"); });
            }

            // Invoked while the sequence is being built, not when it starts playing.
            if (onStart != null)
            {
                onStart.Invoke();
            }

            // maxDuration tracks the length of the current parallel group, and each append adds
            // the closing group to the total. For example, A appended at 1s, B joined at 2s and C
            // appended at 0.5s give 0, then max 1, then max 2, then a total of 2 with max 0.5, and
            // finally 2.5.
            float maxDuration = 0f;
            List<Type> triggerTypes = new List<Type>();
            foreach (var a in animations)
            {
                if (a.enabled)
                {
                    // An interval closes the current group and opens a new one of its own length.
                    if (a is UIAnimationInterval)
                    {
                        sequence.AppendInterval(a.duration);

                        animResult.duration += maxDuration;
                        maxDuration = a.duration;
                    }
                    else
                    {
                        var type = a.GetType();
                        var isTriggerType = false;

                        // Only the first enabled entry of each concrete type is played as the
                        // trigger type.
                        if (!triggerTypes.Contains(type))
                        {
                            isTriggerType = true;
                            triggerTypes.Add(type);
                        }

                        if (a.appendToPrevious)
                        {
                            animResult.duration += maxDuration;
                            sequence.Append(a.Play(isTriggerType, _showDebugInfo));
                            maxDuration = a.duration;
                        }
                        else
                        {
                            sequence.Join(a.Play(isTriggerType, _showDebugInfo));
                            maxDuration = Mathf.Max(a.duration, maxDuration);
                        }
                    }
                }
            }

            animResult.duration += maxDuration;

            if (_showDebugInfo)
            {
                sequence.AppendCallback(() => { PrettyLog.Log($"Playlist @ {playlistName} is completed"); });
            }

            if (resetOnComplete)
            {
                sequence.AppendCallback(() => { ResetToStartStateInternal(animations, playlistName); });
            }

            if (onEnd != null)
            {
                sequence.AppendCallback(() => { onEnd.Invoke(); });
            }

            animResult.tween = sequence;

            return animResult;
        }

        /// <summary>
        /// Like play, only the first enabled entry of each type is asked to reset.
        /// </summary>
        protected void ResetToStartStateInternal(List<UIAnimationBase> animations, string playlistName)
        {
            Initialize();

            if (animations == null || animations.Count == 0)
            {
                return;
            }

            var triggerTypes = new List<Type>();
            foreach (var a in animations)
            {
                if (a.enabled)
                {
                    var type = a.GetType();
                    if (!triggerTypes.Contains(type))
                    {
                        a.ResetToStartState();
                        triggerTypes.Add(type);
                    }
                }
            }

            if (_showDebugInfo)
            {
                PrettyLog.Log("Playlist @ {0} has been reset to start state", playlistName);
            }
        }

        /// <summary>
        /// Entries are initialized before writing. Null entries and entries whose isDeserialized
        /// flag is false are left out of the strings.
        /// </summary>
        protected void SerializeAnimations(List<UIAnimationBase> animations, List<string> serializedAnimations)
        {
            InitializeAnimationsInternal(animations);

            serializedAnimations.Clear();
            foreach (var a in animations)
            {
                if (a != null && a.isDeserialized)
                {
                    serializedAnimations.Add(a.Serialize());
                }
            }
        }

        protected abstract List<string> GetSerializedPlaylistById(int animationsHash);

        /// <summary>
        /// Refreshes the string lists from the objects first, so the export matches the current
        /// in-memory state.
        /// </summary>
        public string SerializePlaylist(int animationsHash)
        {
            OnBeforeSerialize();
            return $"{SerializedHeader}{string.Join("|", GetSerializedPlaylistById(animationsHash).ToArray())}";
        }

        public void DeserializePlaylist(int animationsHash, string data, bool isOverwrite)
        {
            if (!data.StartsWith(SerializedHeader))
            {
                PrettyLog.Error("Invalid UIAnimationPlaylist serialized data: \n{0}", data);
                return;
            }

            // Empty pieces are dropped, so a bare header imports nothing.
            var loadedAnimationsStr = data.Substring(SerializedHeader.Length)
                .Split(new[] { "|" }, StringSplitOptions.RemoveEmptyEntries);

            var existingAnimationsData = GetSerializedPlaylistById(animationsHash);

            if (isOverwrite)
            {
                existingAnimationsData.Clear();
            }
            
            // Without overwrite, the imported entries are added after the existing ones.
            existingAnimationsData.AddRange(loadedAnimationsStr);

            // Rebuilds every list from strings and initializes it again, so the imported entries
            // can play right away.
            DoDeserialize();
            InitializeAnimations();
        }

        public abstract void OnBeforeSerialize();
        public abstract void OnAfterDeserialize();
        protected abstract void DoDeserialize();
    }
}

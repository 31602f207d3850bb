/*
 * Plays the receiving side of an interaction timeline on one avatar, repeating it at an interval
 * for a set duration. It tears the timeline down on clear requests, on disable, or when the avatar
 * changes. UpdateView spawns the timeline prefab for the model's type, plays it once, then drives
 * the repeats with a DOTween sequence tagged with this component so that Clear can kill it. Each
 * play binds the avatar and the target parent into the timeline's clips by track name.
 */
using System;
using System.Threading.Tasks;

using Cheers;

using Components.Attributes;
using Components.Avatar;
using Components.DataCenter;
using Components.Topic;

using DG.Tweening;

using Nornerio.CoreData.Hyperlink.Extends.Types;

using UniRx;

using UnityEngine;

using ViewComponents.Async;
using ViewComponents.Runtime.Script.Ext;

namespace Components.InteractiveProp.Scripts
{
    public class InteractiveAcceptAnimView : ModelingView<InteractiveAcceptAnimView.Model>
    {
        [SerializeField]
        private Timeline.InteractiveTimelineConfig _cfg;

        [AllowNone]
        [SerializeField]
        private Transform _targetParent;

        [SerializeField]
        private AvatarPlayer _avatar;

        /// <summary>
        /// Current timeline instance, or null when nothing is playing. Clear destroys it together
        /// with the entity bound to the entity track.
        /// </summary>
        private Timeline.TimelineUnit _tlHelper;

        [ReadOnly]
        [Header("角色轨道名")]
        [SerializeField]
        private string _avatarTrackName = "接受者";

        [ReadOnly]
        [Header("实体轨道名")]
        [SerializeField]
        private string _entityTrackName = "交互对象";

        [SerializeField]
        private Model _testModel;

        [Serializable]
        public class Model
        {
            public string avatarName;
            public EffectShowType type;
            public float duration;
            public float interval;
            public bool clear;
        }

        /// <summary>
        /// A clear topic arrives in UpdateView as a clear model, so only the view whose avatar has
        /// that user name reacts. The subscription ends with this component.
        /// </summary>
        private void Awake()
        {
            App.Topics
                .Subscribe((AvatarPlayerClearTopic topic) => UpdateView(new Model
                {
                    clear = true,
                    avatarName = topic.AvatarPlayer.UserName
                })).AddTo(this);
        }

        private void OnDisable()
        {
            Clear();
        }

        public override Task UpdateView(Model model)
        {
            // Clear models are handled before the validity check, so they still work after the
            // avatar has become invalid.
            if (model.clear && _avatar.UserName == model.avatarName)
            {
                Clear();
                return Task.CompletedTask;
            }

            if (!_avatar.isValid || _avatar.UserName != model.avatarName)
            {
                return Task.CompletedTask;
            }

            var cfg = _cfg.GetTimelines(model.type);
            if (!cfg.Accept)
            {
                return Task.CompletedTask;
            }

            // Stops any earlier loop and timeline before starting a new one.
            Clear();
            _tlHelper = Instantiate(cfg.Accept, transform).Init();
            if (_tlHelper == null)
            {
                return Task.CompletedTask;
            }

            PlayTimelineIfCan(true);

            // With duration 5 and interval 2, CeilToInt(2.5) gives 3 loops. Each loop waits 2
            // seconds and then replays, for about 6 seconds in total, and OnComplete clears at the
            // end.
            DOTween.Sequence()
                .AppendInterval(model.interval)
                .SetId(this)
                .SetLoops(Mathf.CeilToInt(model.duration / model.interval))
                .AppendCallback(() =>
                {
                    // Stops everything if the avatar became invalid or was reassigned to another
                    // user during the loop.
                    if (!_avatar.isValid || _avatar.UserName != model.avatarName)
                    {
                        Clear();
                        return;
                    }

                    PlayTimelineIfCan(false);
                }).OnComplete(Clear);
            return Task.CompletedTask;
        }

        private void PlayTimelineIfCan(bool forcePlay)
        {
            // && binds tighter than ||, so the balance screen always blocks play. During a game,
            // only non-forced replays on the local user's avatar are skipped. The first play
            // passes true.
            if (App.database.CurrentGameStatus == GameStatus.ShowBalance
                || App.database.CurrentGameStatus == GameStatus.PlayingGame
                && _avatar.UserName == App.database.CurrentUsername && !forcePlay)
            {
                return;
            }

            var ava = _tlHelper.GetClip<Timeline.Avatar.PlayableAvatarAnimAsset>(_avatarTrackName, nameof(Timeline.Avatar.PlayableAvatarAnimAsset));
            ava.avatar.defaultValue = _avatar;

            var xz = _tlHelper.GetClip<Timeline.CustomClip.PlayablePickUpEntityAsset>(_entityTrackName, nameof(Timeline.CustomClip.PlayablePickUpEntityAsset));
            xz.avatar.defaultValue = _avatar;
            // Auto-destroy is turned off. Clear removes the entity bound to the entity track
            // itself.
            xz.autoDestroy = false;

            var put = _tlHelper.GetClip<Timeline.CustomClip.PlayablePutDownEntityAsset>(_entityTrackName, nameof(Timeline.CustomClip.PlayablePutDownEntityAsset));
            put.parent.defaultValue = _targetParent;

            _tlHelper.Play();
        }

        private void Clear()
        {
            // Kills the tagged repeat sequence without completing it, so its OnComplete, which
            // calls Clear, does not run again.
            DOTween.Kill(this, false);
            if (_tlHelper == null)
            {
                return;
            }

            var go = _tlHelper.GetBinding<Transform>(_entityTrackName);
            go?.gameObject.SafeDestroy();
            _tlHelper.gameObject.SafeDestroy();
            _tlHelper = null;
        }

        /// <summary>
        /// Runs the serialized test model through UpdateView.
        /// </summary>
        [ClickMe]
        private void TestModel()
        {
            UpdateView(_testModel);
        }
    }
}

/*
 * Plays a send timeline that animates a sender avatar and moves an entity along a Bezier path, or,
 * on a clear request, destroys the hub entities of every effect type that carry a given context.
 * For a send, GetEntity spawns or reuses the entity, then TimelineInit instantiates the effect
 * type's Send timeline and fills its avatar clip, motion clip and binding, and then the timeline
 * plays. Completion reaches the caller through onSendEnd when the director stops.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Cheers;
using Components.Avatar;
using Components.EntityHub;
using Components.EntityHub.ExtendUnity;
using Components.Timeline;
using Components.Timeline.Avatar;
using Components.Timeline.CustomClip;
using Nornerio.CoreData.Hyperlink.Extends.Types;
using NaughtyBezierCurves;
using UnityEngine;
using UnityEngine.Playables;

namespace Components.InteractiveProp.Scripts
{
    public class InteractiveSendView : ModelingView<InteractiveSendView.Model>
    {
        private EffectShowTypeConfig effectShowTypeConfig => EffectShowTypeConfig.Instance;
        [SerializeField] private InteractiveTimelineConfig _cfg;
        /// <summary>
        /// Both track names must match tracks in the Send timeline, because they are used to look
        /// up clips and to bind the entity transform.
        /// </summary>
        [Header("发送者角色轨道名")] [SerializeField] [ReadOnly] private string _avatarAnimTrackName = "发送者";
        [Header("曲线路径轨道名")] [SerializeField] [ReadOnly] private string _entityMotionTrackName = "贝塞尔曲线";
        /// <summary>
        /// Spawned and reused entities are parented here and start at its position and rotation.
        /// </summary>
        [SerializeField] private Transform _entitiesParent;

        [Serializable]
        public class Model
        {
            public bool clear; //清除
            public BezierCurve3D path; //路径曲线
            public AvatarPlayer avatar; //发送者
            public Action onSendEnd; //发送动作结束后调用
            public IEntity entity; //发送目标实体
            public bool autoDestroy;
            public EffectShowHyperlink effectShow;
            public object entityContext;
        }

        [SerializeField] private Model _testModel;

        /// <summary>
        /// The returned task is already complete. onSendEnd is called directly when the director
        /// stops, so it must be set.
        /// </summary>
        public override Task UpdateView(Model model)
        {
            if (model.clear)
            {
                Clear(model.entityContext, model.effectShow);
                return Task.CompletedTask;
            }

            var entityTrans = GetEntity(model);
            entityTrans.gameObject.SetActive(false);
            var tlHelper = TimelineInit(model, entityTrans);
            tlHelper.Play();
            Action<PlayableDirector> onStopped = null;
            // The handler removes itself, which is why it is declared before it is assigned, so
            // onSendEnd runs once per send.
            onStopped = _ =>
            {
                model.onSendEnd();
                tlHelper.director.stopped -= onStopped;
            };
            tlHelper.director.stopped += onStopped;
            return Task.CompletedTask;
        }

        private TimelineUnit TimelineInit(Model model, Transform entityTrans)
        {
            var track = Instantiate(_cfg.GetTimelines(model.effectShow.EffectShowType).Send, transform).Init();
            track.GetClip<PlayableAvatarAnimAsset>(_avatarAnimTrackName, "PlayableAvatarAnimAsset").avatar
                .defaultValue = model.avatar;
            var track2 = track.GetClip<PlayableEntityBezierMotionAsset>(_entityMotionTrackName,
                "PlayableEntityBezierMotionAsset");
            track2.path.defaultValue = model.path;
            track2.autoDestroy = model.autoDestroy;
            track.SetBinding(_entityMotionTrackName, entityTrans);
            return track;
        }

        private Transform GetEntity(Model model)
        {
            Transform entityTrans;
            // A missing entity or an empty Id means there is nothing to reuse, so a new one is
            // spawned and registered with the hub under effectShow and entityContext.
            if (model.entity == null || model.entity.Id == Guid.Empty)
            {
                entityTrans = Instantiate(
                    effectShowTypeConfig.GetItem(model.effectShow.EffectShowType, true).appearancePrefab,
                    _entitiesParent).transform;
                App.database.EntityHub.RegisterUnityObject(model.effectShow, entityTrans, model.entityContext);
            }
            else
            {
                entityTrans = model.entity.GetUnityGameObject().transform;
                entityTrans.SetParent(_entitiesParent);
                entityTrans.SetPositionAndRotation(_entitiesParent.position, _entitiesParent.rotation);
                // With autoDestroy, the reused entity leaves the hub now, while its transform
                // stays bound to the motion track.
                if (model.autoDestroy)
                {
                    App.database.EntityHub.Unregister(model.entity.Id);
                }
            }

            return entityTrans;
        }

        private void Clear(object context, EffectShowHyperlink link)
        {
            foreach (EffectShowType type in Enum.GetValues(typeof(EffectShowType)))
            {
                // The shared link is rewritten to each enum value in turn so every type is
                // queried, and it keeps the last value afterwards.
                link.EffectShowType = type;
                // ToList snapshots the matches so destroying entities does not disturb the query.
                // The loop then destroys and drops the head of the list until it is empty.
                var entities = App.database.EntityHub.FindSafeUnityEntities(link)
                    .Where(e => e.ContainsContext(context)).ToList();
                while (entities.Any())
                {
                    App.database.EntityHub.UnregisterAndDestroyGameObject(entities.First().Id);
                    entities.RemoveAt(0);
                }
            }
        }

        [ClickMe]
        private void RunTestModel()
        {
            UpdateView(_testModel);
        }
    }
}

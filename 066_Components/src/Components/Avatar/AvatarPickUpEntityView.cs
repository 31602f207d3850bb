/*
 * Plays a pick-up timeline for one avatar. A model naming the user and an object source is turned
 * into a Transform, and a timeline prefab chosen by id is instantiated. The timeline's avatar and
 * entity clips are pointed at this view's AvatarPlayer, the entity track is bound to the object,
 * and the call awaits the timeline's duration. The last shown object and timeline unit are kept
 * and destroyed before the next matching update builds replacements.
 */
using Components.Prop;
using Components.Timeline;
using ViewComponents.Async;
using System;
using System.Threading.Tasks;
using Cheers;
using Nornerio.CoreData.Hyperlink.Extends.Types;
using UnityEngine;
using Components.Avatar;
using Components.Attributes;
using Components.EntityHub;
using Components.EntityHub.ExtendUnity;
using Components.InteractiveProp.Scripts;
using Components.Timeline.Avatar;
using Components.Timeline.CustomClip;
using Nornerio.CoreData;
using Nornerio.CoreData.Prop;

namespace Components.Avatar
{
    public class AvatarPickUpEntityView : ModelingView<AvatarPickUpEntityView.Model>
    {
        [SerializeField] private TimelineConfig _timelineConfig;
        [SerializeField] private PropAndRewardObjectConfig _apprConfig;
        [SerializeField] private AvatarPlayer _avatarPlayer;

        [ReadOnly] [Header("持有者角色轨道名")] [SerializeField]
        private string _avatarPickUpTrackName = "持有者";

        [ReadOnly] [Header("被持有物体轨道名")] [SerializeField]
        private string _entityToPickUpTrackName = "交互实体";

        [SerializeField] [AllowNone] private Transform _entitiesParent;
        private EffectShowTypeConfig effectShowTypeConfig => EffectShowTypeConfig.Instance;
        private TimelineUnit _timelineUnit;
        private Transform _entityObjectTf;

        [Serializable]
        public class Model
        {
            public IEntity Entity;
            public Property InteractionSource;
            public EffectShowType EffectShowType;
            public AvatarAnimMixConfig AnimMixConfig;
            public TimelineId TimelineId;
            public string UserName;
            public bool AutoDestroy;
        }

        [Header("测试")] [AllowNone] [SerializeField]
        private Transform _testTarget;

        [SerializeField] private Model _testModel;

        public override async Task UpdateView(Model model)
        {
            // 属于该Player，且该Player有效
            if (model.UserName == _avatarPlayer.UserName && _avatarPlayer.isValid)
            {
                // 卸载上一次展示的道具
                if (_entityObjectTf != null) Destroy(_entityObjectTf.gameObject);
                // 获得本次展示的对象
                _entityObjectTf = GetEntity(model);
                // With no object source in the model nothing plays, and the previous timeline unit
                // is left as it was.
                if (!_entityObjectTf) return;
                // 重建Timeline Unit
                if (_timelineUnit != null)
                {
                    _timelineUnit.Stop();
                    Destroy(_timelineUnit.gameObject);
                }

                _timelineUnit = TimelineInit(model, _entityObjectTf);
                if (_timelineUnit == null) return;
                _timelineUnit.Play();
                // The task completes only after the timeline's duration has elapsed, so awaiting
                // callers wait for the whole animation.
                await new WaitForSeconds(_timelineUnit.duration);
            }
        }

        private TimelineUnit TimelineInit(Model model, Transform entityTrans)
        {
            // An unknown timeline id yields null, which UpdateView treats as nothing to play while
            // keeping the new object.
            if (!_timelineConfig.TryGetTimeline(model.TimelineId, out var unit)) return null;
            var timelineUnit = Instantiate(unit, transform).Init();
            // 拿到Avatar的轨道控制其使用正确的角色
            var avatarClip =
                timelineUnit.GetClip<PlayableAvatarAnimAsset>(_avatarPickUpTrackName, nameof(PlayableAvatarAnimAsset));
            // The avatar clip is pointed at this view's player, and the entity clip likewise
            // below, so the timeline drives this avatar.
            avatarClip.avatar.defaultValue = _avatarPlayer;
            // 使用定制的动画
            if (model.AnimMixConfig != null) avatarClip.anim = model.AnimMixConfig;
            // 拿到实体的轨道控制其使用正确的实体
            var entityClip =
                timelineUnit.GetClip<PlayablePickUpEntityAsset>(_entityToPickUpTrackName, nameof(PlayablePickUpEntityAsset));
            entityClip.autoDestroy = model.AutoDestroy;
            entityClip.avatar.defaultValue = _avatarPlayer;
            // 为实体设置正确的绑定
            timelineUnit.SetBinding(_entityToPickUpTrackName, entityTrans);
            return timelineUnit;
        }

        /// <summary>
        /// Picks the first source present in priority order: an existing entity, then a prop
        /// created from the interaction source, then the prefab of a known effect type; with none
        /// it returns null.
        /// </summary>
        private Transform GetEntity(Model model)
        {
            Transform resultTf = null;    
            if (model.Entity != null)
            {
                // 获取并转Transform
                App.database.EntityHub.Unregister(model.Entity.Id);
                resultTf = model.Entity.GetUnityGameObject().transform;
            }
            else if(model.InteractionSource != null)
            {
                resultTf = _apprConfig.CreateProp(model.InteractionSource).transform;
            }else if (model.EffectShowType != EffectShowType.UnKnown)
            {
                // Effect prefabs are parented under _entitiesParent; when that is left unset they
                // go to the scene root.
                resultTf = Instantiate(effectShowTypeConfig.GetItem(model.EffectShowType).appearancePrefab, _entitiesParent).transform;
            }
           
            return resultTf;
        }

        [ClickMe]
        private void RunTestModel()
        {
            // A copy of the test target is placed beside it and registered with the hub, so the
            // test takes GetEntity's entity branch.
            _testModel.Entity = App.database.EntityHub.RegisterUnityObject(null,
                Instantiate(_testTarget, _testTarget.parent));
            UpdateView(_testModel).RunSynchronously();
        }
    }
}

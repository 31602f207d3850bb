/*
 * Clips on a Transform-bound track that move the bound entity. One runs a tween along a Bezier
 * path, one carries the entity to an avatar bone and parents it there, and one moves it to a
 * target transform. Pick-up and put-down work per frame: each frame they close the gap to the
 * target by deltaTime divided by the time left, so the entity arrives as the clip ends. The Bezier
 * tween is tagged with its behaviour, so pausing the clip can kill it by that id.
 */
using System.Collections.Generic;
using System.Linq;
using Components.Avatar;
using Components.Wingman;
using DG.Tweening;
using NaughtyBezierCurves;
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.Timeline;
using ViewComponents.Runtime.Script.Ext;

namespace Components.Timeline.CustomClip
{
    [System.Serializable]
    public class PlayableEntityBezierMotionAsset : PlayableAsset
    {
        public ExposedReference<BezierCurve3D> path;
        public bool autoDestroy;

        public override Playable CreatePlayable(PlayableGraph graph, GameObject go)
        {
            var behaviour = new PlayableEntityBezierMotionBehaviour
            {
                path = path.Resolve(graph.GetResolver()),
                autoDestroy = autoDestroy
            };
            
            return ScriptPlayable<PlayableEntityBezierMotionBehaviour>.Create(graph, behaviour);
        }
    }

    public class PlayableEntityBezierMotionBehaviour : PlayableBehaviour
    {
        /// <summary>
        /// Non-null while a tween is running; the OnKill callback clears it, so the next play
        /// starts a new tween.
        /// </summary>
        Transform _entity;

        public BezierCurve3D path;
        public bool autoDestroy;

        public override void ProcessFrame(Playable playable, FrameData info, object playerData)
        {
            // Only the first frame with a bound Transform starts the tween; later frames return
            // here.
            if (_entity) return;
            
            _entity = playerData as Transform;
            if (!_entity) return;
            
            _entity.gameObject.SetActive(true);
            // The tween lasts as long as the clip. SetId(this) ties it to this behaviour for the
            // kill in OnBehaviourPause, and OnKill optionally destroys the entity and then clears
            // the field.
            _entity.UniformBezierMotion(path, (float)playable.GetDuration(), true).SetId(this).OnKill(() =>
            {
                if (autoDestroy) _entity.gameObject.SafeDestroy();
                _entity = default;
            });
        }

        public override void OnBehaviourPause(Playable playable, FrameData info)
        {
            // Killing the tween also runs its OnKill callback, so pausing the clip can destroy the
            // entity when autoDestroy is set.
            DG.Tweening.DOTween.Kill(this);
        }
    }
    
    /// <summary>
    /// Any of the three clip kinds can sit on this track, and each receives the bound Transform as
    /// playerData in ProcessFrame.
    /// </summary>
    [TrackClipType(typeof(PlayableEntityBezierMotionAsset))]
    [TrackClipType(typeof(PlayablePickUpEntityAsset))]
    [TrackClipType(typeof(PlayablePutDownEntityAsset))]
    [TrackBindingType(typeof(Transform))]
    public class PlayableEntityInteractionTrack : TrackAsset { }
    
    
    [System.Serializable]
    public class PlayablePickUpEntityAsset : PlayableAsset
    {
        public List<TargetBoneData> supportBones;
        public ExposedReference<AvatarPlayer> avatar;
        public bool autoDestroy;

        public override Playable CreatePlayable(PlayableGraph graph, GameObject go)
        {
            var behaviour = new PlayablePickUpEntityBehaviour
            {
                avatar = avatar.Resolve(graph.GetResolver()),
                supportBones = supportBones,
                autoDestroy = autoDestroy
            };

            return ScriptPlayable<PlayablePickUpEntityBehaviour>.Create(graph, behaviour);
        }
    }

    public class PlayablePickUpEntityBehaviour : PlayableBehaviour
    {
        public AvatarPlayer avatar;
        public List<TargetBoneData> supportBones;
        public bool autoDestroy;

        Transform _boneRoot;
        Vector3 _offset;
        /// <summary>
        /// The offset is scaled by the bone's world scale because TransformDirection ignores scale.
        /// The world target then matches where localPosition = _offset will put the entity once it
        /// is parented to the bone.
        /// </summary>
        Vector3 _entitySpaceOffset;
        Vector3 _localEuler;

        Transform _entity;

        public override void OnBehaviourPause(Playable playable, FrameData info)
        {
            // On pause the entity is parented to the bone and given the exact local offset and
            // rotation, so it snaps into any gap the per-frame approach left.
            if(!_entity || !_boneRoot) return;
            
            _entity.SetParent(_boneRoot);
            _entity.localPosition = _offset;
            _entity.localEulerAngles = _localEuler;
        }

        public override void OnGraphStop(Playable playable)
        {
            // With autoDestroy, the carried entity is destroyed when the whole graph stops, not
            // when the clip ends.
            if (autoDestroy && _entity != null)
            {
                _entity.gameObject.SafeDestroy();
                _entity = null;
            }
        }

        public override void OnBehaviourPlay(Playable playable, FrameData info)
        {
            if (!avatar) return;

            // Picks the first bone entry for either sex or the avatar's character; with no match,
            // or a bone name GetBoneById does not know, there is no bone and the lossyScale read
            // is skipped.
            var boneData = supportBones
                .FirstOrDefault(boneData => boneData.Sex == AvatarCharacter.Unknown || boneData.Sex == avatar.character);

            _boneRoot = boneData != null ? avatar.GetBoneById(boneData.BoneName) : null;
            _offset = boneData?.Offset ?? default;
            // With no bone found, the offset stays unscaled, but ProcessFrame then does nothing
            // anyway.
            _entitySpaceOffset = _boneRoot ? Vector3.Scale(_offset, _boneRoot.lossyScale) : _offset;
            _localEuler = boneData?.LocalEuler ?? default;
        }

        public override void ProcessFrame(Playable playable, FrameData info, object playerData)
        {
            // The entity is re-read from the binding every frame, so OnBehaviourPause uses the
            // last Transform seen.
            _entity = playerData as Transform;
            if(!_boneRoot || !_entity) return;
            
            // Time left in the clip. With 0.5 s left and a deltaTime of 0.1, t is 0.2 and the
            // entity covers 20% of the gap. On the last frame deltaTime reaches the time left, so
            // t is clamped to 1 and the entity lands on the target.
            var duration = playable.GetDuration() - playable.GetTime();
            var t = Mathf.Min(1, info.deltaTime / (float)duration);
            var deltaPosition = (_boneRoot.position + _boneRoot.TransformDirection(_entitySpaceOffset) - _entity.position) * t;
            // The rotation eases the same way toward the bone's rotation combined with the
            // configured local euler angles.
            var deltaRotation = Quaternion.Lerp(_entity.rotation, _boneRoot.rotation * Quaternion.Euler(_localEuler), t);
            _entity.SetPositionAndRotation(_entity.position + deltaPosition, deltaRotation);
        }
    }

    public class PlayablePutDownEntityAsset : PlayableAsset
    {
        public ExposedReference<Transform> parent;
        public Vector3 localPosition;
        public Vector3 localEuler;
        public bool usePosition;
        public bool useRotation;

        public override Playable CreatePlayable(PlayableGraph graph, GameObject owner)
        {
            var behaviour = new PlayablePutDownEntityBehaviour
            {
                parent = parent.Resolve(graph.GetResolver()),
                localPosition = localPosition,
                localEuler = localEuler,
                usePosition = usePosition,
                useRotation = useRotation,
            };
            return ScriptPlayable<PlayablePutDownEntityBehaviour>.Create(graph, behaviour);
        }
    }

    public class PlayablePutDownEntityBehaviour : PlayableBehaviour
    {
        public Transform parent;
        public Vector3 localPosition;
        public Vector3 localEuler;
        public bool usePosition;
        public bool useRotation;

        Transform _entity;

        public override void OnBehaviourPause(Playable playable, FrameData info)
        {
            if(!_entity) return;
            
            // Only the local rotation is forced on pause, and the field is cleared so a later
            // pause does nothing until a frame sets it again.
            _entity.localEulerAngles = localEuler;
            _entity = null;
        }

        public override void ProcessFrame(Playable playable, FrameData info, object playerData)
        {
            _entity = playerData as Transform;
            if(!_entity) return;
            
            // SetParent with one argument keeps the world pose, so reparenting causes no jump; the
            // approach below then moves the entity.
            if (_entity.parent != parent)
            {
                _entity.SetParent(parent);
            }

            var duration = playable.GetDuration() - playable.GetTime();
            var t = Mathf.Min(1, info.deltaTime / (float)duration);
            // Each axis can be switched off: without usePosition the position is left alone, and
            // without useRotation the current rotation is kept.
            var deltaPosition = usePosition
                ? (parent.position + parent.TransformDirection(localPosition) - _entity.position) * t
                : Vector3.zero;
            var deltaRotation = useRotation
                ? Quaternion.Lerp(_entity.rotation, parent.rotation * Quaternion.Euler(localEuler), t)
                : _entity.rotation;
            
            _entity.SetPositionAndRotation(_entity.position + deltaPosition, deltaRotation);
        }
    }
}

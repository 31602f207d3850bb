/*
 * Drives full-body IK interactions for an avatar on top of FinalIK. Init attaches and
 * auto-configures a FullBodyBipedIK on the humanoid object, adds an InteractionSystem to this
 * object and leaves the IK disabled. The public methods look up per-type, per-sex parameters in
 * the serialized config, toggle the IK and start, resume or stop interactions on an effector.
 * Interaction objects are instantiated from config prefabs under the given entity, reparented to
 * this transform on resume and destroyed on stop, except for the one passed to
 * TestStartInteraction. The ClickMe methods spawn a test avatar and exercise the same calls from
 * the inspector.
 */
using System;
using Cheers;
using RootMotion;
using RootMotion.FinalIK;
using UnityEngine;
using ViewComponents.Async;
using Components.Elnomex.IK;

namespace Components.Avatar.IK
{
    public class AvatarIK:MonoBehaviour,IAvatarIK
    {
        [SerializeField] private IKInteractionConfig _interactionCfg;

        private InteractionSystem _interactionSystem;
        private FullBodyBipedIK _ik;
        private AvatarCharacter _sex;

        [Header("测试")]
        [SerializeField][Components.Attributes.AllowNone]private GameObject _testIkTarget;
        [SerializeField]private AvatarCharacter _testSex;
        [SerializeField]private InteractionType _testType;
        [SerializeField][Components.Attributes.AllowNone]private Transform _testEntity;

        public InteractionObject InteractionObject { get; private set; }

        #region Init & Loader
        /// <summary>
        /// 拥有完整人形骨骼的GameObject
        /// </summary>
        public IAvatarIK Init(GameObject avatarAnimatorObj,AvatarCharacter sex)
        {
            // Without an animator object or a config, Init returns itself with no IK or
            // interaction system created.
            if (!avatarAnimatorObj || !_interactionCfg)
            {
                return this;
            }
            _sex = sex;
                
            _ik = avatarAnimatorObj.GetOrAddComponent<FullBodyBipedIK>();
            // Detects the biped bones from the hierarchy, then derives the solver's root node
            // first, because SetToReferences takes it as an argument.
            BipedReferences.AutoDetectReferences(ref _ik.references, avatarAnimatorObj.transform,
                new BipedReferences.AutoDetectParams(true, false));
            _ik.solver.rootNode = IKSolverFullBodyBiped.DetectRootNodeBone(_ik.references);
            _ik.solver.SetToReferences(_ik.references, _ik.solver.rootNode);
            _ik.references.leftHand.GetOrAddComponent<HandPoser>();
            _ik.references.rightHand.GetOrAddComponent<HandPoser>();

            _interactionSystem = gameObject.AddComponent<InteractionSystem>();
            _interactionSystem.ik = _ik;
            _interactionSystem.enabled = true;
            EventsRegister();

            _ik.enabled = false;
            return this;
        }

        private void EventsRegister()
        {
            _interactionSystem.OnInteractionResume += (effectorType, interactionObject) =>
            {
                interactionObject.transform.SetParent(transform);
            };

            _interactionSystem.OnInteractionStop += (effectorType, interactionObject) =>
            {
                if (interactionObject != dontDestoryOnCompletedObject)
                {
                    Destroy(interactionObject.gameObject);
                }
            };
        }

        #endregion

        #region Method

        public async void StartInteraction(InteractionType type, Transform interactionEntity)
        {
            // An interaction type with no entry for this sex is ignored.
            if (!_interactionCfg.TryGetInteractionParamsByType(type, _sex, out var info))
                return;

            _ik.enabled = true;

            // The prefab is spawned as a child of the interaction entity, and the most recent one
            // is exposed through InteractionObject.
            var interactionObject = Instantiate(info.targetPrefab, interactionEntity);
            InteractionObject = interactionObject;

            _interactionSystem.speed = info.speed;

            // Because the method is async void, the caller returns at this await, and the
            // interaction starts at the end of the frame.
            await new WaitForEndOfFrame();
            _interactionSystem.StartInteraction(info.effector, interactionObject, info.interrupt);
        }

        public void ResumeInteraction(InteractionType type,bool forceResume = true)
        {
            if (!_interactionCfg.TryGetInteractionParamsByType(type, _sex, out var info))
                return;

            // A paused effector is resumed; otherwise forceResume, true by default, stops that
            // effector's interaction, and with false nothing happens.
            if (_interactionSystem.IsPaused(info.effector))
            {
                _interactionSystem.ResumeInteraction(info.effector);
            }
            else if(forceResume)
            {
                _interactionSystem.StopInteraction(info.effector);
            }
        }

        public void ResumeAllInteraction()
        {
            _interactionSystem.ResumeAll();
        }

        public void StopInteraction(InteractionType type)
        {
            if (!_interactionCfg.TryGetInteractionParamsByType(type, _sex, out var info))
                return;

            // Disabling the IK component affects every effector, not just the one being stopped.
            _ik.enabled = false;
            _interactionSystem.StopInteraction(info.effector);
        }

        public void StopAllInteraction()
        {
            _ik.enabled = false;
            _interactionSystem.StopAll();
        }

        #endregion

        #region Test
        [ClickMe]
        public void TestSpawnCharactor()
        {
            var avatar = this.GetComponentInParent<AvatarPlayer>();
            if (_testIkTarget)
                Destroy(_testIkTarget);

            // Sex values other than these three create nothing, and _testIkTarget is then set to
            // whatever avatar.avatar already holds.
            switch (_testSex)
            {
                case AvatarCharacter.Unknown: avatar.CreateRandomAnySex();
                    break;
                case AvatarCharacter.femaleGeneric: avatar.CreateRandomFemale();
                    break;
                case AvatarCharacter.maleGeneric: avatar.CreateRandomMale();
                    break;
            }

            _testIkTarget = avatar.avatar;
        }
        [ClickMe]
        public void TestInit()
        {
            Init(_testIkTarget, _testSex);
        }

        [ClickMe]private void TestStart()
        {
            DebugWrapper.LogError("#ik# start when "+DateTime.Now.ToString("yyyy/MM/dd h:mm:ss.ff"));
            StartInteraction(_testType, _testEntity);
        }
        
        [ClickMe]private void TestResume()
        {
            DebugWrapper.LogError("#ik# resume when "+DateTime.Now.ToString("yyyy/MM/dd h:mm:ss.ff"));
            ResumeInteraction(_testType);
        }
        #endregion
        
        InteractionObject dontDestoryOnCompletedObject;
        /// <summary>
        /// Uses a caller-supplied object with interrupt on and no config lookup, and remembers it
        /// so the stop handler leaves it alive.
        /// </summary>
        public async void TestStartInteraction(FullBodyBipedEffector effector, InteractionObject interactionObject)
        {
            _ik.enabled = true;
            dontDestoryOnCompletedObject = interactionObject;

            InteractionObject = interactionObject;

            await new WaitForEndOfFrame();
            _interactionSystem.StartInteraction(effector,interactionObject,true);
        }
    }
}

// Stand-in for Final IK (RootMotion, RootMotion.FinalIK): biped references found by bone names, the full-body IK component and the interaction system with its events; no pose is solved.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace RootMotion
{
    [Serializable]
    public class BipedReferences
    {
        public Transform root, pelvis, leftThigh, leftCalf, leftFoot, rightThigh, rightCalf, rightFoot;
        public Transform leftUpperArm, leftForearm, leftHand, rightUpperArm, rightForearm, rightHand, head;
        public Transform[] spine = new Transform[0], eyes = new Transform[0];

        public struct AutoDetectParams
        {
            public bool legsParentInSpine, includeEyes;
            public AutoDetectParams(bool legsParentInSpine, bool includeEyes) { this.legsParentInSpine = legsParentInSpine; this.includeEyes = includeEyes; }
            public static AutoDetectParams Default => new AutoDetectParams(true, true);
        }

        public bool isFilled => pelvis != null && leftHand != null && rightHand != null;

        // Finds the bones by their usual names ("Hand_L", "LeftHand", "hand.r"...).
        public static bool AutoDetectReferences(ref BipedReferences references, Transform root, AutoDetectParams autoDetectParams)
        {
            references ??= new BipedReferences();
            references.root = root;
            var all = root.GetComponentsInChildren<Transform>(true);
            Transform Find(string part, bool? left) => all.FirstOrDefault(t =>
            {
                var n = t.name.ToLowerInvariant().Replace(" ", "").Replace("_", "").Replace(".", "");
                if (!n.Contains(part)) return false;
                if (left == null) return true;
                return left.Value ? n.StartsWith("left") || n.Contains("left") || n.EndsWith("l") || n.Contains("l" + part) || n.StartsWith("l")
                    : n.StartsWith("right") || n.Contains("right") || n.EndsWith("r") || n.Contains("r" + part) || n.StartsWith("r");
            });
            references.pelvis = Find("pelvis", null) ?? Find("hips", null);
            references.leftThigh = Find("thigh", true) ?? Find("upleg", true);
            references.rightThigh = Find("thigh", false) ?? Find("upleg", false);
            references.leftCalf = Find("calf", true) ?? Find("leg", true);
            references.rightCalf = Find("calf", false) ?? Find("leg", false);
            references.leftFoot = Find("foot", true);
            references.rightFoot = Find("foot", false);
            references.leftUpperArm = Find("upperarm", true) ?? Find("arm", true);
            references.rightUpperArm = Find("upperarm", false) ?? Find("arm", false);
            references.leftForearm = Find("forearm", true);
            references.rightForearm = Find("forearm", false);
            references.leftHand = Find("hand", true);
            references.rightHand = Find("hand", false);
            references.head = Find("head", null);
            references.spine = all.Where(t => t.name.ToLowerInvariant().Contains("spine")).ToArray();
            if (autoDetectParams.includeEyes) references.eyes = all.Where(t => t.name.ToLowerInvariant().Contains("eye")).ToArray();
            return references.isFilled;
        }
    }
}

namespace RootMotion.FinalIK
{
    public enum FullBodyBipedEffector { Body, LeftShoulder, RightShoulder, LeftThigh, RightThigh, LeftHand, RightHand, LeftFoot, RightFoot }
    public enum FullBodyBipedChain { LeftArm, RightArm, LeftLeg, RightLeg }

    [Serializable]
    public class IKSolverFullBodyBiped
    {
        public Transform rootNode;
        public float IKPositionWeight = 1;
        BipedReferences references;

        /// <summary>
        /// Final IK's solver builds its chains and effectors from the references here. This one
        /// only stores the references and the root bone, and it has no chains or effectors at all.
        /// </summary>
        public void SetToReferences(BipedReferences references, Transform rootBone = null)
        {
            this.references = references;
            rootNode = rootBone ?? rootNode;
        }

        public static Transform DetectRootNodeBone(BipedReferences references) =>
            references.spine.Length > 0 ? references.spine[0] : references.pelvis;

    }

    public abstract class IK : MonoBehaviour { }

    public class FullBodyBipedIK : IK
    {
        public BipedReferences references = new BipedReferences();
        public IKSolverFullBodyBiped solver = new IKSolverFullBodyBiped();
    }

    public class HandPoser : MonoBehaviour
    {
        public Transform poseRoot;
        public float weight = 1;
    }

    public class InteractionTarget : MonoBehaviour
    {
        public FullBodyBipedEffector effectorType;
    }

    public class InteractionObject : MonoBehaviour
    {
        public Transform otherLookAtTarget, otherTargetsRoot, positionOffsetSpace;
        public float length = 1;
        public InteractionEvent[] events = new InteractionEvent[0];
    }

    [Serializable]
    public class InteractionEvent
    {
        public float time;
        public UnityEngine.Events.UnityEvent unityEvent = new UnityEngine.Events.UnityEvent();
    }

    public class InteractionSystem : MonoBehaviour
    {
        public delegate void InteractionDelegate(FullBodyBipedEffector effectorType, InteractionObject interactionObject);

        public FullBodyBipedIK ik;
        public float speed = 1;
        public string targetTag = "";
        /// <summary>
        /// OnInteractionPickUp is never raised in this stub. Final IK raises it when an interaction
        /// reaches an event marked for pick-up.
        /// </summary>
        public InteractionDelegate OnInteractionStart, OnInteractionPause, OnInteractionPickUp, OnInteractionResume, OnInteractionStop;

        readonly Dictionary<FullBodyBipedEffector, (InteractionObject obj, bool paused)> active = new Dictionary<FullBodyBipedEffector, (InteractionObject, bool)>();

        public bool IsPaused(FullBodyBipedEffector effectorType) => active.TryGetValue(effectorType, out var a) && a.paused;
        public bool IsPaused() => active.Values.Any(a => a.paused);

        // The effector reaches its target and holds (pauses) there until resumed or stopped.
        public bool StartInteraction(FullBodyBipedEffector effectorType, InteractionObject interactionObject, bool interrupt)
        {
            if (!enabled || interactionObject == null) return false;
            if (active.ContainsKey(effectorType))
            {
                if (!interrupt) return false;
                StopInteraction(effectorType);
            }
            active[effectorType] = (interactionObject, true);
            OnInteractionStart?.Invoke(effectorType, interactionObject);
            // The target is reached at once, so every event time has passed.
            foreach (var e in interactionObject.events) e?.unityEvent?.Invoke();
            OnInteractionPause?.Invoke(effectorType, interactionObject);
            return true;
        }

        public bool ResumeInteraction(FullBodyBipedEffector effectorType)
        {
            if (!active.TryGetValue(effectorType, out var a) || !a.paused) return false;
            // In Final IK, a resumed interaction runs on to its end and then stops by itself,
            // raising OnInteractionStop. Here it only stops being paused and stays active, with no
            // stop event, until StopInteraction or StopAll.
            active[effectorType] = (a.obj, false);
            OnInteractionResume?.Invoke(effectorType, a.obj);
            return true;
        }

        public bool StopInteraction(FullBodyBipedEffector effectorType)
        {
            if (!active.TryGetValue(effectorType, out var a)) return false;
            active.Remove(effectorType);
            OnInteractionStop?.Invoke(effectorType, a.obj);
            return true;
        }

        public bool ResumeAll()
        {
            bool any = false;
            foreach (var e in active.Keys.ToArray()) any |= ResumeInteraction(e);
            return any;
        }
        public void StopAll() { foreach (var e in active.Keys.ToArray()) StopInteraction(e); }
    }
}

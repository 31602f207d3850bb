// Stand-in for Cinemachine 2: virtual cameras, the mixing camera, the brain (highest priority live camera wins, applied each LateUpdate, cuts only), lens and blend settings, the Timeline track.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.Timeline;

namespace Cinemachine
{
    [Serializable]
    public struct LensSettings
    {
        public static LensSettings Default => new LensSettings { FieldOfView = 40, OrthographicSize = 10, NearClipPlane = 0.1f, FarClipPlane = 5000 };
        public float FieldOfView, OrthographicSize, NearClipPlane, FarClipPlane, Dutch;
        public bool Orthographic { get; set; }
        public static LensSettings Lerp(LensSettings a, LensSettings b, float t) => new LensSettings
        {
            FieldOfView = Mathf.Lerp(a.FieldOfView, b.FieldOfView, t), OrthographicSize = Mathf.Lerp(a.OrthographicSize, b.OrthographicSize, t),
            NearClipPlane = Mathf.Lerp(a.NearClipPlane, b.NearClipPlane, t), FarClipPlane = Mathf.Lerp(a.FarClipPlane, b.FarClipPlane, t),
            Dutch = Mathf.Lerp(a.Dutch, b.Dutch, t), Orthographic = t < 0.5f ? a.Orthographic : b.Orthographic
        };
    }

    public struct CameraState
    {
        public LensSettings Lens;
        public Vector3 RawPosition;
        public Quaternion RawOrientation;
        public Vector3 ReferenceUp;
        public static CameraState Default => new CameraState { Lens = LensSettings.Default, RawOrientation = Quaternion.identity, ReferenceUp = Vector3.up };
    }

    [Serializable]
    public struct CinemachineBlendDefinition
    {
        public enum Style { Cut, EaseInOut, EaseIn, EaseOut, HardIn, HardOut, Linear, Custom }
        public Style m_Style;
        public float m_Time;
        public AnimationCurve m_CustomCurve;
        public CinemachineBlendDefinition(Style style, float time) { m_Style = style; m_Time = time; m_CustomCurve = null; }
    }

    [Serializable]
    public class CinemachineBlenderSettings : ScriptableObject
    {
        [Serializable]
        public struct CustomBlend
        {
            public string m_From;
            public string m_To;
            public CinemachineBlendDefinition m_Blend;
        }
        public CustomBlend[] m_CustomBlends = new CustomBlend[0];
    }

    public interface ICinemachineCamera
    {
        string Name { get; }
        int Priority { get; set; }
        Transform LookAt { get; set; }
        Transform Follow { get; set; }
        CameraState State { get; }
        GameObject VirtualCameraGameObject { get; }
        bool IsValid { get; }
        ICinemachineCamera ParentCamera { get; }
        bool IsLiveChild(ICinemachineCamera vcam, bool dominantChildOnly = false);
    }

    public abstract class CinemachineVirtualCameraBase : MonoBehaviour, ICinemachineCamera
    {
        static int s_ActivationCounter;
        internal int activationOrder;
        [SerializeField] public int m_Priority = 10;
        public string Name => name;
        public int Priority { get => m_Priority; set => m_Priority = value; }
        public abstract Transform LookAt { get; set; }
        public abstract Transform Follow { get; set; }
        public abstract CameraState State { get; }
        public GameObject VirtualCameraGameObject => this == null ? null : gameObject;
        public bool IsValid => this != null;
        public ICinemachineCamera ParentCamera => transform.parent != null ? transform.parent.GetComponentInParent<CinemachineVirtualCameraBase>() : null;
        public virtual bool IsLiveChild(ICinemachineCamera vcam, bool dominantChildOnly = false) => false;
        public void MoveToTopOfPrioritySubqueue() => activationOrder = ++s_ActivationCounter;

        internal static readonly List<CinemachineVirtualCameraBase> all = new List<CinemachineVirtualCameraBase>();
        protected virtual void OnEnable() { if (!all.Contains(this)) all.Add(this); MoveToTopOfPrioritySubqueue(); }
        protected virtual void OnDisable() => all.Remove(this);
        protected virtual void OnDestroy() => all.Remove(this);
    }

    public class CinemachineVirtualCamera : CinemachineVirtualCameraBase
    {
        public LensSettings m_Lens = LensSettings.Default;
        public Transform m_LookAt, m_Follow;
        public override Transform LookAt { get => m_LookAt; set => m_LookAt = value; }
        public override Transform Follow { get => m_Follow; set => m_Follow = value; }

        // Sits at its own transform; aims at LookAt when it has one.
        public override CameraState State
        {
            // Follow is never read and there are no Body or Aim stages, so the camera never moves
            // with a target; in Cinemachine, Follow and LookAt feed the Body and Aim components
            // that place and turn the camera.
            get
            {
                var state = CameraState.Default;
                state.Lens = m_Lens;
                state.RawPosition = transform.position;
                state.RawOrientation = m_LookAt != null && m_LookAt.position != transform.position
                    ? Quaternion.LookRotation(m_LookAt.position - transform.position, Vector3.up) : transform.rotation;
                return state;
            }
        }

    }

    public class CinemachineMixingCamera : CinemachineVirtualCameraBase
    {
        public const int MaxCameras = 8;
        public float m_Weight0 = 0.5f, m_Weight1 = 0.5f, m_Weight2 = 0.5f, m_Weight3 = 0.5f, m_Weight4 = 0.5f, m_Weight5 = 0.5f, m_Weight6 = 0.5f, m_Weight7 = 0.5f;

        public CinemachineVirtualCameraBase[] ChildCameras =>
            GetComponentsInChildren<CinemachineVirtualCameraBase>(true).Where(c => c != this && c.transform.parent == transform).ToArray();

        public override Transform LookAt { get; set; }
        public override Transform Follow { get; set; }

        public float GetWeight(int index) => index switch
        {
            0 => m_Weight0, 1 => m_Weight1, 2 => m_Weight2, 3 => m_Weight3, 4 => m_Weight4, 5 => m_Weight5, 6 => m_Weight6, 7 => m_Weight7, _ => 0
        };

        public void SetWeight(int index, float w)
        {
            switch (index)
            {
                case 0: m_Weight0 = w; break; case 1: m_Weight1 = w; break; case 2: m_Weight2 = w; break; case 3: m_Weight3 = w; break;
                case 4: m_Weight4 = w; break; case 5: m_Weight5 = w; break; case 6: m_Weight6 = w; break; case 7: m_Weight7 = w; break;
            }
        }

        public float GetWeight(CinemachineVirtualCameraBase vcam) { int i = Array.IndexOf(ChildCameras, vcam); return i < 0 ? 0 : GetWeight(i); }
        public void SetWeight(CinemachineVirtualCameraBase vcam, float w) { int i = Array.IndexOf(ChildCameras, vcam); if (i >= 0) SetWeight(i, w); }

        public override bool IsLiveChild(ICinemachineCamera vcam, bool dominantChildOnly = false) => ChildCameras.Contains(vcam as CinemachineVirtualCameraBase);

        // The weighted mix of the live children.
        public override CameraState State
        {
            get
            {
                var state = CameraState.Default;
                float total = 0;
                var children = ChildCameras;
                for (int i = 0; i < children.Length && i < MaxCameras; i++)
                {
                    float w = GetWeight(i);
                    if (w <= 0 || !children[i].isActiveAndEnabled) continue;
                    var s = children[i].State;
                    total += w;
                    float t = w / total;
                    state.RawPosition = Vector3.Lerp(state.RawPosition, s.RawPosition, t);
                    state.RawOrientation = total == w ? s.RawOrientation : Quaternion.Slerp(state.RawOrientation, s.RawOrientation, t);
                    state.Lens = total == w ? s.Lens : LensSettings.Lerp(state.Lens, s.Lens, t);
                }
                return state;
            }
        }
    }

    public class CinemachineBlend
    {
        public float TimeInBlend { get; set; }
        public float Duration { get; set; }
        public bool IsComplete => TimeInBlend >= Duration;
    }

    [RequireComponent(typeof(Camera))]
    public class CinemachineBrain : MonoBehaviour
    {
        public bool m_IgnoreTimeScale;
        public Transform m_WorldUpOverride;
        public CinemachineBlendDefinition m_DefaultBlend = new CinemachineBlendDefinition(CinemachineBlendDefinition.Style.EaseInOut, 2f);
        public CinemachineBlenderSettings m_CustomBlends;
        ICinemachineCamera m_Active;
        ICinemachineCamera m_Override;

        public Camera OutputCamera => GetComponent<Camera>();
        public ICinemachineCamera ActiveVirtualCamera => m_Override ?? m_Active;
        /// <summary>
        /// This is always false because this brain only cuts and never reads m_DefaultBlend or
        /// m_CustomBlends, while Cinemachine's brain blends between cameras using those settings.
        /// </summary>
        public bool IsBlending => false;

        void Awake()
        {
            if (m_CustomBlends == null) m_CustomBlends = ScriptableObject.CreateInstance<CinemachineBlenderSettings>();
        }

        // Set by the Cinemachine Timeline track while a shot plays.
        internal void SetOverride(ICinemachineCamera cam) => m_Override = cam;

        void LateUpdate() => ManualUpdate();

        public void ManualUpdate()
        {
            m_Active = CinemachineVirtualCameraBase.all
                .Where(c => c != null && c.isActiveAndEnabled && c.ParentCamera == null)
                .OrderByDescending(c => c.Priority).ThenByDescending(c => c.activationOrder).FirstOrDefault();
            var cam = ActiveVirtualCamera;
            if (cam == null) return;
            var state = cam.State;
            transform.position = state.RawPosition;
            // Only the raw position and orientation are copied, so Lens.Dutch never rolls the
            // camera, while Cinemachine applies Dutch as a roll about the view axis.
            transform.rotation = state.RawOrientation;
            var camera = OutputCamera;
            if (camera == null) return;
            camera.fieldOfView = state.Lens.FieldOfView;
            camera.orthographicSize = state.Lens.OrthographicSize;
            camera.nearClipPlane = state.Lens.NearClipPlane;
            camera.farClipPlane = state.Lens.FarClipPlane;
        }
    }

    public sealed class CinemachineShot : PlayableAsset
    {
        public string DisplayName;
        public ExposedReference<CinemachineVirtualCameraBase> VirtualCamera;
        public override Playable CreatePlayable(PlayableGraph graph, GameObject owner)
        {
            var playable = ScriptPlayable<CinemachineShotPlayable>.Create(graph);
            playable.GetBehaviour().VirtualCamera = VirtualCamera.Resolve(graph.GetResolver());
            return playable;
        }
    }

    public sealed class CinemachineShotPlayable : PlayableBehaviour
    {
        public CinemachineVirtualCameraBase VirtualCamera;
    }

    public sealed class CinemachineMixer : PlayableBehaviour
    {
        // The shot with the largest weight overrides the brain's choice.
        public override void ProcessFrame(Playable playable, FrameData info, object playerData)
        {
            if (!(playerData is CinemachineBrain brain)) return;
            this.brain = brain;
            CinemachineVirtualCameraBase best = null;
            float bestWeight = 0;
            for (int i = 0; i < playable.GetInputCount(); i++)
            {
                float w = playable.GetInputWeight(i);
                var shot = ((ScriptPlayable<CinemachineShotPlayable>)playable.GetInput(i)).GetBehaviour();
                if (w > bestWeight && shot?.VirtualCamera != null) { best = shot.VirtualCamera; bestWeight = w; }
            }
            // When two shots overlap, the heavier one wins outright and the brain cuts to it,
            // while Cinemachine's track mixer blends between the two by their weights.
            brain.SetOverride(best);
        }

        CinemachineBrain brain;
        public override void OnGraphStop(Playable playable) { if (brain != null) brain.SetOverride(null); }
    }

    [TrackClipType(typeof(CinemachineShot))]
    [TrackBindingType(typeof(CinemachineBrain), TrackBindingFlags.None)]
    public class CinemachineTrack : TrackAsset
    {
        public override Playable CreateTrackMixer(PlayableGraph graph, GameObject go, int inputCount) =>
            ScriptPlayable<CinemachineMixer>.Create(graph, inputCount);
    }
}

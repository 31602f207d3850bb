/*
 * Handles long-press-then-drag for a prop object. Holding longer than pressDuration moves Status
 * from Idle to Press. Dragging then sets Drag and makes the object follow the pointer at the depth
 * recorded on press. Release raycasts for a drop zone, reports its user name (or null) through
 * onDragToUser, and snaps the object back to its starting local position. Every Status change
 * replays the state effects. Callbacks come from UpdateModel, and the progress indicator is shown
 * on press and hidden when the press completes or the pointer lifts.
 */
using System;
using Components.Audio;
using Components.Attributes;
using Components.LongPress.Scripts;
using DG.Tweening;
using MoreMountains.NiceVibrations;
using ViewComponents;
using UnityEngine;

namespace Components.Prop.View
{
    /// <summary>
    /// Unity sends OnMouseDown, OnMouseDrag and the other mouse events only to objects with a
    /// collider, so SetActive gates input by toggling it.
    /// </summary>
    [RequireComponent(typeof(BoxCollider))]
	public class DragPropView : ModelingViewInTime<DragPropView.Model>
	{
        [Serializable]
        public class Model
        {
            public Func<bool> canDrag;
            public Action onPress;
            public Action<string> onDragToUser;
            public Action<AnimationProgressView.Model> updateProgressView;
        }
        
        /// <summary>
        /// Falls back to Camera.main when there is no canvas or the canvas has no world camera.
        /// </summary>
        Camera RenderCamera => renderCanvas != null && renderCanvas.worldCamera != null ? renderCanvas.worldCamera : Camera.main;

        public void SetActive(bool isActive)
        {
            GetComponent<Collider>().enabled = isActive;
        }
    
        [SerializeField, AllowNone] 
        private Canvas renderCanvas;
        
        /// <summary>
        /// Indexed by (int)DragPropStatus, so the entries must be in the same order as the enum
        /// values.
        /// </summary>
        [SerializeField]
        [ArrayLabel(typeof(DragPropStatus))]
        private GameObject[] effects;
    
        [SerializeField] 
        private float pressDuration;
    
        [SerializeField] 
        private AudioClip pressAudio;
    
        [SerializeField] 
        private float pressEffectDuration;
    
        [SerializeField] 
        private AudioClip dropAudio;
    
        [SerializeField] 
        private float dropEffectDuration;
      
        /// <summary>
        /// Vector from the pointer's world point to the object at press time, kept so the object
        /// doesn't jump to center on the pointer.
        /// </summary>
        private Vector3 offset;
        private float zCoord;
        
        /// <summary>
        /// Captured in Awake and restored by EndDrag after every drag.
        /// </summary>
        private Vector3 originalLocalPos;
        private Action<string> onDragToUser;
        private Action onPress;
        private Func<bool> canDrag;
        /// <summary>
        /// Null means no press is pending. The value is set on press and cleared when the press
        /// completes, on release, or on disable.
        /// </summary>
        private float? startPressTime;
        private DragPropStatus _status;
        private Action<AnimationProgressView.Model> updateProgressView;
        
        [SerializeField]
        private float delayShowProgress = 0.05f;

        public DragPropStatus Status
        {
            get => _status;
            private set
            {
                // Effects replay only on an actual change, so OnMouseDrag setting Drag every frame
                // doesn't restart them.
                if (value != _status)
                {
                    _status = value;
                    PlayEffect();
                }
            }
        }

    
        private void Awake()
        {
            originalLocalPos = transform.localPosition;
        }

        /// <summary>
        /// Only stores the callbacks; timeTaken is left unchanged.
        /// </summary>
        protected override void UpdateModel(Model model, ref float timeTaken)
        {
            canDrag = model.canDrag;
            onPress = model.onPress;
            onDragToUser = model.onDragToUser;
            updateProgressView = model.updateProgressView;
        }

        private void OnMouseDown()
        {
            // A null canDrag counts as allowed.
            if (canDrag?.Invoke() ?? true)
            {
                startPressTime = Time.time;
                var screenPosition = RenderCamera.WorldToScreenPoint(transform.position);
                zCoord = screenPosition.z;
                offset = transform.position - GetMouseAsWorldPoint();
                // The indicator appears after the delay and runs for the rest of the press time.
                // For example, pressDuration 0.5 and delay 0.05 give a 0.45 s bar that ends at the
                // press threshold; the value is clamped so it never goes negative.
                updateProgressView?.Invoke(new AnimationProgressView.Model()
                {
                    IsShow = true,
                    Duration = Mathf.Max(0, pressDuration - delayShowProgress),
                    DelayShow = delayShowProgress,
                    ShowPosition = screenPosition
                });
            }
            else
            {
                startPressTime = null;
            }
        }

        private void OnMouseOver()
        {
            // OnMouseOver runs each frame while the pointer is over the collider, so the press
            // completes only if the pointer stays on the object.
            if (Status == DragPropStatus.Idle && startPressTime.HasValue)
            {
                var duration = Time.time - startPressTime;
                var pressDuration = this.pressDuration;
                if (duration > pressDuration)
                {
                    updateProgressView?.Invoke(new AnimationProgressView.Model()
                    {
                        IsShow = false
                    });
                    // Clearing the start time makes the press fire once.
                    startPressTime = null;
                    Status = DragPropStatus.Press;
                    App.audioPlayer.PlayOneShot(pressAudio);
                    MMVibrationManager.Haptic(HapticTypes.HeavyImpact);
                    onPress?.Invoke();
                }
            }
        }

        private void OnMouseDrag()
        {
            // Drags before the press completes are ignored because Status is still Idle.
            if (Status != DragPropStatus.Idle)
            {
                Status = DragPropStatus.Drag;
                transform.position = GetMouseAsWorldPoint() + offset;
                TriggerDragHoveredEvents();
            }
        }

        private void OnMouseUp()
        {
            startPressTime = null;
            if (Status != DragPropStatus.Idle)
            {
                // When no zone is hit, or the zone's name is null or empty, there is no Drop state
                // or sound. The drag still ends and reports that name.
                var targetUserName = GetDropPropZone()?.GetUserName();
                if (!string.IsNullOrEmpty(targetUserName))
                {
                    Status = DragPropStatus.Drop;
                    App.audioPlayer.PlayOneShot(dropAudio);
                }
                EndDrag(targetUserName);
            }

            // Runs even for presses released early, so an unfinished progress bar is hidden too.
            updateProgressView?.Invoke(new AnimationProgressView.Model()
            {
                IsShow = false
            });
        }

        /// <summary>
        /// Disabling mid-drag reports a null target and resets position and state.
        /// </summary>
        private void OnDisable()
        {
            startPressTime = null;
            if (Status != DragPropStatus.Idle)
            {
                EndDrag(null);
            }
        }

        
        /// <summary>
        /// The callback runs before the reset, so it still sees the dragged position; setting Idle
        /// then switches the Idle effect on.
        /// </summary>
        private void EndDrag(string targetUserName)
        {
            onDragToUser?.Invoke(targetUserName);
            
            transform.localPosition = originalLocalPos;
            Status = DragPropStatus.Idle;
        }
    
        
        /// <summary>
        /// Turns every effect off, then handles Press and Drop differently. Each spawns a copy
        /// under the parent that keeps its world position and destroys it after its duration. That
        /// lets a Drop effect outlive the immediate switch back to Idle. Idle and Drag just
        /// activate their own effect object.
        /// </summary>
        private void PlayEffect()
        {
            // 关闭全部特效
            effects.ForEach(x => x.SetActive(false));
            if (Status == DragPropStatus.Press || Status == DragPropStatus.Drop)
            {
                var effect = effects[(int)Status];
                var duration = Status == DragPropStatus.Press ? pressEffectDuration : dropEffectDuration;
                var effectInstance = Instantiate(effect, transform.parent,true);
                effectInstance.SetActive(true);
                var sequence = DOTween.Sequence();
                sequence.AppendInterval(duration)
                    .AppendCallback(() =>
                    {
                        effectInstance.SetActive(false);
                        Destroy(effectInstance);
                    });
            }
            else
            {
                effects[(int)Status].SetActive(true);
            }
        }
        
        /// <summary>
        /// Returns the first hit in the array that has an IDropPropZone. RaycastAll results aren't
        /// sorted by distance, so with overlapping zones the chosen one isn't necessarily the
        /// nearest.
        /// </summary>
        private IDropPropZone GetDropPropZone()
        {
            var results = Physics.RaycastAll(RenderCamera.ScreenPointToRay(Input.mousePosition));

            foreach (var result in results)
            {
                var propZone = result.transform.GetComponent<IDropPropZone>();
                if (propZone != null)
                {
                    return propZone;
                }
            }

            return null;
        }

        /// <summary>
        /// Reused on every drag frame so the raycast allocates nothing; hits beyond 1000 are
        /// dropped.
        /// </summary>
        private readonly RaycastHit[] _dragHoveredResults = new RaycastHit[1000];

        private void TriggerDragHoveredEvents()
        {
            int count = Physics.RaycastNonAlloc(RenderCamera.ScreenPointToRay(Input.mousePosition), _dragHoveredResults);
            if (count <= 0)
            {
                return;
            }

            for (int i = 0; i < count; i++)
            {
                var result = _dragHoveredResults[i];
                if (result.transform != null)
                {
                    // 拖拽划过
                    result.transform.GetComponent<IDragHoveredEvent>()?.OnHovered();
                }
            }
        }

        /// <summary>
        /// Uses the screen depth stored on press, so the object moves on a plane at its original
        /// distance from the camera.
        /// </summary>
        private Vector3 GetMouseAsWorldPoint() {
            var mousePoint = Input.mousePosition;
            mousePoint.z = zCoord;
            return RenderCamera.ScreenToWorldPoint(mousePoint);
        }
	}
}

/*
 * A ring entry that reports taps and raises or lowers itself as it is selected or deselected. On
 * the first UpdateView it binds the tap to the model's OnClick and records moveTransform's rest
 * position. OnSelect tweens to selectMoveDistance, plays moveUpAudio and forwards the call to the
 * model, and OnCancelSelect tweens back to the rest position. Both first kill tweens whose id is
 * this item, so a new move replaces one that is still running.
 */
using Components.ServerEvent.View;
using Components.UI;
using DG.Tweening;
using System;
using System.Threading.Tasks;
using UnityEngine;

namespace Components.Audio.Gramophones.Scripts
{
    
    public class RingScroll3DItem:ModelingView<RingScroll3DItem.Model>
    {
        [SerializeField] public ColliderDragger colliderDragger;
        [SerializeField] private FlagView clickArea;
        /// <summary>
        /// Used as the absolute local position of moveTransform when the item is selected, not as
        /// an offset.
        /// </summary>
        [SerializeField] private Vector3 selectMoveDistance;
        [SerializeField] private Transform moveTransform;
        [SerializeField] private float selectMoveDuration;

        [SerializeField] private AudioClip moveUpAudio;
    

        [Serializable]
        public class Model
        {
            public bool visible;
            public Action<RingScroll3DItem> OnClick;
            public Action<RingScroll3DItem> OnSelect;
            public Action OnCancelSelect;
        }

        private bool _selected;
        private bool _initialized;
    
        private Model _model;
        private Vector3 _propInitLocation;

        /// <summary>
        /// Callbacks and the rest position bind only on first update; later updates just set the
        /// visibility.
        /// </summary>
        public override Task UpdateView(Model model)
        {
            if (!_initialized)
            {
                _model = model; 
                _initialized = true;
                clickArea.SetSingleListener(() => model.OnClick?.Invoke(this));
                _propInitLocation = moveTransform.localPosition;
            }

            gameObject.SetActive(model.visible);
            return Task.CompletedTask;
        }

        public void OnSelect()
        {
            DOTween.Kill(this);
            // When the item is already raised, the tween and the sound are skipped but the model's
            // OnSelect still fires.
            if (moveTransform.localPosition != selectMoveDistance)
            {
                moveTransform.DOLocalMove(selectMoveDistance, selectMoveDuration)
                    .SetId(this);
                App.audioPlayer.PlayOneShot(moveUpAudio);
            }

            _model.OnSelect?.Invoke(this);
        }

        public void OnCancelSelect()
        {
            DOTween.Kill(this);
            // Moves back to the position captured on the first update.
            moveTransform.DOLocalMove(_propInitLocation, selectMoveDuration)
                .SetId(this);
            _model.OnCancelSelect?.Invoke();
        }

    }
}

/*
 * Shows a long-press indicator at a screen position, in one of two modes. Each UpdateView call
 * first cancels whatever the previous call started: the fill tween, the delay timer and the
 * per-frame check. In Progress mode it waits DelayShow seconds, places the root under the press
 * point and fills the ring over Duration. When the fill finishes it hides the root and calls
 * ShowComplete. In Finished mode it shows a full ring at once and polls RepeatCheck every frame;
 * when that returns false, the view hides itself by calling UpdateView again with a hidden model.
 */
using System;
using System.Threading.Tasks;
using Cheers;
using Components.Attributes;
using Components.Audio;
using Components.Cam;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using UniRx;
using UnityEngine.EventSystems;

namespace Components.LongPress.Scripts
{
    public class AnimationProgressView: ModelingView<AnimationProgressView.Model>
    {
        [AllowNone] [SerializeField] private Canvas canvas;
        [AllowNone] [SerializeField] private Image progressImg;
        [AllowNone] [SerializeField] private RectTransform rootParent;
        [AllowNone] [SerializeField] private RectTransform root;
        [AllowNone] [SerializeField] private Animator animator;
        [SerializeField] private GameObject defaultEffect;
        
        [SerializeField] private float pcScale = 1;
        [SerializeField] private float mobileScale = 1.5f;
        
        /// <summary>
        /// Inspector model used only by TestShow; ShowType is left at its default, so it runs the
        /// Progress path.
        /// </summary>
        [SerializeField] private Model testModel = new Model()
        {
            DelayShow = 1,
            Duration = 1, 
            IsShow = true, 
            ShowPosition = new Vector2(200, 100),
        };

        /// <summary>
        /// These three handles are kept only so the next UpdateView can cancel them; each mode
        /// assigns at most one of the last two.
        /// </summary>
        private Tweener _progressTween;
        private IDisposable _disposable;
        private IDisposable _repeatCheck;

        /// <summary>
        /// Trigger names are hashed once, so SetTrigger avoids a string lookup on every call.
        /// </summary>
        private static readonly int Press = Animator.StringToHash("press");
        private static readonly int Hold = Animator.StringToHash("hold");

        public override Task UpdateView(Model model)
        {
            defaultEffect.gameObject.SetActive(false);
            progressImg.fillAmount = 0;
            _progressTween?.Kill();
            _disposable?.Dispose();
            // With IsShow false this leaves the root hidden and nothing scheduled, which is the
            // whole of the hide path.
            root.gameObject.SetActive(model.IsShow);
            _repeatCheck?.Dispose();
            
            if (!model.IsShow)
            {
                return Task.CompletedTask;
            }

            var pos = Vector2.one;
            // The camera is needed to turn the screen-space ShowPosition into rootParent local
            // space; the canvas camera wins when set.
            var cam = canvas.worldCamera != null ? canvas.worldCamera : CameraManager.CurrentInstance.UICamera;

            switch (model.ShowType)
            {
                case LongPressShowType.Progress:
                    
                    var scale = FeatureConfig.IsMobile ? mobileScale : pcScale;
                    transform.localScale = Vector3.one * scale;
                    // The root stays hidden through the delay; for example, DelayShow 1 and
                    // Duration 1 make the ring appear after one second and reach full about two
                    // seconds after the call.
                    root.gameObject.SetActive(false);
                    // TakeUntilDestroy stops the timer if the view is destroyed, and _disposable
                    // lets a later UpdateView cancel it before it fires.
                    _disposable = Observable.Timer(TimeSpan.FromSeconds(model.DelayShow)).TakeUntilDestroy(this).Subscribe(_ =>
                    {
                        defaultEffect.gameObject.SetActive(model.ShowDefaultEffect);
                        animator.SetTrigger(Press);
                        progressImg.fillAmount = 0;
                        
                        RectTransformUtility.ScreenPointToLocalPointInRectangle(
                            rootParent, 
                            model.ShowPosition,
                            cam, 
                            out pos);
                        root.localPosition = pos;
                        root.gameObject.SetActive(true);
                        // The tween runs from the fill just reset to 0 up to 1, reading and
                        // writing fillAmount directly.
                        _progressTween = DOTween.To(
                            () => progressImg.fillAmount,
                            x => progressImg.fillAmount = x,
                                1,
                                model.Duration)
                                .OnComplete(()=>
                                {
                                    // The root is hidden before ShowComplete runs, so the callback
                                    // sees the indicator already gone.
                                    root.gameObject.SetActive(false);
                                    model.ShowComplete?.Invoke();
                                });
                    });
                    
                    break;
                // No delay here, and the root is already active from the IsShow check, so the full
                // ring appears immediately.
                case LongPressShowType.Finished:
                    defaultEffect.gameObject.SetActive(model.ShowDefaultEffect);
                    progressImg.fillAmount = 1;
                    animator.SetTrigger(Hold);
                    RectTransformUtility.ScreenPointToLocalPointInRectangle(
                        rootParent, 
                        model.ShowPosition,
                        cam, 
                        out pos);
                    root.localPosition = pos;
                    // A null RepeatCheck keeps the ring up until the next UpdateView; once it
                    // returns false, the hide call disposes this very subscription, so polling
                    // stops.
                    _repeatCheck = Observable.EveryUpdate().TakeUntilDestroy(this).Subscribe(_ =>
                    {
                        if (model.RepeatCheck == null)
                        {
                            return;
                        }

                        if (!model.RepeatCheck())
                        {
                            this.UpdateView(new Model()
                            {
                                IsShow = false
                            });
                        }
                    });
                    break;
            }
            
            return Task.CompletedTask;
        }
        [ClickMe]
        private void TestShow()
        {
            UpdateView(testModel);
        }

        public enum LongPressShowType
        {
            Progress,
            Finished,
        }
        /// <summary>
        /// A struct, so the lambdas above capture the copy passed to UpdateView; later edits to the
        /// caller's copy don't reach them.
        /// </summary>
        [Serializable]
        public struct Model
        {
            public LongPressShowType ShowType;
            public bool IsShow;
            public float Duration;
            public Vector2 ShowPosition;
            public float DelayShow;
            public bool ShowDefaultEffect;
            
            public Action ShowComplete;
            public Func<bool> RepeatCheck;
        }
    }
}

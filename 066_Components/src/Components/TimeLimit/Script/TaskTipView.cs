/*
 * Shows a rotating list of time-limited tasks one at a time: each task's title, its tip text, and
 * a background colour that tracks how near its deadline is. UpdateView stores the array, resets
 * and shows the view, then starts RecycleShowList. That coroutine moves to the next entry every
 * turnToNextTime seconds and drops expired entries, while a one-second UniRx interval refreshes
 * the text and colour in between. Reset is the shared teardown for the coroutine, timer and colour
 * tween, and SetVisible runs it on every show or hide.
 */
using System;
using System.Collections;
using System.Linq;
using UnityEngine.Events;
using UniRx;
using DG.Tweening;
using UnityEngine.UI;

namespace Components.TimeLimit.Script
{
    using Cheers;
    using Components.UI;
    using System.Threading.Tasks;
    using UnityEngine;

    public class TaskTipView : ModelingView<TaskTipView.Model>
    {

        public class Model
        {
            public SingleModel[] Models;
            public Model(SingleModel[] models)
            {
                this.Models = models;
            }
        }
        public class SingleModel
        {
            public string Title;
            public string Tip;
            public long DeadlineTimeStamp;
            public Action<Vector3> ShowDetail;
        }

        [SerializeField] private FlagView title;
        [SerializeField] private FlagView tip;
        [SerializeField] private float turnToNextTime;
        [SerializeField] private Animator animator;
        [SerializeField] private float alertDuration = .5f;

        [SerializeField] private FlagView detailBtn;
        [SerializeField] private Transform detailAnchor;

        /// <summary>
        /// _model and _showIndex are shared by the coroutine, the one-second timer and the detail
        /// button; _model is replaced by a filtered copy when entries expire.
        /// </summary>
        private SingleModel[] _model;
        private int _showIndex = 0;
        private IDisposable _timerDisposable;

        [SerializeField] private Image bg;
        [SerializeField] private Color[] colors;

        private Tweener _colorTweener;

        private void Reset()
        {
            this.transform.localScale = Vector3.one;
            this.StopAllCoroutines();
            _timerDisposable?.Dispose();
            _colorTweener?.Kill();
            _showIndex = 0;
        }

        public override Task UpdateView(Model model)
        {
            _model = model.Models;

            // A null array hides the view; an empty one is shown and then hidden by the coroutine
            // on its first step.
            if (_model == null)
            {
                SetVisible(false);
                return Task.CompletedTask;
            }

            detailBtn.SetSingleListener(() =>
            {
                if (_model == null || _model.Length == 0)
                    return;
                this._model[_showIndex].ShowDetail?.Invoke(this.detailAnchor.position);
            });

            // SetVisible must come before StartCoroutine, because its Reset calls
            // StopAllCoroutines and would stop a coroutine already started.
            SetVisible(true);

            StartCoroutine(RecycleShowList());

            return Task.CompletedTask;
        }

        private void SetVisible(bool visible)
        {
            // activeSelf is read before Reset and SetActive, so the appear animation plays only on
            // going from hidden to visible, not on every refresh.
            bool activeSeft = this.gameObject.activeSelf;

            Reset();
            this.gameObject.SetActive(visible);

            if (visible && !activeSeft)
            {
                this.animator.SetTrigger("appear");
            }
        }

        /// <summary>
        /// Milliseconds until the deadline by the server clock; for example, a deadline of
        /// 1,900,000 with server now at 1,000,000 gives 900,000, which is 15 minutes.
        /// </summary>
        private long GetLeftTimeMs(long timeStamp)
        {
            return timeStamp - App.database.NowMsInPropSvr;
        }

        private IEnumerator RecycleShowList()
        {
            var waitTime = new WaitForSeconds(this.turnToNextTime);

            _timerDisposable = Observable.Interval(TimeSpan.FromSeconds(1))
                .Subscribe(_ =>
                {
                    UpdateInfo();
                }).AddTo(this);

            while (true)
            {
                if (_model == null || _model.Length == 0)
                {
                    SetVisible(false);
                    yield break;
                }

                if (_showIndex >= _model.Length)
                    _showIndex = 0;

                // When the current entry has expired, every expired entry is filtered out and the
                // loop retries at once without waiting, so the index wraps against the shorter
                // array.
                if (GetLeftTimeMs(_model[_showIndex].DeadlineTimeStamp) <= 0)
                {
                    _model = _model.Where(m => GetLeftTimeMs(m.DeadlineTimeStamp) > 0).ToArray();
                    continue;
                }

                UpdateInfo();

                yield return waitTime;
                _showIndex++;

                if (_model.Length > 1)
                {
                    this.animator.SetTrigger("appear");
                }
            }
        }

        private void UpdateInfo()
        {
            var leftTimeMs = GetLeftTimeMs(_model[_showIndex].DeadlineTimeStamp);
            this.title.txtInfo.text = _model[_showIndex].Title;
            this.tip.txtInfo.text = leftTimeMs <= 0 ? "已过期" : _model[_showIndex].Tip;

            UpdateColor();
        }

        private void UpdateColor()
        {
            var leftTimeMs = GetLeftTimeMs(_model[_showIndex].DeadlineTimeStamp);

            // Bands: above 70 minutes gives colors[0], above 40 gives colors[1], above 10 gives
            // colors[2], otherwise a yoyo loop between colors[2] and colors[3]. For example, 65
            // minutes left gives colors[1], so colors needs at least four entries.
            if (leftTimeMs > 70 * 60 * 1000L)
            {
                this._colorTweener?.Kill();
                this.bg.color = colors[0];
            }
            else if (leftTimeMs > 40 * 60 * 1000L)
            {
                this._colorTweener?.Kill();
                this.bg.color = colors[1];
            }
            else if (leftTimeMs > 10 * 60 * 1000L)
            {
                this._colorTweener?.Kill();
                this.bg.color = colors[2];
            }
            else if (this._colorTweener != null && this._colorTweener.IsActive()) // 正在变色中，不处理
                return;
            else        // 交替闪烁色
            {
                this.bg.color = colors[2];
                // SetLoops(-1) repeats until Kill in a higher band or in Reset; the IsActive
                // branch above keeps the per-second refresh from restarting it.
                this._colorTweener = this.bg.DOColor(colors[3], this.alertDuration).SetEase(Ease.InOutQuad).SetLoops(-1, LoopType.Yoyo);
            }
        }

        [ClickMe]
        public void TestShowNormal5()
        {
            var models = new SingleModel[5];
            for (var i = 0; i < models.Length; ++i)
            {
                models[i] = new SingleModel
                {
                    Title = $"任务{i}",
                    Tip = $"{i}/100金币"
                };
            }
            // Deadlines 48 h, 24 h, 1 h, 60 s and 20 s past TimeTool's current time span the bands
            // from colors[0] to blinking.
            models[0].DeadlineTimeStamp = TimeTool.TimeData.CurrentEpochTime + 48 * 3600 * 1000;
            models[1].DeadlineTimeStamp = TimeTool.TimeData.CurrentEpochTime + 24 * 3600 * 1000;
            models[2].DeadlineTimeStamp = TimeTool.TimeData.CurrentEpochTime + 1 * 3600 * 1000;
            models[3].DeadlineTimeStamp = TimeTool.TimeData.CurrentEpochTime + 60 * 1000;
            models[4].DeadlineTimeStamp = TimeTool.TimeData.CurrentEpochTime + 20 * 1000;

            this.UpdateView(new Model(models));
        }

        [ClickMe]
        public void TestShowAlmostExpired()
        {
            var models = new SingleModel[2];
            for (var i = 0; i < models.Length; ++i)
            {
                models[i] = new SingleModel
                {
                    Title = $"任务{i}",
                    Tip = $"{i}/100金币"
                };
            }
            models[0].DeadlineTimeStamp = TimeTool.TimeData.CurrentEpochTime + 10 * 1000;
            models[1].DeadlineTimeStamp = TimeTool.TimeData.CurrentEpochTime + 6 * 1000;

            this.UpdateView(new Model(models));
        }
    }
}

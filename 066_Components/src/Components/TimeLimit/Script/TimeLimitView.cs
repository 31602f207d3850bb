/*
 * Rotates through time-limited entries, showing each title with a live HH:MM:SS countdown and a
 * background colour keyed to the time left. UpdateView stores the array and restarts the view
 * through SetVisible, whose Reset stops the previous coroutine, timer and tween. RecycleShowList
 * then steps to the next entry every turnToNextTime seconds and prunes expired ones, while a
 * one-second UniRx interval redraws the countdown. _model and _showIndex are shared by the
 * coroutine, the timer and the detail button.
 */
using System;
using System.Collections;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.Events;
using UniRx;
using DG.Tweening;
using UnityEngine.UI;

namespace Components.TimeLimit.Script
{
    using Cheers;
    using Components.UI;
    using System.Threading.Tasks;

    public class TimeLimitView : ModelingView<TimeLimitView.Model>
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
            public long DeadlineTimeStamp;
            public Action<Vector3> ShowDetail;
        }

        [SerializeField] private FlagView title;
        [SerializeField] private FlagView time;
        [SerializeField] private float turnToNextTime;

        [SerializeField] private Animator animator;

        [SerializeField] private float alertDuration = .5f;

        [SerializeField] private FlagView detailBtn;
        [SerializeField] private Transform detailAnchor;

        #region 拼接时间字符串使用，每帧分配字符串浪费，gc。
        /// <summary>
        /// Reused by TimeSpanConvert2Str to build the countdown text on each refresh.
        /// </summary>
        private StringBuilder _sb = new StringBuilder();

        #endregion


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
            // Null hides the view; an empty array is shown and then hidden on the coroutine's
            // first step.
            _model = model.Models;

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

            // Must precede StartCoroutine: Reset inside SetVisible calls StopAllCoroutines, which
            // would otherwise stop the new coroutine.
            SetVisible(true);

            StartCoroutine(RecycleShowList());
            return Task.CompletedTask;
        }

        private void SetVisible(bool visible)
        {
            // Read before Reset and SetActive, so the appear animation plays only on a change from
            // hidden to visible.
            bool activeSeft = this.gameObject.activeSelf;

            Reset();
            this.gameObject.SetActive(visible);

            if (visible && !activeSeft)
            {
                this.animator.SetTrigger("appear");
            }
        }

        private long GetLeftTimeMs(long timeStamp)
        {
            return timeStamp - App.database.NowMsInPropSvr;
        }
        private IEnumerator RecycleShowList()
        {
            var waitTime = new WaitForSeconds(this.turnToNextTime);

            // AddTo(this) ends the timer when this component's object is destroyed; Reset also
            // disposes it whenever the view is refreshed or hidden.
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

                // An expired current entry causes removal of all expired entries and an immediate
                // retry without waiting; the index wraps to 0 when it is past the shorter array.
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
            // At zero or below, the expired text replaces the countdown.
            this.time.txtInfo.text = leftTimeMs <= 0 ? "已过期" : TimeSpanConvert2Str(TimeSpan.FromMilliseconds(leftTimeMs));

            UpdateColor();
        }

        private void UpdateColor()
        {
            var leftTimeMs = GetLeftTimeMs(_model[_showIndex].DeadlineTimeStamp);

            // Above 70 minutes gives colors[0], above 40 gives colors[1], above 10 gives
            // colors[2], otherwise a yoyo loop between colors[2] and colors[3]. For example, 25
            // minutes left gives colors[2]; the array needs at least four colours.
            if (leftTimeMs > 70 * 60 * 1000L)
            {
                this._colorTweener?.Kill();
                this.bg.color = this.colors[0];
            }
            else if (leftTimeMs > 40 * 60 * 1000L)
            {
                this._colorTweener?.Kill();
                this.bg.color = this.colors[1];
            }
            else if (leftTimeMs > 10 * 60 * 1000L)
            {
                this._colorTweener?.Kill();
                this.bg.color = this.colors[2];
            }
            else if (this._colorTweener != null && this._colorTweener.IsActive()) // 正在变色中，不处理
                return;
            else        // 交替闪烁色
            {
                // The tween repeats until Kill in a higher band or in Reset; the IsActive branch
                // above keeps the per-second refresh from restarting it.
                this.bg.color = this.colors[2];
                this._colorTweener = this.bg.DOColor(this.colors[3], this.alertDuration).SetEase(Ease.InOutQuad).SetLoops(-1, LoopType.Yoyo);
            }
        }

        private string TimeSpanConvert2Str(TimeSpan timeSpan)
        {
            this._sb.Clear();
            // Days are folded into the hours field, so 1 day 1 h 3 min 7 s gives "25:03:07" and 48
            // hours gives "48:00:00".
            this._sb.Append($"{timeSpan.Days * 24 + timeSpan.Hours:D2}:{timeSpan.Minutes:D2}:{timeSpan.Seconds:D2}");
            return _sb.ToString();
        }

        [ClickMe]
        public void TestShowNormal5()
        {
            var models = new SingleModel[5];
            for (var i = 0; i < models.Length; ++i)
            {
                models[i] = new SingleModel
                {
                    Title = $"任务{i}"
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
                };
            }
            // Deadlines 10 s and 6 s past TimeTool's current time test the near-expiry case.
            models[0].DeadlineTimeStamp = TimeTool.TimeData.CurrentEpochTime + 10 * 1000;
            models[1].DeadlineTimeStamp = TimeTool.TimeData.CurrentEpochTime + 6 * 1000;

            this.UpdateView(new Model(models));
        }
    }
}

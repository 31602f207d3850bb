/*
 * Shows a title and, when a date root is assigned, a days/hours/minutes/seconds countdown ticked
 * by a UniRx one-second interval. A countdown of zero or less hides the whole board.
 */
using System;
using Components.UI;
using UniRx;
using UnityEngine;
using Components.Attributes;

namespace Components.RankBoard
{
    // 用于显示倒计时的榜单
    public class CountdownBoardView : MonoBehaviour
    {
        [SerializeField] private FlagView titleView;
        [SerializeField, AllowNone] private GameObject dateRoot;
        [SerializeField] private FlagView daysView;
        [SerializeField] private FlagView hoursView;
        [SerializeField] private FlagView minutesView;
        [SerializeField] private FlagView secondsView;

        private IDisposable countdown;

        public void UpdateView(Model model)
        {
            if (model.countdownInMS <= 0)
            {
                gameObject.SetActive(false);
                return;
            }
            gameObject.SetActive(true);

            titleView.Show(model.title, false);

            // Without dateRoot only the title is updated and no timer is started.
            if (dateRoot == null)
            {
                return;
            }

            // Disposing the previous subscription keeps repeated UpdateView calls from running two
            // timers on the same fields.
            countdown?.Dispose();

            var totalDuration = TimeSpan.FromMilliseconds(model.countdownInMS);
            var oneSecond = TimeSpan.FromSeconds(1);

            SetTime(totalDuration);
            // Example: 2500 ms shows 00:00:02, then 00:00:01 after one tick and 00:00:00 after two
            // (500 ms left); on the third tick it sets zero and disposes itself.
            countdown = Observable.Interval(oneSecond)
                .Subscribe((_) =>
                {
                    totalDuration -= oneSecond;

                    if (totalDuration.TotalMilliseconds > 0)
                    {
                        SetTime(totalDuration);
                    }
                    else
                    {
                        SetTime(TimeSpan.Zero);
                        countdown?.Dispose();
                    }
                });
        }

        void OnDisable()
        {
            countdown?.Dispose();
        }

        void SetTime(TimeSpan ts)
        {
            // Days show only when nonzero, and hours stay in 0 to 23, so 90061000 ms renders as 1
            // day 01:01:01.
            if (ts.Days == 0)
            {
                daysView.Show(false);
            }
            else
            {
                daysView.Show(true).Show(ts.Days.ToString(), false);
            }

            const string str2Digits = "00";

            hoursView.Show(ts.Hours.ToString(str2Digits), false);
            minutesView.Show(ts.Minutes.ToString(str2Digits), false);
            secondsView.Show(ts.Seconds.ToString(str2Digits), false);
        }

        [Serializable]
        public class Model
        {
            public string title;
            public long countdownInMS;
        }
    }
}

/*
 * Drives the shared GlobalCountdownManager from CountdownModel updates. Each update stores the
 * model and asks it for the running seat; if one exists, that seat's countdown starts with the
 * model's peace mode. When every seat has expired, the view either clears the manager, or stops it
 * and, if leftover time is set, shows a peace-mode countdown with no seat.
 * UpdateCountdownGameObject swaps the manager's target object and replays the last model onto it.
 */
using System.Linq;
using Components.CountDown;
using GameBase;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using DG.Tweening;
using Components.Effects;
using Components;
using Components.SceneSwitch;

namespace Common
{
    /// <summary>
    /// 倒计时视图
    /// </summary>
    public class CountdownView : ModelingViewInTime<CountdownModel>
    {
        [SerializeField]
        GlobalCountdownManager Mgr;

        /// <summary>
        /// 保存当前数据
        /// </summary>
        CountdownModel currentCountdownModel;

        /// <summary>
        /// 更新独自的倒计时游戏体
        /// </summary>
        public void UpdateCountdownGameObject(GameObject countdownGameObj)
        {
            Mgr.UpdateCountdownGameObject(countdownGameObj);

            // Replaying the stored model makes the new object show the current countdown at once
            // instead of waiting for the next update.
            if (currentCountdownModel != null)
            {
                UpdateModel(currentCountdownModel);
            }
        }


        protected override void UpdateModel(CountdownModel model, ref float timeTaken)
        {
            currentCountdownModel = model;
            CountdownModel.SeatTime ast = model.GetActiveSeatAndTime();

            // A total of zero or less becomes -1, the same value AbstractCountDown.Countdown uses
            // as its default.
            float totalSeconds = model.totalSeconds > 0f ? model.totalSeconds : -1;

            if (ast.IsAllTimeOut)
            {
                if (model.clearWhenNotActiveSeat)
                {
                    Mgr.Clear();
                }
                else
                {
                    Mgr.Stop();

                    // When remainTimeWhenNotActiveSeat is 0 or below, nothing is restarted after
                    // Stop.
                    if (model.remainTimeWhenNotActiveSeat > 0f)
                    {
                        Mgr.SetPeace(true)
                        .SetSeatModel(model.SeatModel)
                        .Countdown(TSeatType.stInvalid, model.remainTimeWhenNotActiveSeat, model.dealerSeatType, totalSeconds);
                    }
                }
            }
            else
            {
                Mgr.SetPeace(model.peaceMode)
                .SetSeatModel(model.SeatModel)
                .Countdown(ast.seat, ast.seconds, model.dealerSeatType, totalSeconds);
            }
        }



        #region 测试代码

        /// <summary>
        /// 测试代码
        /// </summary>
        [HeaderAttribute("调试")]
        [SerializeField]
        bool showDebugInfo;

        [SerializeField]
        float[] countdownTimes;


        [SerializeField]
        CountdownModel _testModel;

        [Cheers.ClickMe]
        void RunTest()
        {

            // Turns each inspector offset into an absolute unscaled expiry time. For example,
            // offset 5 at unscaledTime 100 becomes 105.
            _testModel.expireTimeList = countdownTimes.Select(x => Time.unscaledTime + x).ToArray();

            UpdateModel(_testModel);
        }
        #endregion

    }

}

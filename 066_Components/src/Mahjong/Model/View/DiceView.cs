/*
 * Drives the dice UI from DiceModel messages: a Request shows the roll button bound to the model's
 * callback, a Roll hides it and plays the dice animation, and a Clear hides both button and dice.
 * Start sends a Clear so the view begins hidden. Only the Roll branch reports a duration through
 * timeTaken.
 */
using System;
using Components;
using DG.Tweening;
using GameBase;
using Mahjong;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Mahjong.Model.View
{
    public class DiceView : ModelingViewInTime<DiceModel>
    {

        private void Start()
        {
            UpdateModel(new DiceModel {action = DiceModel.Action.Clear});
        }

        [SerializeField]
        private Button _rollerButton;

        [SerializeField]
        private DiceRoller _roller;

        [SerializeField]
        private float _waitAfterRoll = 0.5f;

        [TestModel("Clear")]
        public DiceModel testClear;

        [TestModel("请求投骰")]
        public DiceModel testRequest;

        [TestModel("播放投骰动画")]
        public DiceModel testRoll;

        protected override void UpdateModel(DiceModel model, ref float timeTaken)
        {
            switch (model.action)
            {
                case DiceModel.Action.Request:
                    UpdateRequestRoll(model.onRoll);
                    break;
                case DiceModel.Action.Roll:
                    timeTaken = UpdateRollAnim(model.wind, model.points, model.isHistory);
                    break;
                case DiceModel.Action.Clear:
                    _rollerButton.gameObject.SetActive(false);
                    _roller.HideDice();
                    break;
            }
        }

        private void UpdateRequestRoll(Action onRoll)
        {
            _rollerButton.gameObject.SetActive(true);
            // Removes earlier handlers so a click fires only the latest request's onRoll, not
            // every one bound before it.
            _rollerButton.onClick.RemoveAllListeners();
            _rollerButton.onClick.AddListener(() =>
            {
                if (onRoll != null)
                {
                    onRoll();
                }
            });
        }

        private float UpdateRollAnim(WindDirection wind, int[] points, bool isHistory)
        {
            _rollerButton.gameObject.SetActive(false);
            // History rolls skip the animation and report zero time. Otherwise the time is the
            // roller's duration plus _waitAfterRoll, e.g. 1.2 + 0.5 = 1.7 seconds.
            if (isHistory)
            {
                return 0;
            }
            var rollTime = _roller.Roll(wind, points);
            return _waitAfterRoll + rollTime;
        }
    }
}

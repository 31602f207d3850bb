/*
 * Reveals the winner's hand in 3D. It runs the epicCamera shot for the winning seat, then shows
 * the cards on the DDZPaiXingView whose list index equals the seat value, waiting for the duration
 * that view returns. ShowCameraMove and ShowPaiXing are public so another view can run and wait on
 * them one at a time. Reset stops playback, clears every seat view, resets the camera shot and
 * clears cardCounter if one is set.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Cheers;
using Common;
using Common.GameModel;
using GameBase;
using UnityEngine;
using Components;
using Components.Avatar;
using Components.Attributes;
using Components.WinBalance3D;
using static PrettyLog;

namespace DDZ.View
{
    public class DDZPaiXings3DView : ModelingViewInTime<DDZPaiXings3DView.Model>
    {
        [Serializable]
        public class Model
        {
            public TSeatType winSeat;
            public List<global::ChinesePokerAI.TCardNo> cards;
        }

        public List<DDZPaiXingView> paiXingViews;
        public EpicCamera epicCamera;
        [AllowNone]public NCGZ.View.CardCounter cardCounter;
        /// <summary>
        /// Starts the reveal without waiting on it and leaves timeTaken unchanged.
        /// </summary>
        protected override void UpdateModel(Model model, ref float timeTaken)
        {
            StartCoroutine(ShowWinBalance(model));
        }

        public IEnumerator ShowWinBalance(Model model)
        {
            yield return StartCoroutine(ShowCameraMove(model.winSeat));
            yield return StartCoroutine(ShowPaiXing(model.winSeat, model.cards));
        }
        
        public IEnumerator ShowCameraMove(TSeatType seat)
        {
            yield return StartCoroutine(epicCamera.PlayEpicShot(seat));
        }
        public IEnumerator ShowPaiXing(TSeatType seat, List<ChinesePokerAI.TCardNo> cards)
        {
            // paiXingViews needs an entry for each seat value; for example, seat 2 uses
            // paiXingViews[2].
            var duration = paiXingViews[(int) seat].UpdateView(cards);
            yield return new WaitForSeconds(duration);
        }

        [ClickMe("Reset")]
        public void Reset()
        {
            StopAllCoroutines();
            foreach (var view in paiXingViews)
            {
                view.Clear();
            }
            epicCamera.ResetShot();
            if (cardCounter != null)
            {
                cardCounter.Clear();
            }
        }
    }
}

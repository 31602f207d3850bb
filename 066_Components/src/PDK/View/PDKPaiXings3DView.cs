/*
 * Plays the win reveal for one seat: first the epic camera shot at that seat, then that seat's
 * card display, waiting on each in turn. paiXingViews is indexed by the seat cast to int, so its
 * order must follow TSeatType. BalanceFirstView calls the two coroutines directly, while
 * UpdateModel runs them in sequence through ShowWinBalance. Reset stops them and clears the cards,
 * the camera shot and the optional card counter.
 */
using System.Collections;
using System.Collections.Generic;
using Cheers;
using Common;
using Common.GameModel;
using Components;
using Components.Attributes;
using Components.WinBalance3D;
using GameBase;
using UnityEngine;

namespace PDK.View
{
    public class PDKPaiXings3DView : ModelingViewInTime<PDKPaiXings3DView.Model>
    {
        [System.Serializable]
        public class Model
        {
            public TSeatType winSeat;
            public List<ChinesePokerAI.TCardNo> cards;
        }

        public List<PDKPaiXingView> paiXingViews;
        public EpicCamera epicCamera;
        [AllowNone]
        public NCGZ.View.CardCounter cardCounter;

        protected override void UpdateModel(Model model, ref float timeTaken)
        {
            // timeTaken is left as it is; the reveal runs as its own coroutine.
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
            float delay = paiXingViews[(int) seat].UpdateView(cards);
            // Waits as long as the card display reports for dealing its cards.
            yield return new WaitForSeconds(delay);
        }

        [ClickMe("Reset")]
        public void Reset()
        {
            StopAllCoroutines();
            foreach (var paixing in paiXingViews)
            {
                paixing.Clear();
            }

            epicCamera.ResetShot();
            if (cardCounter != null)
            {
                cardCounter.Clear();
            }
        }
    }
}

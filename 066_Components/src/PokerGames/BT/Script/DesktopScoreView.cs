/*
 * Shows a seat's card count together with multiplier and extra markers. A model with CardCount
 * below 1 hides the view. Otherwise the count is written out and each flag object is switched on
 * or off from Multiple and Extra. Seat matching casts the int SeatType to the seat enum.
 */
using PokerGames.Common;
using PokerGames.Common.Room;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.UI;

namespace PokerGames.BT.Script
{
    public class DesktopScoreView : ABindingBySeatTypeView<DesktopScoreView.Model>
    {

        [SerializeField]
        private GameObject flagMultiple;

        [SerializeField]
        private GameObject flagMul2;

        [SerializeField]
        private GameObject flagMul3;

        [SerializeField]
        private GameObject flagMul4;

        [SerializeField]
        private GameObject flagExtra;

        [SerializeField]
        private Text txtCount;

        [SerializeField]
        private Text txtExtra;

        protected override bool IsForSeat(Model model, GameBase.TSeatType seatType)
        {
            return (GameBase.TSeatType)model.SeatType == seatType;
        }

        protected override Task HandleModel(Model model)
        {
            if (model.CardCount < 1)
            {
                Hide();
            }
            else
            {
                Show(model);
            }

            return Task.CompletedTask;
        }

        private void Hide()
        {
            gameObject.SetActive(false);
        }

        private void Show(Model model)
        {
            gameObject.SetActive(true);

            txtCount.text = model.CardCount.ToString();

            // The general multiplier flag shows for any Multiple above 1, but numbered flags exist
            // only for 2, 3 and 4. So Multiple 5 lights the general flag with no numbered one, and
            // a Multiple of 1 or less lights none.
            flagMultiple.SetActive(model.Multiple > 1);
            flagMul2.SetActive(model.Multiple == 2);
            flagMul3.SetActive(model.Multiple == 3);
            flagMul4.SetActive(model.Multiple == 4);
            flagExtra.SetActive(model.Extra > 0);

            // The extra text is written even when Extra is 0, giving "+0" while flagExtra is off.
            txtExtra.text = string.Format("+{0}", model.Extra);
        }

        public class Model
        {
            //座位
            public int SeatType;
            //主牌数
            public int CardCount;
            //倍数
            public int Multiple;
            //外牌
            public int Extra;
        }
    }
}

/*
 * Shows a seat's final score on one of two flag views and hides the other. A negative Score goes
 * to the lost flag, and zero or a positive Score goes to the win flag. IsForSeat matches by
 * casting the int SeatType to the seat enum. A false show flag hides the view and both flags.
 */
using Common;
using Components.UI;
using PokerGames.Common;
using PokerGames.Common.Room;
using System.Threading.Tasks;
using UnityEngine;

namespace PokerGames.BT.Script
{
    public class DesktopScoreFinalView : ABindingBySeatTypeView<DesktopScoreFinalView.Model>
    {
        [SerializeField]
        private FlagView winFV;

        [SerializeField]
        private FlagView lostFV;

        protected override bool IsForSeat(Model model, GameBase.TSeatType seatType)
        {
            return (GameBase.TSeatType)model.SeatType == seatType;
        }

        protected override Task HandleModel(Model model)
        {
            if (!model.show)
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
            winFV.Show(false);
            lostFV.Show(false);
        }

        private void Show(Model model)
        {
            gameObject.SetActive(true);

            // Zero counts as a win: Score 0 shows "0" on winFV, while Score -3 shows "-3" on
            // lostFV.
            if (model.Score < 0)
            {
                lostFV.Show(model.Score.ToString(), true);
                winFV.Show(false);
            }
            else
            {
                winFV.Show(model.Score.ToString(), true);
                lostFV.Show(false);
            }
        }

        public class Model
        {
            //座位
            public int SeatType;
            //倍数
            public int Score;
            //是否显示
            public bool show;
        }
    }
}

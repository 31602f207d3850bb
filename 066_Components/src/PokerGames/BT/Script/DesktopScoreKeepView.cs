/*
 * Displays a seat's kept score as text. IsForSeat matches when the int SeatType, cast to the seat
 * enum, equals the view's seat. HandleModel hides the object when show is false; otherwise it
 * activates the object and writes Score into txtCount.
 */
using PokerGames.Common;
using PokerGames.Common.Room;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.UI;

namespace PokerGames.BT.Script
{
    public class DesktopScoreKeepView : ABindingBySeatTypeView<DesktopScoreKeepView.Model>
    {
        [SerializeField]
        private Text txtCount;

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
            // Hiding leaves txtCount as it was; the text is only rewritten on the next Show.
            gameObject.SetActive(false);
        }

        private void Show(Model model)
        {
            gameObject.SetActive(true);

            txtCount.text = model.Score.ToString();
        }

        public class Model
        {
            //座位
            public int SeatType;
            //分数
            public int Score;
            //是否显示
            public bool show;
        }
    }
}

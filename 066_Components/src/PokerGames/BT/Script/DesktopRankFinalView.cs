/*
 * Shows or hides a seat's final rank badge. IsForSeat casts the model's int SeatType to the seat
 * enum and compares it with the view's seat. When Show is false, HandleModel hides the view and
 * every rank object. Otherwise it activates the view and the object at index Rank. In both cases
 * it then waits showTime seconds before completing.
 */
using PokerGames.Common;
using PokerGames.Common.Room;
using System;
using System.Threading.Tasks;
using UnityEngine;

namespace PokerGames.BT.Script
{
    public class DesktopRankFinalView : ABindingBySeatTypeView<DesktopRankFinalView.Model>
    {
        [SerializeField]
        private float showTime = 0.5f;

        [SerializeField]
        private GameObject[] rankGOs;

        protected override bool IsForSeat(Model model, GameBase.TSeatType seatType)
        {
            return (GameBase.TSeatType)model.SeatType == seatType;
        }

        protected override async Task HandleModel(Model model)
        {
            if (!model.Show)
            {
                Hide();
            }
            else
            {
                Show(model);
            }

            // The delay runs after both a show and a hide, so each model's task takes showTime
            // seconds (0.5 by default) to finish.
            await Task.Delay(TimeSpan.FromSeconds(showTime));
        }

        private void Hide()
        {
            gameObject.SetActive(false);
            foreach (GameObject go in rankGOs)
            {
                go.SetActive(false);
            }
        }

        private void Show(Model model)
        {
            gameObject.SetActive(true);
            // Rank indexes rankGOs directly, so it must lie in 0..Length-1. Show turns on one
            // badge but never turns others off; only Hide clears them.
            rankGOs[model.Rank].SetActive(true);
        }


        public class Model
        {
            //座位类型
            public int SeatType;
            //名次
            public int Rank;
            //是否显示
            public bool Show;
        }
    }
}

/*
 * Shows or hides a seat's effect object from a model. IsForSeat matches a model to this view when
 * stBaoPaiPlayer equals the view's seat, and HandleModel shows the effect unless isReset is true,
 * so a reset model clears it again.
 */
using PokerGames.Common;
using PokerGames.Common.Room;
using System.Threading.Tasks;
using UnityEngine;

namespace PokerGames.BT.Script
{
    /// <summary>
    /// 报牌特效
    /// </summary>
    public class BaoPaiEffectView : ABindingBySeatTypeView<BaoPaiEffectView.Model>
    {
        [SerializeField]
        private GameObject effectObj;

        protected override bool IsForSeat(Model model, GameBase.TSeatType seatType)
        {
            return model.stBaoPaiPlayer == seatType;
        }

        protected override Task HandleModel(Model model)
        {
            effectObj.SetActive(!model.isReset);

            return Task.CompletedTask;
        }

        public class Model
        {
            public GameBase.TSeatType stBaoPaiPlayer;
            public bool isReset;
        }
    }
}

/*
 * Freezes the local player's wuxing text to show a given money value for a timeout through
 * FreezeText, or releases it. Each update unfreezes first, so a model with freeze false restores
 * the text and a new freeze replaces any earlier one.
 */
using System.Threading.Tasks;
using Common.GameModel.View;
using UnityEngine;
using UnityEngine.UI;

namespace Components.UI.Money
{
    public class FreezeSelfMoneyView : ModelingView<FreezeSelfMoneyView.Model>
    {
        [SerializeField] private FreezeText _freezeText;
        [SerializeField] private PlayerViewHub _playerViewHub;

        private Text MyWuxingText()
        {
            // Reads panel 0's txtWuXing; when GetPanel returns null this yields null and nothing
            // is frozen.
            return _playerViewHub.GetPanel(0)?.txtWuXing;
        }

        public override Task UpdateView(Model model)
        {
            _freezeText.Unfreeze();
            if (model.freeze)
            {
                var text = MyWuxingText();
                if (text == null)
                {
                    return Task.CompletedTask;
                }
                _freezeText.Freeze(text, model.money.ToString(), model.timeout);
            }
            return Task.CompletedTask;
        }

        public class Model
        {
            public bool freeze;
            public long money;
            public float timeout;
        }
    }
}

/*
 * Sets a card count badge either on every item or on the single item whose GameObject name equals
 * the angle index. For example, ForAngleIdx 2 matches an item named "2".
 */
using UnityEngine;
using TMPro;
using System.Linq;
using System.Threading.Tasks;
using Cheers;
using DG.Tweening;
using UnityEngine.Events;
using Components.Effects;

namespace PokerGames.GD
{
    public class HintCardCountItem : MonoBehaviour
    {
        public TMP_Text textMain, textUnit;
    }

    public class HintCardCountViewModel
    {
        public bool Show;
        public bool ForAll;
        public int ForAngleIdx;
        public int Count;
        public string Unit;
    }

    public class HintCardCountView : Components.ModelingView<HintCardCountViewModel>
    {
        public HintCardCountItem[] items;

        public override Task UpdateView(HintCardCountViewModel model)
        {
            if (model.ForAll)
            {
                foreach (var i in items)
                {
                    UpdateItem(model, i);
                }
            }
            else
            {
                var angleIdx=model.ForAngleIdx.ToString();
                var item = items.FirstOrDefault(i => i.gameObject.name == angleIdx);
                UpdateItem(model, item);
            }

            return Task.CompletedTask;
        }

        private void UpdateItem(HintCardCountViewModel model, HintCardCountItem item)
        {
            // The texts are written even when the item is being hidden.
            item.gameObject.SetActive(model.Show);
            item.textMain.text = model.Count.ToString();
            // The unit label is blanked at 10 or more. For example, Count 3 shows "3" with Unit,
            // and Count 12 shows "12" alone.
            item.textUnit.text = model.Count >= 10 ? "" : model.Unit;
        }
    }
}

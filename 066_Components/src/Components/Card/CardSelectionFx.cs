/*
 * Sets a named fx flag on each card to match its isSelected value. Cards without fx are skipped.
 * CardDragger calls this after clearing the selection on drop.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Components.Card
{
    /// <summary>
    /// 点牌即可拿起来，需要配合Drag用
    /// </summary>
    public class CardSelectionFx : CardSelectionUpdater
    {
        [SerializeField]
        private string _selectionFxName;
        public override void UpdateSelection(IEnumerable<ICardObject> cardObjects)
        {
            // The sequence is enumerated once, and each card is handled on its own.
            cardObjects.ForEach(UpdateSelectionFx);
        }

        public void UpdateSelectionFx(ICardObject cardObject)
        {
            var fx = cardObject.GetFx();
            if(fx != null)
            {
                fx.SetFx(_selectionFxName, cardObject.isSelected);
            }
        }
    }
}

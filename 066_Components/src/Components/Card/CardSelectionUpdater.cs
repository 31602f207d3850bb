/*
 * Base for components that refresh card visuals after a selection changes, as CardDragger does.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Components.Card
{
    /// <summary>
    /// 点牌即可拿起来，需要配合Drag用
    /// </summary>
    public abstract class CardSelectionUpdater : MonoBehaviour
    {
        public abstract void UpdateSelection(IEnumerable<ICardObject> cardObjects);
    }
}

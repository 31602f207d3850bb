/*
 * Holds the hovered card and the previously hovered card; each is null unless assigned.
 */
using Components.Card;
using UnityEngine;

namespace Components.Topic.Game
{
    public class ZipaiHoverTopic
    {
        public ICardObject card;
        public ICardObject lastHoverCard;
    }
}

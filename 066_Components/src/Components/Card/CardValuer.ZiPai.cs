/*
 * Assigns values to hand cards. Without autoGroup, each card's faceValue is simply its Value. With
 * autoGroup, CalAutoGroup buckets cards by value, merges small same-point pairs, dims three- and
 * four-card buckets and writes group ids and values in display order.
 */
using UnityEngine;

namespace Components.Card
{
    public class ZiPaiHandCardsValuer : CardsValuer
    {
        public override void Caculate(CardListObject current, CardListObject add)
        {
            if (autoGroup)
            {
                CalAutoGroup(current);
            }
            else
            {
                for (var i = 0; i < current.Count; i++)
                {
                    var card = current[i];
                    var pt = card.Value;
                    var value = card.ValueInCards;
                    value.faceValue = pt;
                    card.ValueInCards = value;
                }
            }
        }
        
        /// <summary>
        /// Values above 10 lose 10, so 13 and 3 share point 3.
        /// </summary>
        private int FaceToPoint(int face)
        {
            if (face > 10)
            {
                return face - 10;
            }
            return face;
        }
        
        private bool IsDaZi(int face)
        {
            return face > 10;
        }

        /// <summary>
        /// Lowlights every card in a list of exactly three or four cards; null lists and other
        /// sizes are ignored.
        /// </summary>
        private void SetKanTiCardIfNeed(System.Collections.Generic.List<ICardObject> cards)
        {
            if (cards != null)
            {
                if (cards.Count == 3 || cards.Count == 4)
                {
                    foreach (var item in cards)
                    {
                        item.ColorMode = CardColor.Lowlight;
                    }
                }
            }
        }
        
        private void CalAutoGroup(CardListObject cards)
        {
            var ptCount = 21;
            System.Collections.Generic.List<ICardObject>[] buckets = new System.Collections.Generic.List<ICardObject>[ptCount];
            for (int i = 0; i < cards.Count; i++)
            {
                var card = cards[i];
                var pt = card.Value;

                int index = 0;
                if (pt >= 1 && pt <= 20)
                {
                    var face = FaceToPoint(pt);
                    // A value v in 1–10 goes to bucket 2v-1 and v+10 goes to bucket 2v, e.g. 3 → 5
                    // and 13 → 6. Any other value lands in bucket 0, which the later loops start
                    // past, so those cards keep their previous values.
                    index = 1 + (face - 1) * 2 + (IsDaZi(pt) ? 1 : 0);
                }

                if (buckets[index] == null)
                {
                    buckets[index] = new System.Collections.Generic.List<ICardObject>();
                }
                buckets[index].Add(card);
            }

            var lists = new System.Collections.Generic.List<System.Collections.Generic.List<ICardObject>>();
            for (int i = 1; i < ptCount; i+=2)
            {
                var small = buckets[i];
                var large = buckets[i + 1];
                // Dimming runs before merging. Halves that merge hold at most two cards each, so
                // merged groups are never dimmed: 2 + 1 merge into one group of 3, while 2 + 2
                // stay separate.
                SetKanTiCardIfNeed(small);
                SetKanTiCardIfNeed(large);
                var smallCount = (small == null) ? 0 : small.Count;
                var largeCount = (large == null) ? 0 : large.Count;
                if (smallCount > 0 && largeCount > 0 && smallCount + largeCount <= 3)
                {
                    small.AddRange(large);
                    buckets[i] = small;
                    buckets[i + 1] = null;
                }
            }
            for (int i = 1; i < ptCount; i++)
            {
                System.Collections.Generic.List<ICardObject> cs = buckets[i];
                if(cs != null)
                {
                    if(cs.Count == 4)
                    {
                        // Four-card groups go to the front, and Insert(0) places later ones before
                        // earlier ones.
                        lists.Insert(0, cs);
                    }
                    else
                    {
                        lists.Add(cs);
                    }
                }
            }

            for (int i = 0; i < lists.Count; i++)
            {
                // groupValue counts down from Count + 1: with five groups, group 0 gets 6 and
                // group 4 gets 2, while groupId is the list position.
                var index = lists.Count - i + 1; // faceValue from big to small since it's sorting
                var currentGroup = lists[i];
                foreach (var e in currentGroup)
                {
                    var pt = e.Value;
                    var valueInCards = e.ValueInCards;
                    valueInCards.faceValue = pt;
                    valueInCards.groupId = i;
                    valueInCards.groupValue = index;

                    e.ValueInCards = valueInCards;
                }
            }
        }
    }
}

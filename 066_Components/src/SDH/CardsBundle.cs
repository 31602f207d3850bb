/*
 * Keeps sets of cards as sorted arrays so that two sets holding the same cards compare equal
 * whatever order they were built in. CardPointBundle first turns each TCardNo into a TUCardNo
 * through a lookup table. CardsBundle keeps TCardNo values as given. Both share the generic base's
 * indexer, equality operators and membership test.
 */
using System;
using System.Linq;
using ChinesePokerAI;
using GameBase;

namespace SDH
{

    public class CardPointBundle : CardsBundleGeneric<TUCardNo>
    {
        public CardPointBundle(params TUCardNo[] cards) : base()
        {
            // Sorting here is what lets Equals compare two bundles element by element.
            this.cards = cards.ArrayCopy();
            Array.Sort(this.cards);
        }
        
        public CardPointBundle(params TCardNo[] cards) : base()
        {
            // Each TCardNo is cast to int and used as an index into CardsCommon.cardNoToUCardNo.
            // Two different cards that map to the same TUCardNo both stay in the array as
            // duplicates.
            this.cards = Array.ConvertAll(cards, c => CardsCommon.cardNoToUCardNo[(int) c]);
            Array.Sort(this.cards);
        }

        public override string ToString()
        {
            return string.Join(" ", Array.ConvertAll(cards, x => x.ToString()));
        }
    }
    
    public class CardsBundle : CardsBundleGeneric<TCardNo>
    {
        public CardsBundle(params TCardNo[] cards) : base()
        {
            this.cards = cards.ArrayCopy();
            Array.Sort(this.cards);
        }
    }
    
    public class CardsBundleGeneric<T>
    {
        public T[] cards;

        public T this[int index]
        {
            get
            {
                // An out-of-range index is logged and yields default(T) rather than throwing.
                if (index < 0 || index >= cards.Length)
                {
                    PrettyLog.Error("Invalid index in cards bundle: {0}", index);
                    return default(T);
                }

                return cards[index];
            }
        }
        
        public CardsBundleGeneric(params T[] cards)
        {
            this.cards = cards.ArrayCopy();
            Array.Sort(this.cards);
        }

        public override bool Equals(object obj)
        {
            if (!(obj is CardsBundleGeneric<T>))
            {
                return false;
            }
            
            var another = (CardsBundleGeneric<T>) obj;
            // Both arrays are sorted, so a pairwise match means the same cards with the same
            // counts. Only the generic type is checked; the subclass is not.
            return cards.SequenceEqual(another.cards);
        }

        public override int GetHashCode()
        {
            // Only the length is hashed. This is consistent with Equals, because equal bundles
            // always have equal lengths, but every bundle of the same size shares one hash.
            return cards.Length;
        }

        public static bool operator ==(CardsBundleGeneric<T> a, CardsBundleGeneric<T> b)
        {
            // The casts to object compare references directly instead of calling this operator
            // again.
            if ((object) a == null)
            {
                // 如果 a 为 null，则当且仅当 b 也为 null 时，它们相等
                return (object) b == null;
            }

            // a 不为 null 而 b 为 null 时，它们不相等
            if ((object) b == null)
            {
                return false;
            }

            // 当且仅当 a 的 Equals 方法与 b.Equals 返回 true 时，相等
            return a.Equals(b);
        }

        public static bool operator !=(CardsBundleGeneric<T> a, CardsBundleGeneric<T> b)
        {
            return !(a == b);
        }

        public System.Collections.Generic.List<T> ToList()
        {
            return cards.ToList();
        }

        public bool isSameCards(T[] cards)
        {
            // The argument is wrapped in a new bundle, which sorts it, so the order of the passed
            // array does not matter.
            return this == new CardsBundleGeneric<T>(cards);
        }
        
        public bool Contains(T card)
        {
            return cards.Contains(card);
        }
    }
}

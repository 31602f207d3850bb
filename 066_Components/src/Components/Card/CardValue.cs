/*
 * Declares the contract for valuers that compute per-card values as cards are added to a list, the
 * CardValue triple they produce, and a MonoBehaviour base with a default ordering. The default
 * CompareValue sorts by group value, then face value, then transform instance id, each in
 * descending order. GuandanRuleContextModel only bundles delegates for card-combination queries
 * that are supplied elsewhere.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Components.Card;
using Nornerio.CoreData.StoredItem.Extends.GameAssistant;
using UnityEngine;

namespace Components.Card
{
    public interface ICardsValuer
    {
        bool AutoGroup { get; set; }
        void Caculate(CardListObject current, CardListObject add);

        int CompareValue(ICardObject x, ICardObject y);
    }

    public struct CardValue : IEqualityComparer<CardValue>
    {
        /// <summary>
        /// Sentinel with all three fields at -1; IsNone compares against it field by field.
        /// </summary>
        public static readonly CardValue None = new CardValue
        {
            faceValue = -1,
            groupId = -1,
            groupValue = -1
        };
        public int faceValue;
        public int groupId;
        public int groupValue;

        public override string ToString()
        {
            return $"[{faceValue},{groupId},{groupValue}]";
        }

        public bool IsNone => Equals(this, CardValue.None);

        /// <summary>
        /// Ignores the instance it is called on and compares the two arguments.
        /// </summary>
        public bool Equals(CardValue x, CardValue y)
        {
            return x.faceValue == y.faceValue && x.groupId == y.groupId && x.groupValue == y.groupValue;
        }

        public int GetHashCode(CardValue obj)
        {
            return HashCode.Combine(obj.faceValue, obj.groupId, obj.groupValue);
        }
    }

    public abstract class CardsValuer : MonoBehaviour, ICardsValuer
    {
        public bool AutoGroup
        {
            get => autoGroup;
            set => autoGroup = value;
        }

        [SerializeField] protected bool autoGroup;
        public abstract void Caculate(CardListObject current, CardListObject add);

        public virtual int CompareValue(ICardObject x, ICardObject y)
        {
            // Subtracting x from y puts higher values first. With x at group value 3 and y at 1, r
            // is -2 and x sorts first.
            int r = y.ValueInCards.groupValue - x.ValueInCards.groupValue;
            if (r == 0)
            {
                r = CompareValue(y.ValueInCards.faceValue, x.ValueInCards.faceValue);
            }

            if (r == 0)
            {
                // Instance ids break remaining ties, so equal cards still get a fixed order.
                r = y.transform.GetInstanceID() - x.transform.GetInstanceID();
            }
            return r;
        }

        /// <summary>
        /// Overridable to change how face values rank; the caller passes y first to get descending
        /// order.
        /// </summary>
        public virtual int CompareValue(int value1, int value2)
        {
            return value1 - value2;
        }
    }
    
    public class GuandanRuleContextModel
    {
        public delegate List<object> GetCombiValidCards(IEnumerable<object> handCards, clojure.lang.Keyword combiType);

        public Func<IEnumerable<ICardObject>, IEnumerable<object>> CardsToComb;
        public GetCombiValidCards CombiValidCards;
        public Func<ChinesePokerAI.TCardNo, bool> IsReplaceableCard;
        public Func<ChinesePokerAI.TCardNo, bool> IsLevelCard;
        public Func<GameAssistantFeatures> GetStraightFlushAssistant;
    }
}

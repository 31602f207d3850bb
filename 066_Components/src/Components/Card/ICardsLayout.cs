using UnityEngine;

namespace Components.Card
{
    /// <summary>
    /// 牌、座位无关
    /// </summary>
    public interface ICardsLayout<T>
    {
        /// <summary>
        /// 卡牌排序
        /// </summary>
        void Sort(T cards, T newCards);

        /// <summary>
        /// 计算卡牌转换（不进行实际的牌的transform计算）
        /// </summary>
        TransformData[] Calculate(T cards);
    }

    /// <summary>
    /// The layout of a card list, the form card areas and animations take.
    /// </summary>
    public interface ICardsLayout : ICardsLayout<CardListObject>
    {
    }

    /// <summary>
    /// Calculate only computes these values; applying them to transforms is up to the caller.
    /// </summary>
    public struct TransformData
    {
        public Vector3 position;

        public Quaternion rotation;

        public Vector3 scale;
    }
}

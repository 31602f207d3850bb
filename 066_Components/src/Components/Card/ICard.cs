/*
 * Read-only card exposing an integer value and an integer point.
 */
using UnityEngine;

namespace Components.Card
{
    public interface ICard
    {
        // 坐标
        int Value { get; }

        // 大小
        int Point { get; }
    }
}

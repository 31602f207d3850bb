/*
 * Minimal render view of a card: integer value, untyped context and color mode, all read-only.
 */
using UnityEngine;
using GameBase;

namespace Components.Card
{
    /// <summary>
    /// 渲染接口
    /// 渲染的最小单位，传递的是对象的引用
    /// </summary>
    public interface IRenderCard
    {
        int Value { get; }

        object CardContext { get; }

        CardColor ColorMode { get; }
    }
}

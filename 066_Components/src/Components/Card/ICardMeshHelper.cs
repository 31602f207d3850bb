/*
 * Card mesh helper that sets the render layer, reports bounds and card size, and renders any
 * IRenderCard target.
 */
using UnityEngine;

namespace Components.Card
{
    public interface ICardMeshHelper
    {
         // 设置层级
        void SetLayer(int layer);

        // 获取包围盒
        Bounds GetMeshBounds();

        // 获取卡牌实际大小
        Vector3 GetCardSize();

        // 渲染一张牌，卡牌对象本身也实现了自己的渲染接口
        void Render(IRenderCard target);
    }
}

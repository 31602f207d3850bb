/*
 * The default methods do nothing and report a zero size, so subclasses override the size, the
 * texture assignment and the visibility.
 */
using UnityEngine;

namespace Components.Portrait
{
    /// <summary>
    /// UI 中显示RenderTexture的方式多种多样，有RawImage，或者使用Mesh渲染等
    /// 我们抽象出一个基类，使用该组件的地方不必依赖某种具体的实现形式
    /// </summary>
    public class RenderTextureViewHandler : MonoBehaviour
    {
        public virtual Vector2Int GetRenderTextureSize()
        {
            return Vector2Int.zero;
        }

        public virtual void SetRenderTexture(RenderTexture renderTexture)
        {
        }

        public virtual void SetEnable(bool enable)
        {
        }
    }
}

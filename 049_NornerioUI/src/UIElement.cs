using System;
using Nornerio.UI.Unity;

namespace Nornerio.UI
{
    [Serializable]
    public class UIElement
    {
        /// <summary>
        /// Per-node layout state. The Children fields are reset and then rebuilt by each child's
        /// post-sync, so a parent must be prepared before its children and finished after them.
        /// </summary>
        public IUIEntity View;
        public PrefabType PrefabType;

        /// <summary>
        /// 作为 Group 时的安全半径, 参考 Inspector 中的测距线
        /// </summary>
        public float SafetyRadiusSelf;
        /// <summary>
        /// 自身是否有挂布局组件
        /// </summary>
        public bool HasLayoutGroupSelf;
        /// <summary>
        /// 是否渲染在 root, 被全屏视图使用. 当前 root 在上下文中预设, 暂时不能被压栈
        /// </summary>
        public bool IsRoot;

        /// <summary>
        /// 作为 Group 时的参考半径, 为最大的孩子的安全半径. 当子节点中有半径比较小的节点时, 假设该节点还是在后面有布局节点的 SafetyRadius 来兜底.
        /// 必须记录此属性, 兄弟视图处理时需要递归相下去.
        /// 此方法较易出问题, 因为遍历节点时需要先父后子.
        /// </summary>
        public float SafetyRadiusChildren;

        public bool HasTransparent3D =>
            PrefabType == PrefabType.Transparent3D || HasTransparent3DChild;

        /// <summary>
        /// 透明 3D 层的最小 z 值
        /// </summary>
        public float ZMinTransparent3D;
        /// <summary>
        /// 2.5D 层的最小 z 值
        /// </summary>
        public float ZMinUI;
        /// <summary>
        /// 2.5D 层的最大 z 值
        /// </summary>
        public float ZMaxUI;

        /// <summary>
        /// 挖空 UI 的实例
        /// </summary>
        public IUIEntity ShadowUnityUI;
        /// <summary>
        /// 孩子是否存在透明 3D
        /// </summary>
        public bool HasTransparent3DChild;
        /// <summary>
        /// 最近一个处理过的孩子节点
        /// </summary>
        public UIElement LastHandledChild;
        /// <summary>
        /// 被投影 Canvas 的实例
        /// </summary>
        public IUIEntity ShadowCanvas;

        public void ResetStateBeforePostSync()
        {
            SafetyRadiusChildren = 0;
            HasTransparent3DChild = false;
            LastHandledChild = null;
            ZMinTransparent3D = float.MaxValue;
            ZMinUI = float.MaxValue;
            ZMaxUI = 0;
        }
        
        public void SetDebugName(string name = null)
        {
            View.SetDebugName( name );
            if ( View is UnityView unityView ) unityView.SyncViewer( this );
        }
    }
}

/*
 * Forwards the model's `isLock` flag to the serialized scroll grid, locking or unlocking its
 * scrolling each time a model is applied.
 */
using System;
using Common.UI;
using UnityEngine;
using UnityEngine.Serialization;
using UnityEngine.UI;

namespace Components.Prop.View
{
    /// <summary>
    /// 道具快捷使用栏 逻辑处理
    /// </summary>
    public class PropShortcutBarLockView : ModelingViewInTime<PropShortcutBarLockView.Model>
    {
        [SerializeField]
        private Components.UI.ScrollGrid _scrollGrid;
        
        protected override void UpdateModel(Model model, ref float timeTaken)
        {
            _scrollGrid.LockScroll = model.isLock;
        }

        [Serializable]
        public class Model
        {
            public bool isLock;
        }
    }
}

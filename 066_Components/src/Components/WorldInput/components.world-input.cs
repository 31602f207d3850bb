/*
 * Defines world-input contracts. A select-status source is updated every frame and then queried
 * for phase, position and whether the pointer is over UI. Hover, click and drag listeners receive
 * Unity raycast hits plus an over-UI flag. For drags, StartDrag, DoDragging and StopDrag form a
 * sequence, and DoDragging is called once per frame in between.
 */
using UnityEngine;
namespace Components.WorldInput
{
    /// <summary>
    /// Null is 0, so a default SelectPhase reads as Null.
    /// </summary>
    public enum SelectPhase {
        Null,
        Begin,
        Selecting,
        End
    }
    public interface ISelectStatus {
        // -- 更新 -- //
        // 更新选中状态，相当于每一帧Update时判断
        void UpdateStatus();

        // -- 查询 -- //
        // 取得选中状态
        SelectPhase GetSelectPhase();
        // 当前选中位置
        Vector3 GetSelectPosition();

        // 是否启用
        bool HoverTestValid();

        // 是否因为安全考虑不点击UI区域
        bool IsSelectOverUI();

        // 开始选择时是否是在UI上
        bool IsSelectOverUIonSelectBegin();
    }
    public interface IHoverListener {
        /// <summary>
        /// The listener receives an IHoverListener as its own argument type.
        /// </summary>
        void OnHover( IHoverListener hl );
    }
    public interface IClickListener
    {
        // 参数isOverUI表示选中时是否在UI上
        bool OnClick(bool hitted, RaycastHit hit, bool isOverUI);
    }
    public interface IDragListener
    {
        // -- 拖放控制 -- //
        // 功能为SetCameraViewPos(MousePos)，按需调用
        bool StartDrag(Vector3 mousePos, Camera camera, RaycastHit hit, bool isOverUI);

        // 功能为SetCameraViewPos(MousePos)，每帧调用
        void DoDragging(Vector3 mousePos, RaycastHit hit, bool isOverUI);

        // 功能为设定EndPos，并调用SetCameraViewPos(MousePos)，按需调用
        bool StopDrag(Vector3 mousePos);
        // -- 查询 -- //
        bool IsDragging { get; }
        /// <summary>
        /// This is an int layer mask with one bit per Unity layer.
        /// </summary>
        int LayerMaskOnDragging { get; }
    }
}

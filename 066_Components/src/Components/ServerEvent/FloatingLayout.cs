/*
 * When a drag ends, the DraggableUI's Anchor becomes both the pivot and the anchors of this
 * RectTransform, so the bubble stays pinned to the corner it snapped to.
 */
using UnityEngine;
using Components.UI;

namespace Components.ServerEvent
{
/// <summary>
/// 气泡layout的抽象，拖拽结束时按 draggableUI 的锚点
/// 改变这个gameObject的pivot和锚点
/// </summary>
[RequireComponent(typeof(RectTransform))]
public class FloatingLayout : MonoBehaviour
{
	[SerializeField]
    DraggableUI draggableUI;

	RectTransform m_rectTf;
	RectTransform RectTf => m_rectTf ?? (m_rectTf = transform as RectTransform);

	public void OnDragEnd(TextAnchor anchor)
	{
		RectTf.pivot = draggableUI.Anchor;
		RectTf.anchorMin = RectTf.anchorMax = draggableUI.Anchor;
	}
}
}

/*
 * Pages a content RectTransform horizontally so that a group of groupUnitLength elements starts at
 * the left edge. UpdateScrollRectInfo stores the element rects and callbacks, then moves to the
 * group that contains the front item. Drags and the next and previous methods call SnapMove.
 * SnapMove checks bounds, calls beforeUpdate, tweens the content to the new group and reports the
 * group's first index through updateFocusElementIndex when the tween completes. The front and back
 * buttons show only when an earlier or later group exists.
 */
using System.Linq;
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;

namespace UI.Extensions
{
    [ExecuteInEditMode]
    public class ScrollSnap : MonoBehaviour, IBeginDragHandler, IEndDragHandler, IDragHandler
    {
        [SerializeField] private float moveDuration = 0.2f;

        [SerializeField] private RectTransform content;

        [SerializeField] private bool horizontal;
        [SerializeField] private bool vertical;

        [SerializeField] private int space;

        [SerializeField] private GameObject frontButton;
        [SerializeField] private GameObject backButton;

        private System.Action _beforeUpdate;
        private System.Action<int> _updateFocusElementIndex;
        private Rect[] _elementsLengths;
        private int _firstItemIndexInGroup;
        private int _groupUnitLength;
        private Tweener _moveTweener;

        public void UpdateScrollRectInfo(Rect[] elementsLengths, int groupUnitLength, int frontItemIndex,
            System.Action beforeUpdate, System.Action<int> updateFocusElementIndex)
        {
            _beforeUpdate = beforeUpdate;
            _updateFocusElementIndex = updateFocusElementIndex;
            _elementsLengths = elementsLengths;
            _groupUnitLength = groupUnitLength;
            // Integer division rounds down to the start of the group: with groups of 4, front
            // index 6 gives 4.
            SetLocalPosition((frontItemIndex / _groupUnitLength) * _groupUnitLength);
            UpdateBtnVisible();
        }

        private void SetLocalPosition(int firstItemIndexInGroup, System.Action moveCompleteAction = null)
        {
            _firstItemIndexInGroup = firstItemIndexInGroup;
            // The offset is the summed widths of all earlier elements plus one space per element.
            // Four 100-wide elements with space 10 give 440, so the content moves to x = −440 and
            // keeps its y.
            var totalDeltaLength = _elementsLengths.Take(firstItemIndexInGroup).Sum(r => r.width) +
                                   firstItemIndexInGroup * space;
            var targetPos = new Vector3(-totalDeltaLength, content.localPosition.y);
            _moveTweener?.Kill();
            _moveTweener = content.DOLocalMove(targetPos, moveDuration);
            _moveTweener.OnComplete(() => moveCompleteAction?.Invoke()).SetId(this);
        }

        private Vector2 _beginDragPos;

        public void OnBeginDrag(PointerEventData eventData)
        {
            _beginDragPos = eventData.position;
        }

        public void OnEndDrag(PointerEventData eventData)
        {
            // Only the enabled axes count. With horizontal only, a drag from (300, 100) to (200,
            // 150) gives (−100, 0) and a sum of −100, so the negative direction pages to the next
            // group.
            Vector2 filterHorizontal = new Vector2(horizontal ? 1 : 0, vertical ? 1 : 0);
            var dragDelta = eventData.position - _beginDragPos;
            dragDelta *= filterHorizontal;
            var sum = dragDelta.x + dragDelta.y;
            // Drags of about one pixel or less are ignored.
            if (dragDelta.SqrMagnitude() > 1)
            {
                SnapMove(sum < 0);
            }

            _beginDragPos = Vector2.zero;
        }

        public void SnapMoveToNext()
        {
            SnapMove(true);
        }

        public void SnapMoveToBefore()
        {
            SnapMove(false);
        }

        private void SnapMove(bool moveToNextGroup)
        {
            var nextItemIndexInGroup =
                _firstItemIndexInGroup + (moveToNextGroup ? _groupUnitLength : -_groupUnitLength);
            // With 10 elements and groups of 4, group starts go 0, 4, 8; 12 is out of range, so
            // the move is refused and no callback runs.
            if (nextItemIndexInGroup < 0 || nextItemIndexInGroup >= _elementsLengths.Length)
            {
                return;
            }

            _beforeUpdate?.Invoke();
            SetLocalPosition(nextItemIndexInGroup,
                () => { _updateFocusElementIndex?.Invoke(_firstItemIndexInGroup); });
            UpdateBtnVisible();
        }

        private void UpdateBtnVisible()
        {
            frontButton.SetActive(_firstItemIndexInGroup != 0);
            // The back button shows while a later group exists: at start 8 with 10 elements, 8 + 4
            // is not below 10, so it hides.
            backButton.SetActive(_firstItemIndexInGroup + _groupUnitLength < _elementsLengths.Length);
        }

        public void OnDrag(PointerEventData eventData)
        {
        }
    }
}

/*
 * Snaps a vertically scrolling grid so that a row boundary lines up once a fling slows down. While
 * no drag is in progress, Update watches the ScrollRect's vertical velocity. When that velocity is
 * nonzero but no faster than scrollSpeedStopAndSnap, it stops the scroll and tweens the grid's
 * transform to the nearest multiple of the row pitch. The drag handlers only set the flag that
 * suspends this, and Reset cancels any tween and puts the content back at the origin.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Prop.SeedShowcase
{
    public class ShowcaseScrollSnap : MonoBehaviour, IBeginDragHandler, IEndDragHandler, IDragHandler
    {
        [SerializeField] private ScrollRect scrollRect;

        [SerializeField] private GridLayoutGroup contentLayoutGroup;

        [SerializeField, Header("滚动速度小于此指后自动吸附")]
        private float scrollSpeedStopAndSnap = 100;

        [SerializeField, Header("自动吸附时补间动画时间")]
        private float autoSnapMoveDuration = 0.1f;

        private bool isPointerStay;

        private Tweener _tweener;

        private void Update()
        {
            if (isPointerStay)
            {
                return;
            }

            if (scrollRect.velocity.y == 0)
            {
                return;
            }

            if (Mathf.Abs(scrollRect.velocity.y) > scrollSpeedStopAndSnap)
            {
                return;
            }

            // Zeroing the velocity ends the ScrollRect's inertia, so later frames return at the
            // zero check and the snap tween starts only once per slowdown.
            scrollRect.velocity = Vector2.zero;
            AmendContentPosition();
        }

        private void AmendContentPosition()
        {
            var localPosition = contentLayoutGroup.transform.localPosition;
            var cellHeight = contentLayoutGroup.cellSize.y + contentLayoutGroup.spacing.y;
            // Row pitch is cell height plus vertical spacing. With 200 + 20 = 220, y = 500 leaves
            // 60, which is under half, so the target is 440; y = 600 leaves 160, so the target is
            // 600 + 220 − 160 = 660.
            var elementYInnerCell = localPosition.y % cellHeight;
            Vector3 target;
            if (elementYInnerCell < cellHeight / 2)
            {
                target = new Vector3(localPosition.x, localPosition.y - elementYInnerCell, localPosition.z);
            }
            else
            {
                target = new Vector3(localPosition.x, localPosition.y + cellHeight - elementYInnerCell,
                    localPosition.z);
            }
            
            // The earlier tween is killed so two moves never drive the same transform at once.
            _tweener?.Kill();
            _tweener = contentLayoutGroup.transform.DOLocalMove(target, autoSnapMoveDuration);
            _tweener.SetId(this);
        }

        public void Reset()
        {
            scrollRect.velocity = Vector2.zero;
            // The tween is killed before the position is set, so a running snap cannot move the
            // content away from zero afterwards.
            _tweener?.Kill();
            contentLayoutGroup.transform.localPosition = Vector3.zero;
        }

        public void OnBeginDrag(PointerEventData eventData)
        {
            isPointerStay = true;
        }

        public void OnEndDrag(PointerEventData eventData)
        {
            isPointerStay = false;
        }

        public void OnDrag(PointerEventData eventData)
        {
        }
    }
}

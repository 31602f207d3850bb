/*
 * Moves a cursor along one axis of a reference rect in proportion to a 0..1 value. The clamped
 * percentage times the rect's width (moveX) or height becomes the cursor's local x or y, and the
 * other coordinates stay unchanged. TestUpdateCursor runs this with the inspector's
 * testPercentage.
 */
using Cheers;
using UnityEngine;

namespace Components.UI.Progress
{
    public class PercentPosition : MonoBehaviour
    {
        [SerializeField] RectTransform denominatorTrf;
        [SerializeField] Transform cursorTrf;
        [SerializeField] private bool moveX;

        public void UpdateCursorPos(float percentage)
        {
            // Out-of-range input is clamped, so 1.3 acts as 1 and -0.2 acts as 0.
            if (percentage < 0)
                percentage = 0;
            else if (percentage > 1)
                percentage = 1;
            
            var denominator = moveX ? denominatorTrf.rect.width : denominatorTrf.rect.height;
            if (moveX)
            {
                // For example, 0.25 on a 400-wide rect sets local x to 100.
                cursorTrf.localPosition = new Vector3(percentage * denominator, cursorTrf.localPosition.y, cursorTrf.localPosition.z);
            }
            else
            {
                cursorTrf.localPosition = new Vector3(cursorTrf.localPosition.x, percentage * denominator, cursorTrf.localPosition.z);
            }
        }

        [SerializeField] private float testPercentage = 0.5f;

        [ClickMe]
        public void TestUpdateCursor()
        {
            UpdateCursorPos(testPercentage);
        }
    }
}

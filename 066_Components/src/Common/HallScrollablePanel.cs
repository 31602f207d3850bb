/*
 * Scrolls a panel so that a chosen stop transform ends up where the panel itself stood at Start.
 * At Start it can first lay out the stops in a row or column. It then mirrors each stop's world
 * position about the panel's position, giving the panel position that brings that stop to the
 * panel's original spot. It jumps to StartStopIndex without animation. ScrollTo tweens to the
 * cached positions, so it relies on Start having built them.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace Common
{
    public class HallScrollablePanel : MonoBehaviour
    {
        public int StartStopIndex;
        public Transform[] ScrollingStops;
        public float ScrollDuration = 1f;
        public AutoLayoutOrientation autoLayout = AutoLayoutOrientation.Horizontal;

        public enum AutoLayoutOrientation
        {
            None,
            Horizontal,
            Vertical
        }

        private Vector3[] stopPositions;

        void Start()
        {
            AutoLayout();

            stopPositions = new Vector3[ScrollingStops.Length];
            for (int i = 0; i < stopPositions.Length; i++)
            {
                // Example: with the panel at (0,0,0) and a stop at (300,0,0), the result is
                // (-300,0,0); moving the panel there shifts the stop by -300 onto (0,0,0).
                // Positions are captured once, after AutoLayout, so later moves of the stops are
                // not seen.
                stopPositions[i] = transform.position - (ScrollingStops[i].position - transform.position);
            }

            ScrollTo(StartStopIndex, false);
        }

        public void ScrollTo(int stopIndex, bool isAnim = true)
        {
            if (stopIndex < 0 || stopIndex >= ScrollingStops.Length)
            {
                DebugWrapper.LogErrorFormat("Invalid scrolling stopIndex: {0}", stopIndex);
                return;
            }

            var destination = stopPositions[stopIndex];

            // A duration of zero makes the tween finish at once, which Start uses for the initial
            // jump.
            transform.DOMove(destination, isAnim ? ScrollDuration : 0).SetEase(Ease.InOutCubic);
        }

        private void AutoLayout()
        {
            if(autoLayout == AutoLayoutOrientation.None)
            {
                return;
            }

            RectTransform pointTransform = null;

            foreach (var item in ScrollingStops)
            {
                // A Transform that is not a RectTransform yields null here.
                RectTransform rectTransform = item as RectTransform;

                // The first stop keeps its position; pointTransform only records that an earlier
                // stop has been seen.
                if (pointTransform != null)
                {
                    if (autoLayout == AutoLayoutOrientation.Horizontal)
                    {
                        // The offset is one of this stop's own widths from its own anchor; it is
                        // not added to the previous stop's position.
                        rectTransform.anchoredPosition = Vector3.right * rectTransform.rect.width;
                    }
                    else if (autoLayout == AutoLayoutOrientation.Vertical)
                    {
                        rectTransform.anchoredPosition = Vector3.down *  rectTransform.rect.height;
                    }
                }

                pointTransform = rectTransform;
            }
        }
    }
}

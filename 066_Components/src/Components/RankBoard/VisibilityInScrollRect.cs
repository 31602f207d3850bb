/*
 * Shows target only while detectRect lies fully inside the scroll view's viewport. It rechecks on
 * every scroll and whenever UpdateVisibility is called from outside. The scroll listener added in
 * Awake is removed in OnDestroy.
 */
using Components.DataCenter;
using UnityEngine;
using UnityEngine.UI;

namespace Components.RankBoard
{
    public class VisibilityInScrollRect : MonoBehaviour
    {
        [SerializeField] private ScrollRect scrollRect;
        [SerializeField] private RectTransform detectRect;
        [SerializeField] private GameObject target;

        private RectTransform viewPort;
        
        private void Awake()
        {
            scrollRect.onValueChanged.AddListener(UpdateVisibility);
            
            viewPort = scrollRect.viewport;
        }

        private void OnDestroy()
        {
            scrollRect.onValueChanged.RemoveListener(UpdateVisibility);
        }

        public void UpdateVisibility() => UpdateVisibility(Vector2.zero);
        
        /// <summary>
        /// The scroll value is ignored; visibility depends only on where the rectangles are placed
        /// now.
        /// </summary>
        private void UpdateVisibility(Vector2 scrollValue)
        {
            target.SetActive(IsContainsRect(viewPort, detectRect));
        }

        private bool IsContainsRect(RectTransform big, RectTransform small)
        {
            Vector3[] corners = new Vector3[4];
            small.GetWorldCorners(corners);

            // A single corner outside the viewport makes the result false, so a partly visible
            // detectRect hides target.
            foreach (var corner in corners)
            {
                if (!RectTransformUtility.RectangleContainsScreenPoint(big, corner))
                    return false;
            }
            
            return true;
        }
    }
}

/*
 * Spawns the SelectPlayerModelingView prefab under the root canvas and places it 150 px right of
 * and 100 px below the canvas's top-left corner.
 */
using Components.UI.PlayerList;
using UnityEngine;

namespace Components.Test
{
    public class TestPlayerList : MonoBehaviour
    {
        [SerializeField]
        SelectPlayerModelingView prefab;
        public void OnClickTest()
        {
            var list = Instantiate(prefab, transform.GetRootCanvas().transform, false);
            var rect = list.GetComponent<RectTransform>();
            // Vector2.up is (0,1), which puts the anchors and pivot at the top-left, so the
            // following anchoredPosition is measured from that corner.
            rect.anchorMin
                = rect.anchorMax
                    = rect.pivot
                        = Vector2.up;
            rect.anchoredPosition = new Vector2(150, -100);
        }
    }
}

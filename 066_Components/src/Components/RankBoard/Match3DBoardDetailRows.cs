/*
 * Builds a scrolling list of detail rows from nested cell sequences, registering each row's 3D
 * masks with the scroll container. After one fixed update it refreshes the masks and sets up edge
 * snapping. It also wires a go-to-top button whose visibility follows the scroll position.
 */
using System.Collections.Generic;
using Components.Prop.Extension;
using Components.UI;
using UnityEngine;
using UnityEngine.Networking;
using ViewComponents.Async;
using ViewComponents.Runtime.Script.Prop.ScrollEdgeSnap;

namespace Components.RankBoard
{
    public class Match3DBoardDetailRows:MonoBehaviour
    {
        [SerializeField] private Transform root;
        [SerializeField] private Match3DBoardDetailRow rowPrefab;
        [SerializeField] private ScrollRectContainer scrollRectContainer;
        [SerializeField] private ScrollEdgeSnap scrollEdgeSnap;
        [SerializeField] private FlagView topBtn;
        public async void Show(IEnumerable<IEnumerable<Match3DBoardDetailCell.Model>> cells)
        {
            root.DestroyAllChildren();
            scrollRectContainer.Clear();
            if (cells != null)
            {
                foreach(var row in cells){
                    var r = Instantiate(rowPrefab, root);
                    r.Show(row);
                    r.ScrollRect3DMasks?.ForEach(scrollRectContainer.AddScrollRect3DMask);
                }    
                await new WaitForFixedUpdate();
                scrollRectContainer.Update3DMasks();
                scrollEdgeSnap.Setup(true);
                topBtn.SetSingleListener(() =>
                {
                    ScrollTo(0);
                    GA.Report(GADesigns.MatchClickNewGoToTop);
                });
                scrollRectContainer.scrollRect.onValueChanged.AddListener(v =>
                {
                    // The button shows only when the vertical scrollbar is active and the view is
                    // below the top, since a normalized y of 1 is the top.
                    topBtn.Show(scrollRectContainer.scrollRect.verticalScrollbar.gameObject.activeSelf&&v.y<0.99f);
                });
            }
            
        }

        public void ScrollTo(float y)
        {
            // Takes y measured from the top: 0 scrolls to the top, and 0.25 sets the normalized
            // position to 0.75.
            scrollRectContainer.scrollRect.verticalNormalizedPosition = 1 - y;
        }
    }
}

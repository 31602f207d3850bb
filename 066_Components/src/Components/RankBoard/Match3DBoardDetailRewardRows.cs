/*
 * Builds a scrolling list of reward tier rows, pairing cells[i] with title[i] up to the length of
 * the shorter array. It then resets the scroll to the top and refreshes the 3D masks and edge
 * snapping.
 */
using System;
using Components.UI;
using UnityEngine;
using UnityEngine.Networking;
using ViewComponents.Async;
using ViewComponents.Runtime.Script.Prop.ScrollEdgeSnap;

namespace Components.RankBoard
{
    public class Match3DBoardDetailRewardRows:MonoBehaviour
    {
        [SerializeField] private Transform root;
        [SerializeField] private Match3DBoardDetailRewardRow rowPrefab;
        [SerializeField] private ScrollRectContainer scrollRectContainer;
        [SerializeField] private ScrollEdgeSnap scrollEdgeSnap;
        public async void Show(Match3DBoardDetailCell.Model[][] cells,string[] title)
        {
            root.DestroyAllChildren();
            // Old rows and registered masks are cleared before rebuilding; null input leaves the
            // list empty.
            scrollRectContainer.Clear();
            if (cells != null && title != null)
            {
                for (var i = 0; i < cells.Length && i < title.Length; ++i)
                {
                    Instantiate(rowPrefab, root).Show(cells[i],title[i],scrollRectContainer.AddScrollRect3DMask);
                }
                scrollRectContainer.scrollRect.normalizedPosition = new Vector2(0, 1);
                // Mask refresh and snap setup wait one fixed update after the rows are created.
                await new WaitForFixedUpdate();
                scrollRectContainer.Update3DMasks();
                scrollEdgeSnap.Setup(true);
            }
            
        }
    }
}

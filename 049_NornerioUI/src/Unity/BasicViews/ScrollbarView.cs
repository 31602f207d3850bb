/*
 * Holds the scrollbar's background, handle and sliding area for ScrollViewSyncer.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Nornerio.UI.Unity.BasicViews
{
    public class ScrollbarView : APrefabView
    {
        public ImageView image;
        public ImageView handle;
        public RectTransform slidingArea;
    }
}

/*
 * Keeps a static set of enabled HoleImages so that, when a Hole's stencil changes, only images
 * sharing its StencilId recalculate their masking, which reruns their material selection.
 * GetStencilDepth counts active masking Holes on a transform's ancestors.
 */
using System.Collections.Generic;

namespace Components.UI
{
    using UnityEngine;
    using UnityEngine.EventSystems;
    
    /// <summary>
    /// Utilities for managing Holes and HoleImages.
    /// </summary>
    public class HoleUtilities
    {
        private static HashSet<HoleImage> s_holeImages = new HashSet<HoleImage>();
        /// <summary>
        /// Notifies all hole images that the stencile buffer for their stencile id has changed.
        /// </summary>
        public static void NotifyStencilStateChanged(Hole hole)
        {
            foreach (var holeImage in s_holeImages)
            {
                if(holeImage.StencilId == hole.StencilId)
                    holeImage.RecalculateMasking();
            }
        }

        public static void RegisterHole(Hole hole)
        {
        }

        public static void RegisterHoleImage(HoleImage holeImage)
        {
            PrettyLog.Log("RegisterHoleImage: {0}",holeImage.StencilId);
            // Duplicate registrations and unregistering an absent image change nothing.
            if (!s_holeImages.Contains(holeImage))
            {
                s_holeImages.Add(holeImage);
            }
            
        }

        public static void UnregisterHoleImage(HoleImage holeImage)
        {
            PrettyLog.Log("UnregisterHoleImage: {0}",holeImage.StencilId);
            if (s_holeImages.Contains(holeImage))
            {
                s_holeImages.Remove(holeImage);
            }
        }

        /// <summary>
        /// Gets the number of active holes for this stencile, between the transform to stopafter.
        /// </summary>
        public static int GetStencilDepth(Transform transform, Transform stopAfter)
        {
            // Returns 0 when transform is stopAfter. Otherwise the walk starts at the parent, so
            // the transform's own Holes are never counted.
            int depth = 0;
            if (transform == stopAfter)
            {
                return depth;
            }

            List<Hole> list = new List<Hole>();
            Transform parent = transform.parent;
            while (parent != null)
            {
                parent.GetComponents(list);
                for (int i = 0; i < list.Count; i++)
                {
                    // Each ancestor adds at most one, however many qualifying Holes it carries.
                    if (list[i] != null && list[i].MaskEnabled() && list[i].graphic.IsActive())
                    {
                        depth++;
                        break;
                    }
                }

                // stopAfter itself is counted before the walk stops, and if it is not an ancestor
                // the walk runs to the root. For example, parents A (active hole), B (none), then
                // stopAfter C (active hole) give 2.
                if (parent == stopAfter)
                {
                    break;
                }

                parent = parent.parent;
            }

            return depth;
        }
    }
}

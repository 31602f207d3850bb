/*
 * Implements the engine adapter for UnityView, so shared UI code can create, parent, lay out,
 * reorder and destroy views through Unity transforms and game objects. Every method reaches Unity
 * through the view's Comp component. Instantiate handles addressable prefabs separately.
 * SyncLayout applies a data map to either a RectTransform or a plain Transform.
 */
using System;
using Nornerio.UI.Unity.Addressable;
using Nornerio.UI.Unity.Components;
using UnityEngine;
using static Nornerio.ClojureTool.ClojureObjectConverter;

namespace Nornerio.UI.Unity
{
    public class UnityAdapter : IEngineAdapter<UnityView>
    {
        public int GetSiblingIndex(UnityView view)
        {
            var ele = view?.Comp;
            // A null view, or a view without a component, gives -1 instead of an index.
            if (ele == null) return -1;

            return ele.transform.GetSiblingIndex();
        }

        public UnityView Instantiate(UnityView prefab, UnityView parentView, int siblingIndex)
        {
            UnityView newView;
            // Addressable prefabs create their own instance under the parent instead of going
            // through Object.Instantiate.
            if (prefab is AddressablePrefabView apv)
            {
                newView =  apv.Instantiate(parentView);
            }
            else
            {
                newView = new UnityView()
                {
                    Comp = UnityEngine.Object.Instantiate(prefab.Comp, parentView?.Comp.transform, false)
                };
            }

            // A negative index keeps the place Unity assigns, which for a parented copy is after
            // its existing siblings.
            if (siblingIndex >= 0)
            {
                newView.Comp.transform.SetSiblingIndex(siblingIndex);
            }

            return newView;
        }

        public void SetParent(UnityView view, UnityView parentView)
        {
            view.Comp.transform.SetParent(parentView.Comp.transform, false);
        }

        public void Destroy(UnityView view)
        {
            UnityEngine.Object.Destroy(view.Comp.gameObject);
        }

        public bool SyncLayout(object data, UnityView view)
        {
            view.Comp.ID = data.Get(UIField.ID);
            var tr = view.Comp.transform;
            var rectTr = tr as RectTransform;
            // A RectTransform gets both rect and layout group updates, and the layout result is
            // returned. A plain Transform gets only a transform update and returns false.
            if (rectTr != null)
            {
                TransformComponents.UpdateRectTransform(rectTr, data);
                return TransformComponents.UpdateLayoutGroup(rectTr, data);
            }

            TransformComponents.UpdateTransform(tr, data);
            return false;
        }

        public void SetZ(UnityView view, float z)
        {
            TransformComponents.SetZ(view.Comp.transform, z);
        }

        public int GetChildCount(UnityView view)
        {
            var ele = view.Comp;
            return ele.transform.childCount;
        }

        public bool IsChildOf(UnityView view, UnityView parentView, int childIndex)
        {
            // Transform.GetChild throws if childIndex is outside the parent's child range.
            return parentView.Comp.transform.GetChild(childIndex) == view.Comp.transform;
        }

        public void SetActive(UnityView view, bool active)
        {
            view.Comp.gameObject.SetActive(active);
        }

        public float GetScale(UnityView ele)
        {
            var scale = ele.Comp.transform.localScale;
            // Reduces the 3D scale to its largest axis; for example, (1, 2, 0.5) gives 2.
            return Math.Max(Math.Max(scale.x, scale.y), scale.z);
        }
    }
}

/*
 * Extension helpers that turn a Clojure-style data map into Unity transform, rect transform and
 * layout component settings. ToTransformValue reads position, rotation and scale from the map.
 * Missing keys fall back either to defaults or to a given transform's current values, and
 * SetTransform or SetWorldTransform writes the result back. UpdateRectTransform handles anchors,
 * pivot, size, anchored position and rotation the same way. Its fill flag chooses between
 * resetting missing keys and keeping the rect's current values. UpdateLayoutGroup derives a layout
 * strategy from the child-layout and size-relation keywords, then adds, replaces or removes the
 * LayoutGroup, ContentSizeFitter and LayoutElement components to match.
 */
using System;
using clojure.lang;
using Unity.Mathematics;
using UnityEngine;
using UnityEngine.UI;
using Nornerio.ClojureTool;

namespace Nornerio.UI.Unity.Components
{
    public static class TransformComponents
    {
        /// <summary>
        /// Builds a transform value in which each missing key takes its identity default: position
        /// zero, Euler rotation zero and scale one. The quaternion is built from the same Euler
        /// angles, so both rotation forms agree.
        /// </summary>
        public static TransformValue ToTransformValue(this object data)
        {
            var rotationVal = ClojureObjectConverter.Get(data, UIField.Rotation);
            var eulerRotation = rotationVal == null ? Vector3.zero : DataConverter.CastVector3(rotationVal);
            var posVal = ClojureObjectConverter.Get(data, UIField.Position);
            var value = new TransformValue
            {
                Position = posVal == null ? Vector3.zero : DataConverter.CastVector3(posVal),
                Rotation = eulerRotation,
                Quaternion = Quaternion.Euler(eulerRotation)
            };
            var scaleVal = ClojureObjectConverter.Get(data, UIField.Scale);
            value.Scale = scaleVal == null ? Vector3.one : ToScaleVector(scaleVal);
            return value;
        }

        /// <summary>
        /// Works like the other overload, except that missing keys keep the transform's current
        /// values, read in local or world space according to local. Scale falls back to localScale
        /// in both modes.
        /// </summary>
        public static TransformValue ToTransformValue(this object data, Transform tr, bool local = true)
        {
            var rotationVal = ClojureObjectConverter.Get(data, UIField.Rotation);
            // Kept nullable so a missing rotation can be told apart from an explicit zero
            // rotation.
            var eulerRotation = rotationVal == null ? null : (Vector3?)DataConverter.CastVector3(rotationVal);
            var value = new TransformValue();
            var posVal = ClojureObjectConverter.Get(data, UIField.Position);
            value.Position = posVal == null ? (local ? tr.localPosition : tr.position) : DataConverter.CastVector3(posVal);
            value.Rotation = eulerRotation ?? (local ? tr.localEulerAngles : tr.eulerAngles);
            // A given rotation is rebuilt into a quaternion. Without one, the transform's existing
            // quaternion is copied as is rather than being re-derived from its Euler angles.
            value.Quaternion = eulerRotation.HasValue ? Quaternion.Euler(eulerRotation.Value) : (local ? tr.localRotation : tr.rotation);
            var scaleVal = ClojureObjectConverter.Get(data, UIField.Scale);
            value.Scale = scaleVal == null ? tr.localScale : ToScaleVector(scaleVal);
            return value;
        }

        /// <summary>
        /// Snapshots local position, both rotation forms and local scale; SetTransform writes such
        /// a value back.
        /// </summary>
        public static TransformValue GetTransform(this Transform target)
        {
            return new TransformValue
            {
                Position = target.localPosition,
                Quaternion = target.localRotation,
                Rotation = target.localEulerAngles,
                Scale = target.localScale
            };
        }

        /// <summary>
        /// Only the Quaternion is written and the Euler Rotation field is ignored, so the
        /// quaternion must already hold the wanted rotation.
        /// </summary>
        public static void SetTransform(this TransformValue nowVal, Transform tr)
        {
            tr.localPosition = nowVal.Position;
            tr.localRotation = nowVal.Quaternion;
            tr.localScale = nowVal.Scale;
        }

        /// <summary>
        /// World-space snapshot; scale is still localScale, matching what SetWorldTransform writes
        /// back.
        /// </summary>
        public static TransformValue GetWorldTransform(this Transform target)
        {
            return new TransformValue
            {
                Position = target.position,
                Quaternion = target.rotation,
                Rotation = target.eulerAngles,
                Scale = target.localScale
            };
        }

        /// <summary>
        /// Sets world position and rotation, but Scale goes to localScale, so under a scaled parent
        /// the visible size differs from Scale.
        /// </summary>
        public static void SetWorldTransform(this TransformValue v, Transform tr)
        {
            tr.position = v.Position;
            tr.rotation = v.Quaternion;
            tr.localScale = v.Scale;
        }

        #region Update

        /// <summary>
        /// With fill, missing keys reset to defaults; without it, they keep the transform's current
        /// local values. Example: data holding only a position, with fill false, moves the object
        /// and leaves its rotation and scale as they were.
        /// </summary>
        public static void UpdateTransform(this Transform transform, object data, bool fill = true)
        {
            var tv = fill ? data.ToTransformValue() : data.ToTransformValue(transform);
            tv.SetTransform(transform);
        }

        /// <summary>
        /// fill works as in UpdateTransform. With true, each missing key resets: anchors stretch,
        /// the pivot is centred, size and position are zero and rotation is identity. With false,
        /// the rect keeps its current value.
        /// </summary>
        public static void UpdateRectTransform(this RectTransform rect, object data, bool fill = true)
        {
            var anchorData = ClojureObjectConverter.Get(data, UIField.Anchor);
            // An anchor value is cast to four numbers, with -1 in all four as the fallback, and
            // split by ToAnchor. Without an anchor, fill stretches the rect over the whole parent,
            // (0,0) to (1,1).
            var (aMin, aMax) = anchorData != null
                ? DataConverter.CastVector4(anchorData,
                    new Vector4(-1, -1, -1, -1)).ToAnchor()
                : fill
                    ? (Vector2.zero, Vector2.one)
                    : (rect.anchorMin, rect.anchorMax);
            // sizeDelta and anchoredPosition set below are measured relative to these anchors.
            rect.anchorMin = aMin;
            rect.anchorMax = aMax;
            rect.pivot = DataConverter.CastVector2(ClojureObjectConverter.Get(data, UIField.Pivot),
                fill ? new Vector2(0.5f, 0.5f) : rect.pivot);
            rect.sizeDelta =
                DataConverter.CastVector2(ClojureObjectConverter.Get(data, UIField.Size), fill ? default : rect.sizeDelta);
            rect.anchoredPosition =
                DataConverter.CastVector2(ClojureObjectConverter.Get(data, UIField.Position), fill ? default : rect.anchoredPosition);
            var localRotationData = ClojureObjectConverter.Get(data, UIField.Rotation);
            // A given rotation is read as Euler degrees. Without one, fill resets to identity and
            // no-fill keeps the current rotation.
            rect.localRotation = localRotationData == null
                ? fill ? Quaternion.identity : rect.localRotation
                : localRotationData.ToQuaternion();
        }

        /// <summary>
        /// Runs three syncs in order: the layout group, the content size fitter, then the
        /// LayoutElement ignore flag, which defaults to false. Returns whether a layout group is
        /// left on the object.
        /// </summary>
        internal static bool UpdateLayoutGroup(this RectTransform transform, object data)
        {
            var (groupType, vhControl, sizeType) = data.ToLayoutStrategy();
            var hasGroup = SyncLayoutGroup(data, transform, groupType, vhControl);
            SyncFitter(transform, sizeType);
            SyncLayoutElement(transform, ClojureObjectConverter.CastBool(ClojureObjectConverter.Get(data, UIField.IgnoreLayout), false));
            return hasGroup;
        }

        /// <summary>
        /// Changes only local z. localPosition returns a copy, so the edited vector must be
        /// assigned back whole.
        /// </summary>
        internal static void SetZ(this Transform transform, float z)
        {
            var p = transform.localPosition;
            p.z = z;
            transform.localPosition = p;
        }

        #endregion

        #region Value made

        /// <summary>
        /// A vector or float array sets each axis on its own. Any other value is cast to one float
        /// used for all three axes, with 1 as the fallback. Example: 2 gives (2,2,2).
        /// </summary>
        public static Vector3 ToScaleVector(this object scale) =>
            scale is IPersistentVector || scale is float[]
                ? DataConverter.CastVector3(scale)
                : new Vector3(
                    ClojureObjectConverter.CastFloat(scale, 1),
                    ClojureObjectConverter.CastFloat(scale, 1),
                    ClojureObjectConverter.CastFloat(scale, 1)
                );

        private static Quaternion ToQuaternion(this object eulerRotation) =>
            Quaternion.Euler(
                DataConverter.CastVector3(eulerRotation));

        /// <summary>
        /// Decodes an anchor where negative numbers mean unset. If z and w are both non-negative,
        /// (x,y) is anchorMin and (z,w) is anchorMax. Otherwise a non-negative (x,y) serves as
        /// both, a point anchor, and a negative x or y gives full stretch. Example: (0.5,1,-1,-1)
        /// gives min = max = (0.5,1), and (-1,-1,-1,-1) gives (0,0) to (1,1).
        /// </summary>
        private static (Vector2 mi, Vector2 ma) ToAnchor(this Vector4 vec)
        {
            var fVec = new Vector2(vec.x, vec.y);
            if (vec.z >= 0 && vec.w >= 0)
            {
                return (fVec, new Vector2(vec.z, vec.w));
            }

            return fVec.x < 0 || fVec.y < 0 ? (Vector2.zero, Vector2.one) : (fVec, fVec);
        }

        /// <summary>
        /// Which axes a ContentSizeFitter sizes to the content's minimum; None means no fitter is
        /// kept.
        /// </summary>
        private enum LayoutFitterType
        {
            None,
            Vertical,
            Horizon,
            HorizonAndVertical
        }

        /// <summary>
        /// Maps the child-layout and size-relation keywords to a group type, four child flags and a
        /// fitter mode. A missing or free layout gives no group. For vertical and horizontal
        /// layouts, raw-size sets no flags and extend-child sets all four. extend-spacing sets only
        /// the two force-expand flags, and extend-parent adds a fitter on the layout axis. Grid
        /// uses no flags and accepts only raw-size or extend-parent, which fits both axes. Any
        /// other keyword throws.
        /// </summary>
        private static (Type groupType, bool4 vhExpand, LayoutFitterType fitterType) ToLayoutStrategy(this object data)
        {
            var layout = ClojureObjectConverter.CastKeyword(ClojureObjectConverter.Get(data, UIField.ChildLayout))?.Name;
            var sizeRelation = ClojureObjectConverter.CastKeyword(ClojureObjectConverter.Get(data, UIField.SizeRelation))?.Name;
            var vhControl = new bool4();
            Type type = null;
            var contentMode = LayoutFitterType.None;
            switch (layout)
            {
                case null:
                case "free":
                    break;
                case "vertical":
                case "horizon":
                    type = layout == "vertical" ? typeof(VerticalLayoutGroup) : typeof(HorizontalLayoutGroup);
                    switch (sizeRelation)
                    {
                        case null:
                        case "raw-size":
                            vhControl = new bool4(false);
                            break;
                        case "extend-child":
                            vhControl = new bool4(true);
                            break;
                        case "extend-spacing":
                            vhControl = new bool4(false, false, true, true);
                            break;
                        case "extend-parent":
                            // A vertical list grows in height and a horizontal one in width.
                            contentMode = layout == "vertical" ? LayoutFitterType.Vertical : LayoutFitterType.Horizon;
                            vhControl = new bool4(false);
                            break;
                        default:
                            throw new Exception("not support size-relation " + sizeRelation);
                    }

                    break;
                case "grid":
                    type = typeof(GridLayoutGroup);
                    switch (sizeRelation)
                    {
                        case null:
                        case "raw-size":
                            break;
                        case "extend-parent":
                            contentMode = LayoutFitterType.HorizonAndVertical;
                            break;
                        default:
                            throw new Exception("not support size-relation " + sizeRelation);
                    }

                    break;
                default:
                    throw new Exception("not support layout " + layout);
            }

            return (type, vhControl, contentMode);
        }

        /// <summary>
        /// Brings the object's layout group in line with the requested type. A missing one is
        /// added, an unwanted one destroyed and one of another type replaced. Padding, child
        /// alignment (middle-left by default) and the type-specific settings are then applied.
        /// Returns false when no group is left.
        /// </summary>
        private static bool SyncLayoutGroup(object data, Transform transform, Type needGroupType, bool4 vhControl)
        {
            var hasGroup = transform.TryGetComponent<LayoutGroup>(out var lg);
            if (needGroupType != null && !hasGroup)
            {
                lg = (LayoutGroup)transform.gameObject.AddComponent(needGroupType);
            }
            else if (needGroupType == null && hasGroup)
            {
                UnityEngine.Object.DestroyImmediate(lg);
                lg = null;
            }
            else if (hasGroup && lg.GetType() != needGroupType)
            {
                // The old group is destroyed at once, not at frame end, before the group of the
                // requested type is added.
                UnityEngine.Object.DestroyImmediate(lg);
                lg = (LayoutGroup)transform.gameObject.AddComponent(needGroupType);
            }

            if (lg == null)
            {
                return false;
            }

            var pad = DataConverter.CastVector4(ClojureObjectConverter.Get(data, UIField.Padding), new Vector4());
            // Padding values are truncated to ints in RectOffset's left, right, top, bottom order.
            // Example: (10.7,0,5,5) gives left 10, right 0, top 5, bottom 5.
            lg.padding = new RectOffset((int)pad.x, (int)pad.y, (int)pad.z, (int)pad.w);
            var spacing = DataConverter.CastVector2(ClojureObjectConverter.Get(data, UIField.Spacing), default);
            lg.childAlignment = AlignmentFormatter.ToTextAnchor(ClojureObjectConverter.CastKeyword(ClojureObjectConverter.Get(data, UIField.ChildAlignment))?.Name, TextAnchor.MiddleLeft);
            switch (lg)
            {
                // The bool4 maps x and y to child-control height and width, and z and w to
                // force-expand height and width. Only spacing.x is used, since these groups space
                // along a single axis.
                case HorizontalOrVerticalLayoutGroup hov:
                    hov.childControlHeight = vhControl.x;
                    hov.childControlWidth = vhControl.y;
                    hov.childForceExpandHeight = vhControl.z;
                    hov.childForceExpandWidth = vhControl.w;
                    hov.spacing = spacing.x;
                    break;
                case GridLayoutGroup grid:
                    grid.cellSize = DataConverter.CastVector2(
                        ClojureObjectConverter.Get(data, UIField.CellSize));
                    grid.spacing = spacing;
                    var gridLimit = ClojureObjectConverter.Get(data, UIField.GridLimit);
                    // A present grid-limit fixes the column count, with 0 as the cast's fallback;
                    // an absent one leaves the grid flexible.
                    int? gridLimitNum = gridLimit == null ? default(int?) : ClojureObjectConverter.CastInt(gridLimit, 0);
                    if (gridLimitNum.HasValue)
                    {
                        grid.constraint = GridLayoutGroup.Constraint.FixedColumnCount;
                        grid.constraintCount = gridLimitNum.Value;
                    }
                    else
                    {
                        grid.constraint = GridLayoutGroup.Constraint.Flexible;
                    }
                    break;
            }
            return true;
        }

        /// <summary>
        /// Removes the ContentSizeFitter when no fitting is wanted. Otherwise it adds one if
        /// missing and sets each axis to MinSize or Unconstrained. Example: Vertical gives
        /// horizontal Unconstrained and vertical MinSize.
        /// </summary>
        private static void SyncFitter(Transform transform, LayoutFitterType needFitter)
        {
            transform.TryGetComponent<ContentSizeFitter>(out var fitter);
            if (needFitter == LayoutFitterType.None)
            {
                if (fitter != null)
                {
                    UnityEngine.Object.DestroyImmediate(fitter);
                }

                return;
            }

            if (fitter == null)
            {
                fitter = transform.gameObject.AddComponent<ContentSizeFitter>();
            }

            fitter.horizontalFit = needFitter == LayoutFitterType.Horizon ||
                                   needFitter == LayoutFitterType.HorizonAndVertical
                ? ContentSizeFitter.FitMode.MinSize
                : ContentSizeFitter.FitMode.Unconstrained;
            fitter.verticalFit = needFitter switch
            {
                LayoutFitterType.Vertical => ContentSizeFitter.FitMode.MinSize,
                LayoutFitterType.HorizonAndVertical => ContentSizeFitter.FitMode.MinSize,
                _ => ContentSizeFitter.FitMode.Unconstrained
            };
        }

        /// <summary>
        /// A LayoutElement is added only when the object must be ignored by its parent's layout.
        /// When not ignoring, an existing element is kept and only its flag is cleared, so its
        /// other settings survive.
        /// </summary>
        private static void SyncLayoutElement(Transform transform, bool ignoreLayout)
        {
            transform.TryGetComponent<LayoutElement>(out var ele);
            if (ignoreLayout)
            {
                if (ele == null)
                {
                    ele = transform.gameObject.AddComponent<LayoutElement>();
                }
                ele.ignoreLayout = true;
            }
            else if (ele != null)
            {
                ele.ignoreLayout = false;
            }
        }

        #endregion
    }
}

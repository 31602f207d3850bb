/*
 * Converts a UI transform's layout components into Clojure maps: RectTransform geometry, the
 * LayoutElement ignore flag and the LayoutGroup configuration. Each function reads components from
 * the given transform only, and callers merge the three maps with the rect transform map last. A
 * layout group is classified into a child-layout keyword (free, horizon, vertical or grid) plus a
 * size-relation keyword derived from its child-control and force-expand flags. Configurations
 * without a mapping throw instead of producing data.
 */
using System;
using clojure.lang;
using Nornerio.ClojureTool;
using Nornerio.UI.Unity.Components;
using UnityEngine;
using UnityEngine.UI;

namespace Nornerio.UI.Unity.Parser
{
    public static class LayoutParser
    {
        #region Layout ::RectTransform

        /// <summary>
        /// parse rect transform to KeyValue
        /// if rect transform is not exit, will be throw
        /// </summary>
        /// <param name="transform"></param>
        /// <returns></returns>
        public static object ParseRectTransform(Transform transform)
        {
            // A plain Transform with no RectTransform cannot be described, so the node is rejected
            // with an exception rather than given empty geometry.
            if (!transform.TryGetComponent(out RectTransform rc))
                throw new Exception(
                    $"not support component {typeof(Transform)}\nname: {transform.name}");
            // Anchor packs anchorMin followed by anchorMax into one vector. Rotation uses local
            // Euler angles, so it is relative to the parent.
            return Clj.Map(UIField.Position,
                CljTool.ToVector(rc.anchoredPosition),
                UIField.Size,
                CljTool.ToVector(rc.sizeDelta),
                UIField.Anchor,
                CljTool.ToVector(rc.anchorMin, rc.anchorMax),
                UIField.Pivot,
                CljTool.ToVector(rc.pivot),
                UIField.Rotation,
                CljTool.ToVector(rc.localEulerAngles));
        }

        #endregion

        #region Layout :LayoutElement

        /// <summary>
        /// Parse LayoutElement
        /// If LayoutElement not exist, will be return empty map
        /// </summary>
        /// <param name="transform"></param>
        /// <returns></returns>
        public static object ParseLayoutElement(this Transform transform) =>
            !transform.TryGetComponent(out LayoutElement le)
                ? Clj.Map()
                : Clj.Map(UIField.IgnoreLayout, le.ignoreLayout);

        #endregion

        #region Layout :LayoutGroup

        /// <summary>
        /// Parse LayoutGroup
        /// if LayoutGroup not exist, the child-layout is free.
        /// </summary>
        /// <param name="transform"></param>
        /// <param name="hasFitter">had ContentSizeFitter</param>
        /// <returns></returns>
        public static object ParseLayoutGroup(this Transform transform, bool hasFitter)
        {
            // Without a LayoutGroup, children are laid out freely, and no padding, alignment or
            // spacing keys are produced.
            if (!transform.TryGetComponent(out LayoutGroup lg))
                return Clj.Map(UIField.ChildLayout, CljTool.ToKeyword("free"));
            var padding = lg.padding;
            // Padding is stored as [left right top bottom]. The child-layout map is merged last,
            // so its keys win on any collision.
            return Clj.Map(UIField.Padding, Clj.Vector(
                        padding.left,
                        padding.right,
                        padding.top,
                        padding.bottom),
                    UIField.ChildAlignment, lg.childAlignment.ToKeyword())
                .cons(lg.ParseChildLayout(hasFitter));
        }

        #region Utils

        /// <summary>
        /// parse child layout, include spacing,cell-size and rule to Clojure.
        /// if GridLayoutGroup.constraint is Constraint.FixedColumnCount,
        /// grid-limit explains the count of columns; Constraint.FixedRowCount is not supported.
        /// </summary>
        /// <param name="lg"></param>
        /// <param name="isExtendParent">if parent have ContentOfSizeFitter, must be ture.</param>
        /// <returns></returns>
        /// <exception cref="Exception"></exception>
        private static object ParseChildLayout(this LayoutGroup lg, bool isExtendParent)
        {
            // layout, sizeRelation and value are set on every branch that does not throw. spaced
            // stays empty except for grid, which fills it with cell-size and grid-limit.
            string layout, sizeRelation;
            object value;
            IPersistentMap spaced = Clj.Map();
            switch (lg)
            {
                case HorizontalOrVerticalLayoutGroup hv:
                    layout = hv is HorizontalLayoutGroup ? "horizon" : "vertical";
                    // A horizontal or vertical group has a single spacing number, wrapped in a
                    // one-element vector so spacing is always a vector.
                    value = Clj.Vector(hv.spacing);
                    sizeRelation = ToSizeRelation(
                        hv.childControlHeight,
                        hv.childControlWidth,
                        hv.childForceExpandHeight,
                        hv.childForceExpandWidth,
                        isExtendParent);
                    break;
                case GridLayoutGroup grid:
                    layout = "grid";
                    value = CljTool.ToVector(grid.spacing);
                    // For a grid, only the ContentSizeFitter flag decides the size relation; the
                    // group's child flags are not read.
                    sizeRelation = isExtendParent ? "extend-parent" : "raw-size";
                    object limit;
                    // Flexible gives a nil grid-limit, and FixedColumnCount gives the column
                    // count, so 3 columns gives grid-limit 3. FixedRowCount throws.
                    switch (grid.constraint)
                    {
                        case GridLayoutGroup.Constraint.Flexible:
                            limit = null;
                            break;
                        case GridLayoutGroup.Constraint.FixedColumnCount:
                            limit = grid.constraintCount;
                            break;
                        default: throw new Exception($"not support GridLayoutGroup.Constraint {grid.constraint}");
                    }

                    spaced = Clj.Map(UIField.CellSize, CljTool.ToVector(grid.cellSize),
                        UIField.GridLimit, limit);
                    break;
                default: throw new Exception($"not support layout group type {lg?.GetType()}");
            }

            // The cell-size and grid-limit entries (empty for horizon and vertical) are merged
            // with the child-layout, size-relation and spacing entries.
            return spaced.cons(Clj.Map(
                UIField.ChildLayout, Clj.Keyword(layout),
                UIField.SizeRelation, Clj.Keyword(sizeRelation),
                UIField.Spacing, value));
        }

        /// <summary>
        /// 将 Vertical或Horizontal LayoutGroup的孩子
        /// 控制可用性的配置转换为
        /// Clojure的RelationSize
        /// </summary>
        /// <param name="childControlHeight"></param>
        /// <param name="childControlWidth"></param>
        /// <param name="childForceExpandHeight"></param>
        /// <param name="childForceExpandWidth"></param>
        /// <param name="isExtendParent"></param>
        /// <returns></returns>
        /// <exception cref="Exception"></exception>
        private static string ToSizeRelation(
            bool childControlHeight,
            bool childControlWidth,
            bool childForceExpandHeight,
            bool childForceExpandWidth,
            bool isExtendParent)
        {
            // ThrowE is typed to return string so it can sit in the conditional at the end, but it
            // always throws, with all four flags in the message.
            string ThrowE(string msg) =>
                throw new Exception($"wrong child control configuration! " +
                                    $"{childControlHeight} {childControlWidth} {childForceExpandHeight} {childForceExpandWidth}\n" +
                                    $"error message: {msg}");


            // Only four flag combinations are accepted. All four true gives extend-child. All four
            // false gives extend-parent with a ContentSizeFitter, else raw-size. Both control
            // flags false with both force-expand flags true gives extend-spacing. For example,
            // childControlHeight true with childControlWidth false passes neither check and
            // throws.
            if (childControlHeight)
            {
                if (childControlWidth && childForceExpandHeight && childForceExpandWidth) return "extend-child";
            }
            else
            {
                // not control height,
                // Is extended of parent's size ?
                // ignore yes or not any  child control
                if (!childForceExpandHeight && !childForceExpandWidth && !childControlHeight &&
                    !childControlWidth) return isExtendParent ? "extend-parent" : "raw-size";
            }

            if (!childControlHeight && !childControlWidth && childForceExpandHeight && childForceExpandWidth)
                return "extend-spacing";

            // Every other combination throws, and the message differs only by whether a fitter was
            // reported.
            return isExtendParent ? ThrowE("has ContentSizeFitter, children control must be false!") : ThrowE("not support");
        }

        #endregion

        #endregion
    }
}

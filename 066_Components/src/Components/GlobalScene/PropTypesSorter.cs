/*
 * Orders showcase pages, properties and seeds so that anything the supplied predicate marks as top
 * comes first, then breaks ties by comparing their type lists. Each type list is sorted with
 * GetSortedTypes and then walked position by position.
 */
using System;
using System.Linq;
using Components.Prop;
using Components.UI.Showcase;
using Nornerio.Bamboo.Utils;
using Nornerio.CoreData.Prop;
using UnityEngine;

namespace Components.GlobalScene
{
    public struct PropTypesSorter
    {
        private readonly Func<PropType, bool> _needTop;

        public PropTypesSorter(Func<PropType, bool> needTop)
        {
            _needTop = needTop;
        }

        public int SortPageByTypes(ShowcasePage<PropertySeed> x, ShowcasePage<PropertySeed> y)
        {
            var diffedValue = Diff(x, y, NeedTop);
            if (diffedValue != 0)
            {
                return diffedValue;
            }

            return SortSeedByTypes(x.Items[0], y.Items[0]);
        }

        private bool NeedTop(ShowcasePage<PropertySeed> page)
        {
            // Recursive: a page counts as top when any descendant page is top, or when its first
            // item has a top type.
            return page.Children.Any(NeedTop) || page.Items[0].types.Any(_needTop);
        }

        public int SortPropByTypes(Property x, Property y)
        {
            var diffedValue = Diff(x, y, NeedTop);
            if (diffedValue != 0)
            {
                return diffedValue;
            }

            return SortByPropTypes(x.types, y.types);
        }

        private bool NeedTop(Property property)
        {
            // A property whose types are null is never top.
            return property.types != null && property.types.Any(_needTop);
        }

        public int SortSeedByTypes(PropertySeed x, PropertySeed y)
        {
            return SortByPropTypes(x.types, y.types);
        }

        private int SortByPropTypes(PropType[] originTypeA, PropType[] originTypeB)
        {
            var typeA = originTypeA.GetSortedTypes();
            var typeB = originTypeB.GetSortedTypes();

            var count = Mathf.Max(typeA.Length, typeB.Length);
            for (var i = 0; i < count; i++)
            {
                // Past the end of the shorter list the default null is used, and a null sorts
                // after a real type, so [A] against [A, B] returns 1.
                var ta = typeA.SafeGetWithDefault(i, default);
                var tb = typeB.SafeGetWithDefault(i, default);

                var comparison = ComparePropType(ta, tb);
                if (comparison != 0)
                {
                    return comparison;
                }
            }

            return 0;
        }

        private int ComparePropType(PropType a, PropType b)
        {
            if (a == null && b == null)
            {
                return 0;
            }

            var diffedValue = Diff(a, b, t => t != null);
            if (diffedValue == 0)
            {
                diffedValue = Diff(a, b, _needTop);
            }

            if (diffedValue == 0)
            {
                // Lower typeLevel sorts first.
                diffedValue = a.typeLevel - b.typeLevel;
            }

            if (diffedValue == 0)
            {
                // Operands are reversed, so a higher sortIdx sorts first.
                diffedValue = b.sortIdx - a.sortIdx;
            }

            if (diffedValue == 0)
            {
                // Ordinal name comparison is the final tie-break.
                diffedValue = string.CompareOrdinal(a.typeName, b.typeName);
            }

            return diffedValue;
        }

        /// <summary>
        /// Returns -1 when only a is top, 1 when only b is, and 0 when both or neither are, so top
        /// values come first in ascending order.
        /// </summary>
        private int Diff<T>(T a, T b, Func<T, bool> isTopValue)
        {
            if (isTopValue(a))
            {
                return isTopValue(b) ? 0 : -1;
            }

            return !isTopValue(b) ? 0 : 1;
        }
    }
}

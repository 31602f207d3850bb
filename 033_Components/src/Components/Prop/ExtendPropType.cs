/*
 * Orders props by their type lists. Each list is spread into an array indexed by type level, and
 * two such arrays are then compared slot by slot until one slot differs. Within a slot, a present
 * type sorts before an empty one, a higher sortIdx sorts first, and an ordinal name compare breaks
 * the last tie.
 */
using Nornerio.Bamboo.Utils;
using Nornerio.CoreData.Prop;
using System.Linq;
using UnityEngine;

namespace Components.Prop
{
    public static class ExtendPropType
    {
        public static PropType[] GetSortedTypes(this PropType[] types)
        {
            if (types == null)
            {
                return new PropType[0];
            }
            // Append(0) keeps the size at least one for an empty input. Levels 0 and 2 give length
            // 3 with slot 1 left null, and a repeated level keeps the last type.
            var typesArray = new PropType[types.Select(s => s.typeLevel).Append(0).Max() + 1];
            foreach (var type in types)
            {
                typesArray[type.typeLevel] = type;
            }
            return typesArray;
        }

        public static int CompareByPropTypes(PropType[] a, PropType[] b)
        {
            var aSortedTypes = GetSortedTypes(a);
            var bSortedTypes = GetSortedTypes(b);
            int slotCount = Mathf.Max(aSortedTypes.Length, bSortedTypes.Length);
            for (int i = 0; i < slotCount; i++)
            {
                PropType aType = aSortedTypes.SafeGetWithDefault(i, null);
                PropType bType = bSortedTypes.SafeGetWithDefault(i, null);

                int compare = ComparePropType(aType, bType);
                if (compare != 0)
                {
                    return compare;
                }
            }
            return 0;
        }

        static int ComparePropType(PropType a, PropType b)
        {
            if (b == null)
            {
                if (a != null)
                {
                    return -1;
                }
                return 0;
            }
            if (a == null)
            {
                return 1;
            }
            int result = a.typeLevel - b.typeLevel;
            if (result == 0)
            {
                // Types in one slot share a level, so this reversed order decides: sortIdx 5 sorts
                // before 2.
                result = b.sortIdx - a.sortIdx;
            }
            if (result == 0)
            {
                result = string.CompareOrdinal(a.typeName, b.typeName);
            }
            return result;
        }
    }
}

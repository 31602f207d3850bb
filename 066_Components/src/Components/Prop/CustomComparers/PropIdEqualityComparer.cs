/*
 * Compares Property values by propId alone, so hashed collections using Instance treat two
 * properties with the same propId as one entry, whatever their other fields hold.
 */
using Nornerio.CoreData.Prop;
using System.Collections.Generic;

namespace Components.Prop.CustomComparers
{
    public class PropIdEqualityComparer : IEqualityComparer<Property>
    {
        /// <summary>
        /// Shared instance, so callers need not allocate a comparer.
        /// </summary>
        public static PropIdEqualityComparer Instance = new PropIdEqualityComparer();
        public bool Equals(Property prop1, Property prop2)
        {
            return prop1.propId == prop2.propId;
        }

        public int GetHashCode(Property prop)
        {
            return prop.propId.GetHashCode();
        }

    }
}

/*
 * Identifies a prop category by categoryId along with an ownership limit, and defines equality and
 * hashing by id for use in comparisons and hash-based collections.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Nornerio.CoreData.Pattern;

namespace Nornerio.CoreData.Prop
{
    [Serializable]
    public class PropertyCategory
    {
        [CommField("category/id")] public string categoryId;
        [CommField("category/own-limit")] public int ownLimit;

        public override string ToString()
        {
            return $"[categoryId:{categoryId},ownLimit:{ownLimit}]";
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            // Equality is by categoryId alone, compared ordinally, and ownLimit is ignored. A null
            // id on either side is never equal, not even to the same instance.
            if (this.categoryId == null)
            {
                return false;
            }
            var o = obj as PropertyCategory;
            if (o.categoryId == null)
            {
                return false;
            }

            return this.categoryId.Equals(o.categoryId, StringComparison.Ordinal);
        }

        [ExcludeFromCodeCoverage]
        public override int GetHashCode()
        {
            // The hash is built from categoryId with ordinal comparison, so equal categories
            // hash the same.
            return categoryId == null ? 0 : StringComparer.Ordinal.GetHashCode(categoryId);
        }
    }
}

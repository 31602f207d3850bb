/*
 * Identifies a server table by its number and maximum round count, with value equality over both
 * fields and a readable ToString.
 */
using System.Diagnostics.CodeAnalysis;
using Nornerio.CoreData.Pattern;

namespace Nornerio.CoreData.Hyperlink.Extends.Types {
    public class ServerTable {
     
        [CommField("table/no")]
        public string number;

        [CommField("table/max-round")]
        public long maxRound;

        /// <summary>
        /// Its only caller is the public Equals, which has already ruled out null and other runtime
        /// types, so other is never null here.
        /// </summary>
        private bool Equals(ServerTable other) {
            return number == other.number && maxRound == other.maxRound;
        }

        public override bool Equals(object obj) {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            if (obj.GetType() != GetType()) return false;
            return Equals((ServerTable) obj);
        }

        public override int GetHashCode() {
            unchecked {
                // A null number contributes 0. The 397 multiplier mixes the first field before the
                // XOR, and unchecked lets the product wrap instead of throwing.
                return ((number != null ? number.GetHashCode() : 0) * 397) ^ maxRound.GetHashCode();
            }
        }

        [ExcludeFromCodeCoverage]
        public override string ToString() {
            return $"[ServerTable -> number: {number}, maxRound: {maxRound}]";
        }
    }
}

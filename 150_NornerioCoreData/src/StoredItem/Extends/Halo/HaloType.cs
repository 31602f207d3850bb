/*
 * Normal, the zero value, carries UnknownField and no key; only DoubleBalance is keyed.
 */
using Nornerio.CoreData.Pattern;

namespace Nornerio.CoreData.StoredItem.Extends.Halo {
  public enum HaloType {
    [UnknownField]
    Normal = 0,
    [CommField("double-balance")]
    DoubleBalance = 1
  }
}

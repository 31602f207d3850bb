/*
 * Names halo conditions; the one keyed member uses a bare key with no dotted prefix.
 */
using Nornerio.CoreData.Pattern;

namespace Nornerio.CoreData.StoredItem.Extends.Halo {
  public enum HaloCondition {
    [UnknownField]
    Unknow = 0,
    /// <summary>
    /// 对局累计
    /// </summary>
    [CommField("deskmate-accumulate")]
    DeskMateAccumulate = 1
  }
}

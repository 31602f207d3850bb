/*
 * Names halo UI colours and a speed panel, keyed under appearance.halo-ui/. Unknown is -1, so
 * default(HaloUIType) is Yellow.
 */
using Nornerio.CoreData.Pattern;

namespace Nornerio.CoreData.StoredItem.Extends.Halo {
  public enum HaloUIType {
    [UnknownField]
    Unknown = -1,
    [CommField("appearance.halo-ui/yellow")]
    Yellow = 0,
    [CommField("appearance.halo-ui/blue")]
    Blue = 1,
    [CommField("appearance.halo-ui/black")]
    Black = 2,
    [CommField("appearance.halo-ui/red")]
    Red = 3,
    [CommField("appearance.halo-ui/speed-panel")]
    SpeedPanel = 4
  }
}

/*
 * Numbers poker face styles under poker-face-style.type/. Default is 1, so
 * default(PokerFaceStyleType) is None, not Default, and None has no key.
 */
using Nornerio.CoreData.Pattern;

namespace Nornerio.CoreData.StoredItem.Extends.PokerFaceStyle
{
    public enum PokerFaceStyleType
    {
        [UnknownField]
        None = 0,
        [CommField("poker-face-style.type/default")]
        Default = 1,
        [CommField("poker-face-style.type/landscape")]
        Landscape = 2,
        [CommField("poker-face-style.type/landscape-dynamic")]
        LandscapeDynamic = 3,
      }
}

/*
 * The three members numbered 1 to 3 each pass null and PullGroup.Private to CommField, the only
 * keys in these enums with extra arguments; None is zero and unkeyed.
 */
using Nornerio.CoreData.Pattern;

namespace Nornerio.CoreData.StoredItem.Extends.MahjongLayout
{
  public enum MahjongLayoutSize
  {
    [UnknownField]
    None = 0,
    [CommField("mahjong.layout-size/m", null, PullGroup.Private)]
    M = 1,
    [CommField("mahjong.layout-size/l", null, PullGroup.Private)]
    L = 2,
    [CommField("mahjong.layout-size/xl", null, PullGroup.Private)]
    XL = 3,
  }
}

/*
 * Splits one ';'-joined entry into tile codes: "11;12" gives [11, 12]. An empty string makes
 * int.Parse throw.
 */
using System.Linq;
using static GameBase.EventQueue;

namespace Mahjong.Messages
{
  public static class MessageHelper
  {
    public static int[] ParseTileCodeList(string codeListStr)
    {
      return codeListStr.Split(';').Select(int.Parse).ToArray();
    }
  }
}

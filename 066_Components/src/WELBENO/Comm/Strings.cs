/*
 * Six prompt strings looked up by position; positions 0, 4 and 5 are empty.
 */
namespace WELBENO.Comm
{
  public class Strings
  {
    public static string[] showHandCardTypeStr = new string[6]{ "", "是否亮牌？", "同意亮牌", "拒绝亮牌", "", "" };
  }
}

/*
 * Per-player balance entry that adds youLevel and teamId, both read by PlayerBalanceSecondView.
 */
using Components.Balance;

namespace WELBENO.View.Balance
{
  [System.Serializable]
  public class WELBENOPlayerBalanceSecond : PlayerBalance
  {
    public int youLevel;
    public int teamId;
  }
}

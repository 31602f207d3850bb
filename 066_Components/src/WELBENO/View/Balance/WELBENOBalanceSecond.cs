/*
 * Extends the second balance screen by filling the win-type detail view from the GameOverModel
 * before the base class shows the player rows.
 */
using Components.Balance;
using WELBENO.View.Balance;
using UnityEngine;

namespace WELBENO.View.Balance
{
  public class WELBENOBalanceSecond : BalanceSecond
  {
    [Header("输赢类型显示")]
    public GameOverDetailView gameOverDetailView;

    public override void ShowPlayerBalanceViews(BalanceSecondModel model)
    {
      // extraModel must be a GameOverModel; otherwise the as cast gives null.
      GameOverModel extraModel = model.extraModel as GameOverModel;
      this.gameOverDetailView.Set(extraModel.gameOverType, extraModel.redTeamScore, extraModel.blueTeamScore);
      base.ShowPlayerBalanceViews(model);
    }
  }
}

/*
 * Extra balance data holding both team scores and the game-over type; WELBENOBalanceSecond reads
 * it from the model's extraModel.
 */
using Components.Balance;
using GameBase;

namespace WELBENO.View.Balance
{
  [EventQueueMessage("", "game.balance.view")]
  [System.Serializable]
  public class GameOverModel : ExtraModel
  {
    public int redTeamScore;
    public int blueTeamScore;
    public GameOverType gameOverType;
  }
}

/*
 * Fills one player's row on the second balance screen from a WELBENOPlayerBalanceSecond and that
 * player's info model. Each sub-view is driven by one field. Reset clears only the background,
 * grade and money updaters; the other sub-views are overwritten on the next Show.
 */
using System.Collections;
using System.Collections.Generic;
using Components.Balance;
using Components.PlayerInfo;
using Components.UI.VersusScreen;
using UnityEngine;

namespace WELBENO.View.Balance
{
  public class PlayerBalanceSecondView : PlayerBalanceInfoView
  {
    [SerializeField]
    private VersusInfo playerInfo;
    [SerializeField]
    private PlayerBalanceYouView youView;
    [SerializeField]
    private BackgroundUpdater backgroundUpdater;
    [SerializeField]
    private TextColorSwitcher moneyChangeTextColorSwitcher;
    [SerializeField]
    private TextColorSwitcher playerNameTextColorSwitcher;
    [SerializeField]
    private GradeUpdater gradeUpdater;
    [SerializeField]
    private MoneyUpdater moneyUpdater;
    [SerializeField]
    private TeamIdView teamIdView;

    /// <summary>
    /// Casts balanceInfo to WELBENOPlayerBalanceSecond without a check, so every balance passed here
    /// must be that subtype. The view itself yields a single frame.
    /// </summary>
    public override IEnumerator Show(PlayerBalance balanceInfo, PlayerInfoModel playerInfoModel)
    {
      WELBENOPlayerBalanceSecond playerBalanceSecond = balanceInfo as WELBENOPlayerBalanceSecond;
      this.playerInfo.UpdateModel(playerInfoModel.info);
      // A negative youLevel hides the flag in PlayerBalanceYouView.
      this.youView.SetYouLevel(playerBalanceSecond.youLevel);
      // Background and money text color follow isWinner, while the name color follows whether the
      // seat is the local player.
      this.backgroundUpdater.UpdateBackground(balanceInfo.isWinner);
      this.moneyChangeTextColorSwitcher.SwitchTextColor(balanceInfo.isWinner);
      this.playerNameTextColorSwitcher.SwitchTextColor(playerInfoModel.seat.isSelf);
      this.teamIdView.Show(playerBalanceSecond.teamId);
      // Grade receives the old and new grade; money receives the old money plus the change rather
      // than a final total.
      this.gradeUpdater.UpdateGrade(playerInfoModel.changes.oldGrade, playerInfoModel.changes.newGrade);
      this.moneyUpdater.UpdateMoney(playerInfoModel.changes.oldMoney, playerInfoModel.changes.moneyChange);
      yield return null;
    }

    public override void Reset()
    {
      this.backgroundUpdater.Reset();
      this.gradeUpdater.Reset();
      this.moneyUpdater.Reset();
    }
  }
}

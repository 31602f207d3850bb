/*
 * Fills the 3D target of a friend event view from either a desk tip model that carries a character
 * or the sending user's latest game activity, and shows a win flag for big wins.
 */
using Components.Prop;
using Components.ServerEvent.Scripts.Handler;
using Nornerio.CoreData.Events;
using Nornerio.CoreData.Hyperlink.Extends.Types;
using UnityEngine;

namespace Components.ServerEvent.View
{
    public class FriendEventViewDelegate : DefaultEventViewDelegate
    {
        [SerializeField]
        private PropAndRewardObjectConfig propConfig;
        [SerializeField]
        private TextMesh winMoneyTxt;
        [SerializeField] 
        private GameObject bigWinFlag;
        protected override void Init3DTarget(DirectEventViewModel model)
        {
            // Name, appearance and button description all come from the character, and the big win
            // flag stays hidden. The early return skips the activity path.
            if ( model is DeskTipEventView.Model deskM && deskM.Character != null)
            {
                Init3DTargetName( deskM.Character.EntityDescription );
                ServerEventHandlerComm.BuildButtonApprModel(deskM.Character.EntityAppearance)
                                      ?.InstantiateApprObject( propConfig, targetRoot );
                winMoneyTxt.text = deskM.Character.EntityButton?.Description ?? "";

                bigWinFlag.SetActive(false);
                return ;
            }
            // Only a GameHyperlink location supplies a server name and a prefab looked up by the
            // game type's name.
            if ( model.userOfFrom.LatestActivity?.Location is GameHyperlink gameHyperlink )
            {
                Init3DTargetName( gameHyperlink.serverName );
                propConfig.GetApprPrefab( gameHyperlink.gameType.ToString() ).Instantiate( targetRoot, false );
            }
            // Only BigWin writes the amount here; the flag below follows the same test.
            if (model.EventType == ServerEventType.BigWin)
            {
                winMoneyTxt.text = model.WinMoney.ToString();
            }
            bigWinFlag.SetActive(model.EventType == ServerEventType.BigWin);
        }
    }
}

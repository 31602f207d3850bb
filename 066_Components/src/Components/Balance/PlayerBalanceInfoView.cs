/*
 * Base for a player's balance panel: by default Show is a coroutine that waits one frame, and
 * Reset does nothing until a subclass overrides them.
 */
using System.Collections;
using Components.PlayerInfo;
using UnityEngine;

namespace Components.Balance
{
    public class PlayerBalanceInfoView : MonoBehaviour
    {
        public virtual IEnumerator Show(PlayerBalance balanceInfo, PlayerInfoModel playerInfo)
        {         
            yield return null;
        }

        public virtual void Reset()
        {
        }
    }
}

/*
 * On Awake, shows or hides this object according to AppController.GameSign. The first list of
 * signs activates it, and the second list plus null deactivates it. Any other sign logs an error
 * and leaves the active state as authored.
 */
using UnityEngine;

namespace Common.Card
{
    public class RoomPokerLightManager : MonoBehaviour
    {
        private void Awake()
        {
            var curGame = AppController.GameSign;
            switch (curGame)
            {
                case "3DDDZ":
                case "3DPDK15":
                case "3DPDK":
                case "3DSDH":
                case "3DEDH":
                case "3DSREQW":
                case "3DEQW":
                case "3DNCGZ":
                case "3DSITUAN":
                    gameObject.SetActive(true);
                    break;
                case "3DPHZ":
                case "3DHGW":
                case "3DBYZP":
                case "3DCSMJ":
                case "3DNCMJ":
                case "3DZZMJ":
                case "3DHZZZMJ":
                case "3DHJD":
                // A null GameSign goes to the hiding branch instead of the error branch.
                case null:
                    gameObject.SetActive(false);
                    break;
                default:
                    // No SetActive call is made here, so the object keeps the active state it
                    // already had.
                    DebugWrapper.LogError($"RoomPokerLightManager error! No support GameSign:{curGame}");
                    break;
            }
        }
    }
}

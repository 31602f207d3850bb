/*
 * Turns a direction flag about the vertical axis to face a seat's view index, using the seat model
 * and seats config to map seat type to that index.
 */
using GameBase;
using Components.PlayerInfo;
using UnityEngine;

namespace Components.CountDown
{
    public class DirManager : MonoBehaviour
    {
        [SerializeField] internal Transform DirFlag;

        [SerializeField] internal PlayerSeatModel playerSeatModel;

        [SerializeField] internal PlayerSeatsConfig seatsConfig;

        public void SetPlayerSeatModel(PlayerSeatModel playerSeatModel)
        {
            this.playerSeatModel = playerSeatModel;
        }
        /// <summary>
        /// Example: with 4 players each index is -90 degrees, so view index 3 turns the flag -270
        /// degrees; with 8 players the step is -45.
        /// </summary>
        public void UpdateDir(TSeatType SeatType)
        {
            var radius = -90f;
            if (playerSeatModel.playerCount > 4)
            {
                radius = -(360f / playerSeatModel.playerCount);
            }
            int viewIdx = seatsConfig.GetPlayerViewIndexConfig(playerSeatModel).GetViewIdx(SeatType);
            DirFlag.localRotation = UnityEngine.Quaternion.Euler(Vector3.up * radius * viewIdx);
        }
    }
}

/*
 * Rotates the dealer flag toward the dealer's seat and highlights, with a bold material, the tag
 * placed relative to the viewing player. It needs a seat model set through SetPlayerSeatModel
 * first.
 */
using Common;
using GameBase;
using UnityEngine;

namespace Components.CountDown
{
    public class DealerDirManager : DirManager
    {
        [SerializeField] private Components.UI.FlagView[] tags;
        [SerializeField] private Material normalMaterial;
        [SerializeField] private Material boldMaterial;

        public void UpdateDir(TSeatType dealerSeatType, TSeatType seatType)
        {
            // Up to four players the step is -90 degrees per view index; above four it is -360/n,
            // so with 6 players and dealer view index 2 the flag turns -120 degrees.
            var radius = -90f;
            if (playerSeatModel.playerCount > 4)
            {
                radius = -(360f / playerSeatModel.playerCount);
            }
            int dealerViewIdx = seatsConfig.GetPlayerViewIndexConfig(playerSeatModel).GetViewIdx(dealerSeatType);
            DirFlag.localRotation = UnityEngine.Quaternion.Euler(Vector3.up * radius * dealerViewIdx);

            int playerViewIdx = seatsConfig.GetPlayerViewIndexConfig(playerSeatModel).GetViewIdx(seatType);
            // With more players than tags, the flag still turns but the tags keep their previous
            // materials.
            if (playerSeatModel.playerCount > tags.Length)
            {
                return;
            }
            // The bold tag's offset from the player's view index: with 4 tags, player view 0 and
            // dealer view 1, (4 + 0 - 1) % 4 = 3.
            int underTableDealerIdx = (tags.Length + playerViewIdx - dealerViewIdx) % tags.Length;
            for (int i = 0; i < tags.Length; i++)
            {
                if (i == underTableDealerIdx)
                {
                    tags[i].Show(boldMaterial);
                }
                else
                {
                    tags[i].Show(normalMaterial);
                }
            }
        }

        /// <summary>
        /// Used when there is no valid dealer; every tag goes back to the normal material.
        /// </summary>
        public void ResetDir()
        {
            DirFlag.localRotation = UnityEngine.Quaternion.Euler(Vector3.up);
            for (int i = 0; i < tags.Length; i++)
            {
                tags[i].Show(normalMaterial);
            }
        }
    }
}

/*
 * Shows one table model for a seat model, enabling a single entry of tables and disabling the
 * rest.
 */
namespace Components.RoomStoredItems
{
    using UnityEngine;

    public class TableSwitchView : ModelingViewInTime<PlayerInfo.PlayerSeatModel>
    {
        [Header("0=方桌；1=圆桌")]
        [SerializeField] private GameObject[] tables;

        protected override void UpdateModel(PlayerInfo.PlayerSeatModel model, ref float timeTaken)
        {
            // Exactly five players picks index 1; any other count picks 0.
            var activeIdx = model.playerCount == 5 ? 1 : 0;
            tables.ForEach((g, idx) => g.SetActive(idx == activeIdx));
        }
    }
}

/*
 * Maps a seat position to the index of the scene item placed at that seat's angle. UpdateView
 * rebuilds the table from the current seat angles, and the indexer reads it.
 */
using System;
using System.Threading.Tasks;
using Components;
using Components.PlayerInfo;
using UnityEngine;

namespace PokerGames.SDH.Room.View
{
    public class AngleIndexMapper : ModelingView<PlayerSeatModel>
    {
        [SerializeField]
        [Header("场景元素是按什么角度摆放的？")]
        private int[] itemAngles;
        
        [SerializeField] private PlayerSeatsConfig SeatsConfig;

        private int[] runtimeIndexes;
        
        public override Task UpdateView(PlayerSeatModel model)
        {
            var curAngles = SeatsConfig.GetAngleSeats(model);
            runtimeIndexes = new int[itemAngles.Length];
            for (int i = 0; i < runtimeIndexes.Length; i++)
            {
                // E.g. itemAngles {0,90,180,270} and curAngles {180,270,0,90} map seat 0 to item 2
                // and seat 1 to item 3. An unknown angle, or a position past curAngles, gives -1.
                runtimeIndexes[i] = i < curAngles.Length ? Array.IndexOf(itemAngles, curAngles[i]): -1;
            }
            return Task.CompletedTask;
        }

        private Func<int, int> beforeInitDlg = i => i;

        public int this[int index]
        {
            get
            {
                // Null only before the first UpdateView, when the index is returned unchanged.
                var runtimeIndex = runtimeIndexes?[index];
                if (runtimeIndex == null)
                {
                    return beforeInitDlg(index);
                }
                return runtimeIndex.Value;
            }
        }
    }
}

/*
 * Serializable per-player balance data for the HZ screen. It holds score parts, win flags, the
 * hand groups and tile codes used to build the winning hand, and the win styles, which start as an
 * empty list.
 */
using System.Collections.Generic;
using Components.Balance;
using Mahjong;
using Mahjong.Balance;
using UnityEngine.Serialization;

namespace HZZZMJ.Balance.View
{
    [System.Serializable]
    public class HZMJPlayerBalance : PlayerBalance
    {
        public int birdScore;
        public int gangScore;
        public bool isShaGui;
        public int totalScore;
        public bool isPao;
        public bool isZimo;
        
        public HandGroupInfo[] handGroups;
        public int[] handTileCodes;
        public List<WinStyleInfo> winStyleInfos = new List<WinStyleInfo>();

    }
}

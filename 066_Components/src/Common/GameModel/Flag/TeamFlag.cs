/*
 * Seat index plus a one-based team number, where 0 means no team.
 */
using System;
using UnityEngine;

namespace Common.GameModel.Flag {
    [Serializable]
    public struct TeamFlag {
        public int index;
        [HeaderAttribute("0无队伍, 1、2..队伍号")]
        public int teamIndex;

        public TeamFlag(int index, int teamId = -1) {
            this.index = index;
            // Shifts and clamps: teamId -1 (the default) gives 0 and teamId 0 gives 1. Anything
            // below -1 also gives 0.
            teamIndex = Math.Max(0, teamId + 1);
        }
    }
}

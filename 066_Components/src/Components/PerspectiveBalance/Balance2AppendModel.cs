/*
 * Holds appended balance amounts as a list of seat-and-amount pairs.
 */
using System.Collections.Generic;
using GameBase;

namespace Components.PerspectiveBalance {
    public class Balance2AppendModel {
        public List<(TSeatType seatType, long num)> appendBalanceList;
    }
}

/*
 * Extends the shared mahjong player balance with opening-hand (qishouhu) score, bird results, piao
 * data and won chips, so the balance screen can show them.
 */
using Mahjong.Balance;
using System.Collections.Generic;

namespace CSMJ.Logic
{
    public class CSMJPlayerBalance : MJPlayerBalance
    {
        public int qishouhuScore;
        public List<int> birds;
        public bool isPiao = false;
        public long piaoBalance = 0L;
        public bool showPiaoBalance = false;
        public bool HasQiShouHu = false;
        public long WonChip = 0L;
        public override int baseScore
        {
            // With a qishouhu hand the base score is normalScore, which excludes the qishouhu
            // part; otherwise it is the full gameScore.
            get { return HasQiShouHu ? this.normalScore : this.gameScore; }
        }
    }
}

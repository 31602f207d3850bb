/*
 * Provides the NCMJ win-type map, which turns four internal win-type keys into Chinese names.
 * Every read of WinTypeMap returns the same dictionary instance.
 */
using System.Collections.Generic;
using UnityEngine;

namespace NCMJ.Audio
{
    public class NCMJDialect : Mahjong.MahjongDialect
    {
        readonly Dictionary<string, string> _winTypeMap = new Dictionary<string, string>()
        {
            { "QiangGang", "抢杠" },
            { "GangKai", "杠开" },
            { "TianHu", "天胡" },
            { "DiHu", "地胡" },
        };
        internal override Dictionary<string, string> WinTypeMap
        {
            get { return _winTypeMap; }
        }
    }

}

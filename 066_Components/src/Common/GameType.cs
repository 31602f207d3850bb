/*
 * Each game has a fixed integer code set by its explicit value, not its order: SDH is 5 though
 * listed late, 101 and up sit apart, and ALL is 999.
 */
using System;

namespace Common
{
    public enum GameType
    {
        Unknown = 0,
        PHZ = 1,
        HGW = 2,
        BYZP = 3,
        CSMJ = 4,
        NCMJ = 6,
        ZZMJ = 7,
        HZZZMJ = 15,
        PDK = 8,
        PDK15 = 9,
        EQW = 10,
        PRISAVIO = 11,
        SDH = 5,
        NCGZ = 12,
        WELBENO = 13,
        DDZ = 14,
        EDH = 16,
        CDD = 17,
        GD = 18,
        XIAOXIAOLE = 101,
        [Obsolete]
        JIBUQI = 102,
        ALL = 999,
    }
}

/*
 * Typed view of the mahjong seat manager. The indexer and PlayerInfos hide the base members and
 * cast seats to PLAYER_INFO, so they apply only when called through this type.
 */
using System.Collections.Generic;
using System.Linq;

namespace Mahjong
{
    public abstract class MahjongPlayerInfoMgrGeneric<PLAYER_INFO> : MahjongPlayerInfoManager where PLAYER_INFO : MahjongPlayerInfo
    {
        public new PLAYER_INFO this[WindDirection wind] => (PLAYER_INFO) base[wind];

        public new IEnumerable<PLAYER_INFO> PlayerInfos => RawPlayerInfos.Cast<PLAYER_INFO>();
    }
}

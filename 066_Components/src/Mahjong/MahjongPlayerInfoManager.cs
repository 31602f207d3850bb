/*
 * Mahjong view over the room's seat infos. It indexes seats by WindDirection, casts each to
 * MahjongPlayerInfo, and offers whole-table dealer and reset operations.
 */
using System.Collections.Generic;
using System.Linq;
using Common;
using GameBase;


namespace Mahjong
{
    public class MahjongPlayerInfoManager : RoomPlayerInfoManager
    {
        public RoomPlayerInfoSprite[] RawPlayerInfos => base.PlayerInfos;

        /// <summary>
        /// The wind's integer value is the array index, and every seat object must be a
        /// MahjongPlayerInfo or the cast throws.
        /// </summary>
        public MahjongPlayerInfo this[WindDirection wind] => (MahjongPlayerInfo) RawPlayerInfos[(int) wind];

        public new IEnumerable<MahjongPlayerInfo> PlayerInfos => RawPlayerInfos.Cast<MahjongPlayerInfo>();

        public void SetDealer(WindDirection wind)
        {
            var count = RawPlayerInfos.Length;
            for (var i = 0; i < count; i++)
            {
                // Every seat is set, so the previous dealer's flag is cleared: with 4 seats and
                // wind 2, seats 0, 1 and 3 get false.
                this[(WindDirection) i].ToggleDealerFlag(i == (int) wind);
            }
        }

        public void Reset()
        {
            for (var i = 0; i < RawPlayerInfos.Length; i++)
            {
                ((MahjongPlayerInfo) RawPlayerInfos[i]).PlayerOut();
                // Each seat's avatar is cleared by the same index taken as a TSeatType; after the
                // loop, all avatars are marked active.
                avatars.Clear((TSeatType)i);
            }
            
            avatars.SetAllPlayerIsActive(true);
        }

        public void SetContinuouslyDealer(WindDirection wind, int times)
        {
            var count = RawPlayerInfos.Length;
            for (var i = 0; i < count; i++)
            {
                var w = (WindDirection) i;
                if (w == wind)
                {
                    // Only the given seat shows the count; all others have the flag turned off.
                    this[w].TogglerContinuouslyDealerFlag(true, times);
                }
                else
                {
                    this[w].TogglerContinuouslyDealerFlag(false);
                }
            }
        }
    }
}

/*
 * Pairs a player flag with a number; the single-argument constructor leaves num at zero.
 */
using System;

namespace Components.PerspectiveBalance
{
    [Serializable]
    public class PlayerFlagData
    {
        public PlayerFlag flag;
        public long num;

        public PlayerFlagData(PlayerFlag flag)
        {
            this.flag = flag;
        }

        public PlayerFlagData(PlayerFlag flag, long num)
        {
            this.flag = flag;
            this.num = num;
        }
    }
}

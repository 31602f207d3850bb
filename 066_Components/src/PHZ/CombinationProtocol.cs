using System.Collections.Generic;
using ScripCardType;

namespace PHZ
{
    /// <summary>
    /// The requests the ZiPai room sends for a play: tag, room, seat, then the play's own fields, the way the other
    /// games lay out their requests. The tags are the ones RoomCommData tracks against the server's replies; the
    /// action key of the prompt goes back last so the reply matches it.
    /// </summary>
    public static class CombinationProtocol
    {
        public static List<string> HitCard(string roomName, int seatIdx, TScripCardNo card, int actionKey)
        {
            return new List<string> { "<cg_Da_Pai>", roomName, seatIdx.ToString(), ((int)card).ToString(), actionKey.ToString() };
        }

        /// <summary>
        /// The three eat types picked, the chi first and then the bi combinations, etNull where there is none.
        /// </summary>
        public static List<string> EatCard(string roomName, int seatIdx, TScripCardNo card, TEatType t1, TEatType t2, TEatType t3, int actionKey)
        {
            return new List<string>
            {
                "<cg_Eat_Pai>", roomName, seatIdx.ToString(), ((int)card).ToString(),
                ((int)t1).ToString(), ((int)t2).ToString(), ((int)t3).ToString(), actionKey.ToString()
            };
        }

        public static List<string> ButtCard(string roomName, int seatIdx, TScripCardNo card, int actionKey)
        {
            return new List<string> { "<cg_Pen_Pai>", roomName, seatIdx.ToString(), ((int)card).ToString(), actionKey.ToString() };
        }

        public static List<string> WinCard(string roomName, int seatIdx, TScripCardNo card, int actionKey)
        {
            return new List<string> { "<cg_Win_Pai>", roomName, seatIdx.ToString(), ((int)card).ToString(), actionKey.ToString() };
        }

        /// <summary>
        /// Passing on the prompt: no card, only the key.
        /// </summary>
        public static List<string> NullCard(string roomName, int seatIdx, int actionKey)
        {
            return new List<string> { "<cg_Null_Pai>", roomName, seatIdx.ToString(), actionKey.ToString() };
        }
    }
}

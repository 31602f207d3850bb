/*
 * Declares one constant header string for a protocol message.
 */
using GameBase;

using ScripCardType;

namespace GameModel
{
    //需要在EventQueue中发送的协议头数据

    public class TGameCommonMsgType
    {
        public const string sg_Begin_Play = "<sg_Begin_Play>";
    }
}

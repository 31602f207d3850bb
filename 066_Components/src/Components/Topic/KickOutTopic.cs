/*
 * Holds one mutable flag that stays false unless the creator sets it.
 */
namespace Components.Topic
{
    public class KickOutTopic
    {
        public bool isGuiding = false;     // 是否是指导棋发生的重新登陆行为
    }
}

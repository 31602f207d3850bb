/*
 * Holds a single public, mutable AvatarPlayer reference and nothing else.
 */
namespace Components.Topic
{
    public class AvatarPlayerClearTopic
    {
        public Avatar.AvatarPlayer AvatarPlayer;
    }
}

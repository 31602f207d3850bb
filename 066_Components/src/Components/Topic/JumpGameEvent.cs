/*
 * Immutable pairing of a game hyperlink with a DoStatus value, both fixed by the constructor. The
 * constructor takes the link first and the status second.
 */
using Nornerio.CoreData.Hyperlink.Extends.Types;
using Nornerio.CoreData.Pattern;

namespace Components.Topic
{
    public class JumpGameEvent
    {
        public readonly DoStatus Status;

        public readonly GameHyperlink GameHyperlink;

        public JumpGameEvent(GameHyperlink gameHyperlink, DoStatus status)
        {
            GameHyperlink = gameHyperlink;
            Status = status;
        }
    }
}

/*
 * Holds a game hyperlink plus an untyped hyperlink object. gameType reads through link, so it
 * throws while link is null.
 */
using Nornerio.CoreData.Games;
using Nornerio.CoreData.Hyperlink.Extends.Types;

namespace Components.Topic.HyperlinkTopics
{
    public class GameHyperlinkTopic
    {
        public GameHyperlink link;
        public object hyperlink;
        public ServerGameType gameType => link.gameType;
    }
}

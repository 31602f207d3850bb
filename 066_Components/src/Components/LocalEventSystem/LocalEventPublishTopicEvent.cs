/*
 * Pairs a topic keyword with a record map, and the topic subscriber hands each one to
 * ExtendEvent.PublishRecord. The static factories build the clock, prop-operation, finish-score
 * and action records. Each factory replaces a timestamp of 0 with the current local time converted
 * by EpochTime.
 */
using System.Collections.Generic;
using Nornerio.Bamboo;
using Nornerio.CoreData.Prop;
using clojure.lang;

namespace Components.LocalEventSystem
{
    public class LocalEventPublishTopicEvent
    {
        public readonly Keyword Topic;
        public readonly IPersistentMap Record;

        public LocalEventPublishTopicEvent(Keyword topic, IPersistentMap record)
        {
            Topic = topic;
            Record = record;
        }

        /// <summary>
        /// A posix of 0 is replaced by the current time, while LocalEventContext's one-second loop
        /// supplies the prop server time here.
        /// </summary>
        public static LocalEventPublishTopicEvent ClockEvent(long posix)
        {
            var record = RT.map(
                RT.keyword(null, "posix"), posix == 0 ? EpochTime.ToEpochTime(System.DateTime.Now) : posix
            );
            return new(RT.keyword(null, "clock"), record);
        }

        /// <summary>
        /// Maps prop operation keywords to publish topics, so :prop/use goes to the :prop-use topic
        /// while the record keeps :prop/use under :op-name.
        /// </summary>
        private static readonly Dictionary<Keyword, Keyword> PropOps = new()
        {
            [RT.keyword("prop", "use")] = RT.keyword(null, "prop-use"),
            [RT.keyword("prop", "generate")] = RT.keyword(null, "prop-generate"),
            [RT.keyword("prop", "buy")] = RT.keyword(null, "prop-buy")
        }; 

        /// <summary>
        /// Only the three ops in PropOps are accepted, and any other keyword makes the dictionary
        /// indexer throw KeyNotFoundException after the record is built. The prop needs a non-null
        /// propSeed because its seedId is read.
        /// </summary>
        public static LocalEventPublishTopicEvent PropOpEvent(string username, Keyword op, Property prop, long opAt = 0)
        {
            var record = RT.map(
                RT.keyword(null, "op-name"), op,
                RT.keyword(null, "prop-id"), prop.propId,
                RT.keyword(null, "prop-name"), prop.name,
                RT.keyword(null, "seed-id"), prop.propSeed.seedId,
                RT.keyword(null, "username"), username,
                RT.keyword(null, "op-at"), opAt == 0 ? EpochTime.ToEpochTime(System.DateTime.Now) : opAt
            );
            return new(PropOps[op], record);
        }

        public static LocalEventPublishTopicEvent FinishScoreEvent(string username,
            string game,
            string server,
            string gameId,
            long money,
            long score,
            long scoreAt = 0)
        {
            var record = RT.map(
                RT.keyword(null, "game"), game,
                RT.keyword(null, "server"), server,
                RT.keyword(null, "game-id"), gameId,
                RT.keyword(null, "money"), money,
                RT.keyword(null, "score"), score,
                RT.keyword(null, "username"), username,
                RT.keyword(null, "score-at"), scoreAt == 0 ? EpochTime.ToEpochTime(System.DateTime.Now) : scoreAt);

            return new(RT.keyword(null, "finish-score"), record);
        }

        /// <summary>
        /// A null actionModes or paiStyles still puts its key in the record, mapped to nil, while a
        /// non-null array becomes a persistent set. The record is published on the :action topic.
        /// </summary>
        public static LocalEventPublishTopicEvent ActionEvent(string username,
            string game,
            string server,
            string gameId,
            string action,
            long actionAt = 0,
            string[] actionModes = null,
            string[] paiStyles = null
        )
        {
            var record = RT.map(
                RT.keyword(null, "game"), game,
                RT.keyword(null, "server"), server,
                RT.keyword(null, "game-id"), gameId,
                RT.keyword(null, "action"), action,
                RT.keyword(null, "action-modes"), actionModes is null ? null : RT.set(actionModes),
                RT.keyword(null, "pai-styles"), paiStyles is null ? null : RT.set(paiStyles),
                RT.keyword(null, "username"), username,
                RT.keyword(null, "action-at"), actionAt == 0 ? EpochTime.ToEpochTime(System.DateTime.Now) : actionAt);
            return new LocalEventPublishTopicEvent(RT.keyword(null, "action"), record);
        }
    }
}

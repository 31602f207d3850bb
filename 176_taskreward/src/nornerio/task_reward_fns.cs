/*
 * Turns task events into prop requests. Based on the topic, it picks a list of seed ids from the
 * record and pairs each with the record's :event/username. It returns one :generate-prop publish,
 * or null when there is nothing to ask for. It reads and writes no state.
 */
using clojure.lang;

/// <summary>
/// Rewards: a :task-progress record of a task just finished asks, on :generate-prop, for one prop of
/// each :task/reward-seed-ids for its user; a :task-expired record does so for its
/// :task/expired-reward-seed-ids.
/// </summary>
public class TaskRewardProcess : AFunction {
    internal static Keyword TaskProgressKey;
    internal static Keyword TaskExpiredKey;
    internal static Keyword UsernameKey;
    internal static Keyword FinishedKey;
    internal static Keyword TargetKey;
    internal static Keyword RewardSeedIdsKey;
    internal static Keyword ExpiredRewardSeedIdsKey;

    static TaskRewardProcess() {
        TaskProgressKey = Keyword.intern(null, "task-progress");
        TaskExpiredKey = Keyword.intern(null, "task-expired");
        UsernameKey = Keyword.intern("event", "username");
        FinishedKey = Keyword.intern("task", "finished");
        TargetKey = Keyword.intern("task", "target");
        RewardSeedIdsKey = Keyword.intern("task", "reward-seed-ids");
        ExpiredRewardSeedIdsKey = Keyword.intern("task", "expired-reward-seed-ids");
    }

    public override object invoke(object context, object topic, object record) {
        object seedIds;
        // Only equality counts: finished 5 of target 5 picks the reward ids, while 4 or 6 of 5
        // fall through to null.
        if (Util.equiv(topic, TaskProgressKey) && Util.equiv(RT.get(record, FinishedKey), RT.get(record, TargetKey))) {
            seedIds = RT.get(record, RewardSeedIdsKey);
        } else if (Util.equiv(topic, TaskExpiredKey)) {
            seedIds = RT.get(record, ExpiredRewardSeedIdsKey);
        } else {
            return null;
        }
        IPersistentVector props = PersistentVector.EMPTY;
        // For username "ann" with ids [7 9], the result is {:publish [[:generate-prop [{:user/name
        // "ann" :seed/id 7} {:user/name "ann" :seed/id 9}]]]}, kept in list order because cons
        // appends. Null or empty ids give null.
        for (ISeq s = RT.seq(seedIds); s != null; s = s.next()) {
            props = props.cons(RT.mapUniqueKeys(Keyword.intern("user", "name"), RT.get(record, UsernameKey), Keyword.intern("seed", "id"), s.first()));
        }
        return RT.count(props) == 0 ? null : RT.mapUniqueKeys(Keyword.intern(null, "publish"), RT.vector(RT.vector(Keyword.intern(null, "generate-prop"), props)));
    }

    public override bool HasArity(int arity) {
        return arity == 3;
    }
}

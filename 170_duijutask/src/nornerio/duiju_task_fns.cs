/*
 * Routes one event for a rounds-played task. A :prop-use record carrying the config's :seed-id
 * starts a fresh task with :duiju-count as its target. A :finish-score record for a configured
 * game advances the user's stored task by one. New and advanced tasks both leave through
 * task-effect as a store-and-publish effect, and other records give nil.
 */
using clojure.lang;

/// <summary>
/// A duiju (rounds played) task: using the prop of the config's :seed-id starts the user's task of
/// :duiju-count rounds; each finished score of one of :games before expiry counts one round.
/// </summary>
public class DuijuTaskProcess : AFunction {
    internal static Keyword ConfigKey;
    internal static Keyword PropUseKey;
    internal static Keyword FinishScoreKey;
    internal static Keyword SeedIdKey;
    internal static Keyword GamesKey;
    internal static Keyword GameKey;
    internal static Keyword DuijuCountKey;
    internal static Keyword UsernameKey;
    internal static Keyword ScoreAtKey;
    internal static Var NewTaskVar;
    internal static Var AdvanceTaskVar;
    internal static Var TaskEffectVar;

    static DuijuTaskProcess() {
        ConfigKey = Keyword.intern(null, "config");
        PropUseKey = Keyword.intern(null, "prop-use");
        FinishScoreKey = Keyword.intern(null, "finish-score");
        SeedIdKey = Keyword.intern(null, "seed-id");
        GamesKey = Keyword.intern(null, "games");
        GameKey = Keyword.intern(null, "game");
        DuijuCountKey = Keyword.intern(null, "duiju-count");
        UsernameKey = Keyword.intern(null, "username");
        ScoreAtKey = Keyword.intern(null, "score-at");
        NewTaskVar = RT.var("nornerio.event.processor.core", "new-task");
        AdvanceTaskVar = RT.var("nornerio.event.processor.core", "advance-task");
        TaskEffectVar = RT.var("nornerio.event.processor.core", "task-effect");
    }

    public override object invoke(object context, object topic, object record) {
        object config = RT.get(context, ConfigKey);
        // Matching uses Util.equiv, so numeric seed-ids of different boxed types still compare
        // equal. A match starts a new task even while one is running.
        if (Util.equiv(topic, PropUseKey) && Util.equiv(RT.get(record, SeedIdKey), RT.get(config, SeedIdKey))) {
            return ((IFn)TaskEffectVar.getRawRoot()).invoke(((IFn)NewTaskVar.getRawRoot()).invoke(config, context, record, RT.get(config, DuijuCountKey)));
        }
        // Only the game is checked, unlike action tasks. contains tests keys, so :games works as a
        // membership test when it is a set.
        if (Util.equiv(topic, FinishScoreKey) && RT.booleanCast(RT.contains(RT.get(config, GamesKey), RT.get(record, GameKey)))) {
            // :score-at is compared against expiry, and a record without it advances regardless of
            // time.
            object task = ((IFn)AdvanceTaskVar.getRawRoot()).invoke(context, RT.get(record, UsernameKey), RT.get(record, ScoreAtKey));
            return task == null ? null : ((IFn)TaskEffectVar.getRawRoot()).invoke(task);
        }
        return null;
    }

    public override bool HasArity(int arity) {
        return arity == 3;
    }
}

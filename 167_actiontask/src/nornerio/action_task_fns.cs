/*
 * Routes one event for an action task. A :prop-use record whose :seed-id equals the config's
 * creates a fresh task of :action-count steps through core's new-task. An :action record for a
 * configured game and action advances the user's stored task through advance-task. Both paths end
 * in task-effect, and advance-task reads the stored task back through the context's :get-state.
 * Any other record yields nil.
 */
using clojure.lang;

/// <summary>
/// An action task: using the prop of the config's :seed-id starts the user's task of :action-count
/// actions; each action of :actions in one of :games before expiry counts one.
/// </summary>
public class ActionTaskProcess : AFunction {
    internal static Keyword ConfigKey;
    internal static Keyword PropUseKey;
    internal static Keyword ActionKey;
    internal static Keyword SeedIdKey;
    internal static Keyword GamesKey;
    internal static Keyword GameKey;
    internal static Keyword ActionsKey;
    internal static Keyword ActionCountKey;
    internal static Keyword UsernameKey;
    internal static Keyword ActionAtKey;
    internal static Var NewTaskVar;
    internal static Var AdvanceTaskVar;
    internal static Var TaskEffectVar;

    static ActionTaskProcess() {
        ConfigKey = Keyword.intern(null, "config");
        PropUseKey = Keyword.intern(null, "prop-use");
        ActionKey = Keyword.intern(null, "action");
        SeedIdKey = Keyword.intern(null, "seed-id");
        GamesKey = Keyword.intern(null, "games");
        GameKey = Keyword.intern(null, "game");
        ActionsKey = Keyword.intern(null, "actions");
        ActionCountKey = Keyword.intern(null, "action-count");
        UsernameKey = Keyword.intern(null, "username");
        ActionAtKey = Keyword.intern(null, "action-at");
        NewTaskVar = RT.var("nornerio.event.processor.core", "new-task");
        AdvanceTaskVar = RT.var("nornerio.event.processor.core", "advance-task");
        TaskEffectVar = RT.var("nornerio.event.processor.core", "task-effect");
    }

    public override object invoke(object context, object topic, object record) {
        object config = RT.get(context, ConfigKey);
        // Equality uses Util.equiv, so a seed-id of 1 and one of 1L match. A matching :prop-use
        // starts a new task even while one is running.
        if (Util.equiv(topic, PropUseKey) && Util.equiv(RT.get(record, SeedIdKey), RT.get(config, SeedIdKey))) {
            return ((IFn)TaskEffectVar.getRawRoot()).invoke(((IFn)NewTaskVar.getRawRoot()).invoke(config, context, record, RT.get(config, ActionCountKey)));
        }
        // contains tests keys, so :games and :actions act as membership tests when they are sets.
        if (Util.equiv(topic, ActionKey) && RT.booleanCast(RT.contains(RT.get(config, GamesKey), RT.get(record, GameKey))) && RT.booleanCast(RT.contains(RT.get(config, ActionsKey), RT.get(record, ActionKey)))) {
            // :action-at is the time compared against the task's expiry; when it is absent, expiry
            // is not checked.
            object task = ((IFn)AdvanceTaskVar.getRawRoot()).invoke(context, RT.get(record, UsernameKey), RT.get(record, ActionAtKey));
            return task == null ? null : ((IFn)TaskEffectVar.getRawRoot()).invoke(task);
        }
        return null;
    }

    public override bool HasArity(int arity) {
        return arity == 3;
    }
}

using clojure.lang;

/// <summary>
/// Server-sent pushes of the logged-in user: an :sse record for the config's :username, or for no
/// user, goes to the :notify-handler as an :sse body; others are dropped.
/// </summary>
public class SseProcess : AFunction {
    internal static Keyword ConfigKey;
    internal static Keyword UsernameKey;
    internal static Keyword EventUsernameKey;

    static SseProcess() {
        ConfigKey = Keyword.intern(null, "config");
        UsernameKey = Keyword.intern(null, "username");
        EventUsernameKey = Keyword.intern("event", "username");
    }

    public override object invoke(object context, object topic, object record) {
        object username = RT.get(record, EventUsernameKey);
        if (username != null && !Util.equiv(username, RT.get(RT.get(context, ConfigKey), UsernameKey))) {
            return null;
        }
        return RT.mapUniqueKeys(Keyword.intern(null, "notify"), RT.vector(RT.mapUniqueKeys(Keyword.intern(null, "service"), Keyword.intern(null, "sse"), Keyword.intern(null, "body"), record)));
    }

    public override bool HasArity(int arity) {
        return arity == 3;
    }
}

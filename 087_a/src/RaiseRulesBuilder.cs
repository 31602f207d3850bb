/// <summary>
/// Turns a raise config into the runtime rule fields. nil or false gives nil, and any other value
/// is wrapped as {:raise-config config, :raise-validators [:not-in-raise-window? :already-raised?
/// :invalid-mul?]}. The validators are named by keywords in that fixed vector order, and the var
/// -&gt;raise-rules is bound to an instance.
/// </summary>
public class RaiseRulesBuilder : global::clojure.lang.AFunction
{
    internal static global::clojure.lang.Keyword RaiseValidatorsKey;
    internal static global::clojure.lang.Keyword RaiseConfigKey;
    internal static global::clojure.lang.Keyword NotInRaiseWindowKey;
    internal static global::clojure.lang.Keyword InvalidMulKey;
    internal static global::clojure.lang.Keyword AlreadyRaisedKey;
    static RaiseRulesBuilder()
    {
        RaiseValidatorsKey = global::clojure.lang.Keyword.intern(null, "raise-validators");
        RaiseConfigKey = global::clojure.lang.Keyword.intern(null, "raise-config");
        NotInRaiseWindowKey = global::clojure.lang.Keyword.intern(null, "not-in-raise-window?");
        InvalidMulKey = global::clojure.lang.Keyword.intern(null, "invalid-mul?");
        AlreadyRaisedKey = global::clojure.lang.Keyword.intern(null, "already-raised?");
    }
    public RaiseRulesBuilder()
    {
    }
    public override object invoke(object raiseConfig)
    {
        object config = raiseConfig;
        // Only nil and false take this branch; an empty map is truthy and still gets the full rule
        // map with all three validator keywords.
        if (!global::clojure.lang.RT.booleanCast(config))
        {
            return null;
        }
        return global::clojure.lang.RT.mapUniqueKeys(global::RaiseRulesBuilder.RaiseConfigKey, raiseConfig, global::RaiseRulesBuilder.RaiseValidatorsKey, global::clojure.lang.RT.vector(global::RaiseRulesBuilder.NotInRaiseWindowKey, global::RaiseRulesBuilder.AlreadyRaisedKey, global::RaiseRulesBuilder.InvalidMulKey));
    }
    public override bool HasArity(int arity)
    {
        if (arity != 1)
        {
            return false;
        }
        return true;
    }
}

/*
 * Handles the :repeat-4 strategy. It ignores its own options and calls assign-cards-by-strategy
 * again with {:type :repeat-connect :repeat-cnt 4} and the same deck; :repeat-connect is the value
 * under which ConnectRepeatAssigner is registered. If the call reaches that method, its
 * connect-cnt default of 1 applies, so one value is repeated four times.
 */
using clojure.lang;

public class RepeatFourOptions : clojure.lang.AFunction
{
    internal static Keyword KeyRepeatCnt;
    internal static Keyword KeyType;
    internal static Keyword KeyRepeatConnect;
    internal static Var AssignCardsVar;

    static RepeatFourOptions()
    {
        RepeatFourOptions.KeyRepeatCnt = Keyword.intern((string) null, "repeat-cnt");
        RepeatFourOptions.KeyType = Keyword.intern((string) null, "type");
        RepeatFourOptions.KeyRepeatConnect = Keyword.intern((string) null, "repeat-connect");
        RepeatFourOptions.AssignCardsVar = clojure.lang.RT.var("norsavel.poker-utils.gen", "assign-cards-by-strategy");
    }

    public RepeatFourOptions()
    {
    }

    public override object invoke(object _opts, object deck)
    {
        return ((IFn)RepeatFourOptions.AssignCardsVar.getRawRoot()).invoke((object)(APersistentMap)clojure.lang.RT.mapUniqueKeys(new object[4]
        {
            RepeatFourOptions.KeyType,
            RepeatFourOptions.KeyRepeatConnect,
            RepeatFourOptions.KeyRepeatCnt,
            (object) 4L
        }), deck);
    }

    public override bool HasArity(int arity)
    {
        if (arity != 2)
        {
            return false;
        }
        return true;
    }
}

using Magic;
using Clojure = global::clojure.lang;

public partial class ParseCardArgs : Clojure.RestFn
{
    internal static readonly Clojure.Keyword CardKey = Clojure.Keyword.intern(null, "card");
    internal static readonly Clojure.Keyword UuidKey = Clojure.Keyword.intern(null, "uuid");
    internal static readonly Clojure.Var CreateIdVar = Clojure.RT.var("norsavel.poker-utils.card", "create-id");
    internal static readonly Clojure.Var ParseLongVar = Clojure.RT.var("norsavel.poker-utils.card", "parse-long");
    internal static readonly Clojure.Var ToKeywordVar = Clojure.RT.var("norsavel.poker-utils.card", "to-keyword");
    internal static readonly Clojure.Var ExInfoVar = Clojure.RT.var("clojure.core", "ex-info");
    internal static readonly Clojure.Var PokerCardCtorVar = Clojure.RT.var("norsavel.poker-utils.card", "->PokerCard");
    internal static readonly Clojure.Var ValidCardsIdsVar = Clojure.RT.var("norsavel.poker-utils.card", "valid-cards-ids");

    public override object doInvoke(object dsn, object rest)
    {
        return invokeTyped(dsn, (Clojure.ISeq)rest);
    }

    public override bool HasArity(int arity) { if (arity < 1) { return false; } return true; }
    public override int getRequiredArity() { return 1; }
}

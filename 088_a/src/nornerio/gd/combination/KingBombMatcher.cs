/*
 * Provides the :king-bomb case of the find-type-matches multimethod. eval adds a KingBombMatcher
 * under that dispatch value. Each call reads the :kings entry from its second argument and returns
 * either a vector holding one generated match or nil.
 */
using System;
using RT = clojure.lang.RT;
using clojure.lang;
using Magic;
/// <summary>
/// Handler for :king-bomb. It succeeds only when exactly four kings are present.
/// </summary>
public class KingBombMatcher : clojure.lang.AFunction{
    static KingBombMatcher()
    {
    }
    public override Object invoke(Object i, Object args, Object m)
    {
        object isSeq = ((IFn)(IsSeqVar.getRawRoot())).invoke(args);
        // A seq argument, such as keyword-style rest arguments, becomes a hash map of alternating
        // keys and values, so (:kings [k1 k2]) gives {:kings [k1 k2]}. A map is used as it is.
        object arg_process = RT.booleanCast(isSeq) ? PersistentHashMap.create((ISeq)((IFn)(SeqVar.getRawRoot())).invoke((ISeq)args)) : args;
        object kings = RT.get(arg_process, KingsKey);
        // Three or five kings give nil, not an empty vector. On success it returns one match made
        // of four :j-suited cards.
        return 4L == RT.count(kings) ? RT.vector(new object[]{ ((IFn)(GenMatchVar.getRawRoot())).invoke(KingBombKey, ((IFn)(RepeatVar.getRawRoot())).invoke(4L, RT.mapUniqueKeys(new object[]{ SuitKey, JKey }))) }) : null;
    }
    public override bool HasArity(int arity)
    {
        // Only the three-argument invoke is overridden. Its first and third arguments are not
        // read.
        return arity == 3;
    }
    static internal Keyword SuitKey = RT.keyword(null, "suit");
    static internal Keyword KingBombKey = RT.keyword(null, "king-bomb");
    static internal Keyword JKey = RT.keyword(null, "j");
    static internal Keyword KingsKey = RT.keyword(null, "kings");
    static internal Var EqualsVar = RT.var("clojure.core", "=");
    static internal Var RepeatVar = RT.var("clojure.core", "repeat");
    static internal Var CountVar = RT.var("clojure.core", "count");
    static internal Var IsSeqVar = RT.var("clojure.core", "seq?");
    static internal Var GenMatchVar = RT.var("nornerio.gd.combination.type", "gen-match");
    static internal Var SeqVar = RT.var("clojure.core", "seq");
}
namespace nornerio.gd.combination
{
    public static class type_expr_67
    {
        public static void eval()
{
 ((MultiFn)RT.var("nornerio.gd.combination.type", "find-type-matches").getRawRoot()).addMethod(Keyword.intern(null, "king-bomb"), (IFn)new KingBombMatcher());
}
    }
}

/*
 * Works out the pull pattern for the :from-effect map in args: a list of update keys becomes a
 * pattern of ? placeholders, otherwise the :pullable/pull value is used, and a vector there yields
 * only its first element.
 */
using clojure.lang;

public class PullFromEffect : AFunction {
    internal static Keyword FromEffectKey = Keyword.intern((string)null, "from-effect");
    internal static Keyword UpdateKeysFn = Keyword.intern("pullable", "update-keys");
    internal static Keyword PullFn = Keyword.intern("pullable", "pull");
    internal static Var FirstFn = RT.var("clojure.core", "first");
    internal static Var ZipmapFn = RT.var("clojure.core", "zipmap");
    internal static Var VectorPredFn = RT.var("clojure.core", "vector?");
    internal static Var SeqFn = RT.var("clojure.core", "seq");
    internal static Var SeqPredFn = RT.var("clojure.core", "seq?");
    internal static Var RepeatFn = RT.var("clojure.core", "repeat");

    public override object invoke(object args) {
        object isSeq = ((IFn)SeqPredFn.getRawRoot()).invoke(args);
        // A keyword-argument seq becomes a hash map; a map is used as given.
        object options = (isSeq is bool ? (bool)isSeq : isSeq != null)
            ? PersistentHashMap.create((ISeq)((IFn)SeqFn.getRawRoot()).invoke((ISeq)args))
            : args;
        object fromEffect = RT.get(options, FromEffectKey);
        // Keywords invoked as functions look themselves up, so a nil fromEffect gives nil here and
        // below, and the whole result is nil.
        object updateKeys = ((IFn)UpdateKeysFn).invoke(fromEffect);
        // Example: update keys [:a :b] give {:a ?, :b ?}; an empty list gives {}, which is
        // non-null, so :pullable/pull is then not read.
        object pattern = updateKeys == null
            ? null
            : ((IFn)ZipmapFn.getRawRoot()).invoke(updateKeys, ((IFn)RepeatFn.getRawRoot()).invoke(Symbol.intern((string)null, "?")));
        object pull = (pattern is bool ? (bool)pattern : pattern != null) ? pattern : ((IFn)PullFn).invoke(fromEffect);
        object isVector = ((IFn)VectorPredFn.getRawRoot()).invoke(pull);
        // Any non-vector pull, including a map or nil, is returned unchanged.
        return (isVector is bool ? (bool)isVector : isVector != null) ? ((IFn)FirstFn.getRawRoot()).invoke(pull) : pull;
    }

    public override bool HasArity(int arity) {
        return arity == 1;
    }
}

/*
 * Adds one pullable operation to the request body. The entry's key is an operation form and its
 * value is the pull pattern. The op name comes from the options, and the form is the bare name,
 * (name :with [selection]) or (name :batch batch). Which form is used depends on the effect's
 * :pullable/batch and :pullable/with and on the options' :pullable/with key list. The pattern is
 * the effect's :pullable/pull, falling back to the options' :pullable/full-pull.
 */
using clojure.lang;

public class PullableBatchBuilder : AFunction
{
    internal static Keyword PullableBatchKeyword;
    internal static Keyword PullableOpNameKeyword;
    internal static Keyword ElseKeyword;
    internal static Keyword PullableFullPullKeyword;
    internal static Keyword BatchKeyword;
    internal static Keyword PullableWithKeyword;
    internal static Keyword WithKeyword;
    internal static Keyword PullablePullKeyword;
    internal static Keyword BodyKeyword;
    internal static Var SelectKeysVar;
    internal static Var ListVar;
    internal static Var SeqPredicateVar;
    internal static Var AssocInVar;
    internal static Var SeqVar;

    static PullableBatchBuilder()
    {
        PullableBatchKeyword = Keyword.intern("pullable", "batch");
        PullableOpNameKeyword = Keyword.intern("pullable", "op-name");
        ElseKeyword = Keyword.intern(null, "else");
        PullableFullPullKeyword = Keyword.intern("pullable", "full-pull");
        BatchKeyword = Keyword.intern(null, "batch");
        PullableWithKeyword = Keyword.intern("pullable", "with");
        WithKeyword = Keyword.intern(null, "with");
        PullablePullKeyword = Keyword.intern("pullable", "pull");
        BodyKeyword = Keyword.intern(null, "body");
        SelectKeysVar = RT.var("clojure.core", "select-keys");
        ListVar = RT.var("clojure.core", "list");
        SeqPredicateVar = RT.var("clojure.core", "seq?");
        AssocInVar = RT.var("clojure.core", "assoc-in");
        SeqVar = RT.var("clojure.core", "seq");
    }

    public override object invoke(object req, object options, object effect)
    {
        var optionsIsSeq = ((IFn)SeqPredicateVar.getRawRoot()).invoke(options);
        var opts = (optionsIsSeq is bool ? (bool)optionsIsSeq : optionsIsSeq != null) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq)options)) : options;
        // In the options, :pullable/with is a list of effect keys to select; on the effect, the
        // same key holds a ready-made selection.
        var opName = RT.get(opts, PullableOpNameKeyword);
        var withKeys = RT.get(opts, PullableWithKeyword);
        var fullPull = RT.get(opts, PullableFullPullKeyword);

        var effectIsSeq = ((IFn)SeqPredicateVar.getRawRoot()).invoke(effect);
        var effectMap = (effectIsSeq is bool ? (bool)effectIsSeq : effectIsSeq != null) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq)effect)) : effect;
        var pull = RT.get(effectMap, PullablePullKeyword);

        object result;
        // Without an op name in the options, nothing is added and the request is returned as it
        // was.
        if (!(opName is bool ? (bool)opName : opName != null))
        {
            result = req;
        }
        else
        {
            var batch = PullableBatchKeyword.invoke(effectMap);
            var withValue = PullableWithKeyword.invoke(effectMap);
            object withSelection;
            // An explicit :pullable/with on the effect wins; otherwise the options' key list picks
            // entries from the effect, and with neither the selection is nil.
            if (!(withValue is bool ? (bool)withValue : withValue != null))
            {
                // select-keys returns a map even when none of the keys are present, and an empty
                // map is truthy. So any options key list yields a :with form, possibly (name :with
                // [{}]).
                withSelection = (withKeys is bool ? (bool)withKeys : withKeys != null) ? ((IFn)SelectKeysVar.getRawRoot()).invoke(effectMap, withKeys) : null;
            }
            else
            {
                withSelection = withValue;
            }

            object op;
            // A truthy :pullable/batch takes precedence, and the selection is then ignored.
            if (!(batch is bool ? (bool)batch : batch != null))
            {
                // Example: op name :user/get with selection {:id 7} gives the key (:user/get :with
                // [{:id 7}]); with no selection the bare :user/get is used.
                op = (withSelection is bool ? (bool)withSelection : withSelection != null) ? ((IFn)ListVar.getRawRoot()).invoke(opName, WithKeyword, RT.vector(withSelection)) : opName;
            }
            else
            {
                op = ((IFn)ListVar.getRawRoot()).invoke(opName, BatchKeyword, batch);
            }

            // The op form itself becomes a key inside :body, so equal forms overwrite each other.
            // The stored value is nil when neither pull source is set.
            result = ((IFn)AssocInVar.getRawRoot()).invoke(req, RT.vector(BodyKeyword, op), (pull is bool ? (bool)pull : pull != null) ? pull : fullPull);
        }

        return result;
    }

    public override bool HasArity(int arity)
    {
        return arity == 3;
    }
}

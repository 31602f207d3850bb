/*
 * Builds the database part of an effect from a user map. Each entry of the user map is turned into
 * a partial effect map by the transform multimethod, and those maps are merged so that values
 * under the same key are concatenated. The merged :db value is then handed to db-effect.
 * TransformInvoker carries the context and user into each per-entry call.
 */
using clojure.lang;


public class BuildDbEffects : AFunction {
    internal static Keyword StartLineKey;
    internal static Keyword SourceSpanKey;
    internal static Keyword DbKey;
    internal static Keyword EndColumnKey;
    internal static Keyword ColumnKey;
    internal static Keyword LineKey;
    internal static Keyword EndLineKey;
    internal static Keyword StartColumnKey;
    internal static Var NthVar;
    internal static Var TransformVar;
    internal static Var ApplyVar;
    internal static Var UpdateVar;
    internal static Var ConcatVar;
    internal static Var MapVar;
    internal static Var DbEffectVar;
    internal static Var MergeWithVar;

    static BuildDbEffects() {
        StartLineKey = Keyword.intern(null, "start-line");
        SourceSpanKey = Keyword.intern(null, "source-span");
        DbKey = Keyword.intern(null, "db");
        EndColumnKey = Keyword.intern(null, "end-column");
        ColumnKey = Keyword.intern(null, "column");
        LineKey = Keyword.intern(null, "line");
        EndLineKey = Keyword.intern(null, "end-line");
        StartColumnKey = Keyword.intern(null, "start-column");
        NthVar = RT.var("clojure.core", "nth");
        TransformVar = RT.var("nornerio.prop.effect.impl", "transform");
        ApplyVar = RT.var("clojure.core", "apply");
        UpdateVar = RT.var("clojure.core", "update");
        ConcatVar = RT.var("clojure.core", "concat");
        MapVar = RT.var("clojure.core", "map");
        DbEffectVar = RT.var("nornerio.prop.effect.impl", "db-effect");
        MergeWithVar = RT.var("clojure.core", "merge-with");
    }

    public BuildDbEffects() {
    }

    /// <summary>
    /// With an empty user, map yields nothing and merge-with returns nil, yet update still produces
    /// {:db (db-effect nil)}. An entry whose transform returns nil adds nothing, because merge-with
    /// skips nil maps.
    /// </summary>
    public override object invoke(object context, object user) {
        IFn update = (IFn)UpdateVar.getRawRoot();
        IFn apply = (IFn)ApplyVar.getRawRoot();
        object mergeWith = MergeWithVar.getRawRoot();
        object concat = ConcatVar.getRawRoot();
        IFn map = (IFn)MapVar.getRawRoot();
        TransformInvoker transformEntry = new TransformInvoker();
        transformEntry.context = context;
        transformEntry.user = user;
        // Example: two entries giving {:db [a]} and {:db [b]} merge to {:db (a b)}, and db-effect
        // is then applied to that sequence. The metadata attached to the per-entry function holds
        // only line and column keys.
        return update.invoke(apply.invoke(mergeWith, concat, map.invoke(((IObj)transformEntry).withMeta(RT.mapUniqueKeys(LineKey, 96, ColumnKey, 38, SourceSpanKey, RT.mapUniqueKeys(StartLineKey, 96, StartColumnKey, 38, EndLineKey, 96, EndColumnKey, 78))), user)), DbKey, DbEffectVar.getRawRoot());
    }

    public override bool HasArity(int arity) {
        if (arity != 2) {
            return false;
        }
        return true;
    }
}

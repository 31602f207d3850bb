/*
 * Defines the Clojure namespace nornerio.integrated-client.design.game.game-perform.pos-fx at load
 * time and binds its vars: two hyperlink descriptors for the partner-cards UI (a shown one and a
 * hidden one), a function that picks between them, two bomb lookup tables, and a factory for bomb
 * entity effects. Initialize must run first. It enters the namespace, requires nornerio.hyperlink
 * and registers the namespace in *loaded-libs*, then evaluates each var definition in order. Order
 * matters where a later var reads an earlier one: hide-look-partner-ui is built from
 * show-look-partner-ui's root. The AFunction subclasses cache keywords and Vars in static
 * constructors and read each Var's current root only when invoked.
 */
using System.Collections;
using clojure.lang;

public static class ExpressionLoader
{
    /// <summary>
    /// Runs the namespace set-up before any var definition so every RT.var call below interns into
    /// an existing namespace. Each expression is then evaluated in sequence.
    /// </summary>
    public static void Initialize()
    {
        nornerio.integrated_client.design_expr_6.eval();
        nornerio.integrated_client.design.game.game_perform.pos_fx_expr_0.eval();
        nornerio.integrated_client.design.game.game_perform.pos_fx_expr_1.eval();
        nornerio.integrated_client.design.game.game_perform.pos_fx_expr_2.eval();
        nornerio.integrated_client.design.game.game_perform.pos_fx_expr_3.eval();
        nornerio.integrated_client.design.game.game_perform.pos_fx_expr_4.eval();
        nornerio.integrated_client.design.game.game_perform.pos_fx_expr_5.eval();
        nornerio.integrated_client.design.game.game_perform.pos_fx_expr_6.eval();
        nornerio.integrated_client.design.game.game_perform.pos_fx_expr_7.eval();
        nornerio.integrated_client.design.game.game_perform.pos_fx_expr_8.eval();
        nornerio.integrated_client.design.game.game_perform.pos_fx_expr_9.eval();
        nornerio.integrated_client.design.game.game_perform.pos_fx_expr_10.eval();
        nornerio.integrated_client.design.game.game_perform.pos_fx_expr_11.eval();
        nornerio.integrated_client.design.game.game_perform.pos_fx_expr_12.eval();
        nornerio.integrated_client.design.game.game_perform.pos_fx_expr_13.eval();
        nornerio.integrated_client.design.game.game_perform.pos_fx_expr_14.eval();
    }
}

public class HyperlinkRequireFn : AFunction
{
    /// <summary>
    /// Vars are resolved once here. getRawRoot at call time still sees whatever root the Var holds
    /// then.
    /// </summary>
    internal static Var ReferVar;
    internal static Var RequireVar;

    static HyperlinkRequireFn()
    {
        ReferVar = RT.var("clojure.core", "refer");
        RequireVar = RT.var("clojure.core", "require");
    }

    public HyperlinkRequireFn()
    {
    }

    public override object invoke()
    {
        // Pushes an empty binding frame so the matching pop in the finally block always has a
        // frame to remove, even if refer or require throws.
        Var.pushThreadBindings((Associative)PersistentArrayMap.EMPTY);
        try
        {
            ((IFn)ReferVar.getRawRoot()).invoke(Symbol.intern((string)null, "clojure.core"));
            // Loads nornerio.hyperlink under the alias hl in the current namespace.
            return ((IFn)RequireVar.getRawRoot()).invoke(RT.vector(new object[] { Symbol.intern((string)null, "nornerio.hyperlink"), Keyword.intern((string)null, "as"), Symbol.intern((string)null, "hl") }));
        }
        finally
        {
            Var.popThreadBindings();
        }
    }

    /// <summary>
    /// Accepts only zero arguments, matching invoke().
    /// </summary>
    public override bool HasArity(int @as)
    {
        if(@as != 0)
        {
            return false;
        }

        return true;
    }
}

public class LoadedLibsRegistrar : AFunction
{
    internal static Var DerefVar;
    internal static Var CommuteVar;
    internal static Var ConjVar;

    static LoadedLibsRegistrar()
    {
        DerefVar = RT.var("clojure.core", "deref");
        CommuteVar = RT.var("clojure.core", "commute");
        ConjVar = RT.var("clojure.core", "conj");
    }

    public LoadedLibsRegistrar()
    {
    }

    public override object invoke()
    {
        // The symbol carries the namespace doc string as metadata, the same way in-ns received it.
        Symbol namespaceName = (Symbol)((IObj)Symbol.intern((string)null, "nornerio.integrated-client.design.game.game-perform.pos-fx")).withMeta(RT.mapUniqueKeys(new object[] { Keyword.intern((string)null, "doc"), "pos位置相关的特效" }));
        // Runs (commute *loaded-libs* conj ns-symbol). commute only works inside a transaction,
        // which is why the caller wraps this in LockingTransaction.runInTransaction.
        return ((IFn)CommuteVar.getRawRoot()).invoke(
            ((IFn)DerefVar.getRawRoot()).invoke(RT.var("clojure.core", "*loaded-libs*")),
            ConjVar.getRawRoot(),
            namespaceName);
    }

    public override bool HasArity(int @as)
    {
        if(@as != 0)
        {
            return false;
        }

        return true;
    }
}

namespace nornerio.integrated_client
{
    public static class design_expr_6
    {
        /// <summary>
        /// Mirrors an ns form: switch to the namespace, set its doc, require the hyperlink library,
        /// then record the library as loaded.
        /// </summary>
        public static void eval()
        {
            ((IFn)RT.var("clojure.core", "in-ns").getRawRoot())
                .invoke((Symbol)((IObj)Symbol.intern((string)null,
                    "nornerio.integrated-client.design.game.game-perform.pos-fx"))
                    .withMeta(RT.mapUniqueKeys(new object[] { Keyword.intern((string)null, "doc"), "pos位置相关的特效" })));
             // Looks up the namespace that in-ns just created. Metadata on the symbol is not
             // copied onto the namespace, so the next line sets the doc map explicitly.
             Namespace
             n = Namespace.find(
                     (Symbol)((IObj)Symbol.intern((string)null,
                         "nornerio.integrated-client.design.game.game-perform.pos-fx"))
                         .withMeta(RT.mapUniqueKeys(new object[] { Keyword.intern((string)null, "doc"), "pos位置相关的特效" })));
             // resetMeta replaces any existing namespace metadata rather than merging into it.
             n.resetMeta(RT.mapUniqueKeys(new object[] { Keyword.intern((string)null, "doc"), "pos位置相关的特效" }));
             ((IFn)new HyperlinkRequireFn()).invoke();
             // Registration is skipped only for clojure.core. Here the name is a fixed symbol in
             // the pos-fx namespace, so the comparison is false and registration runs.
             if(!((Symbol)((IObj)Symbol.intern((string)null,
                            "nornerio.integrated-client.design.game.game-perform.pos-fx"))
                            .withMeta(RT.mapUniqueKeys(new object[] { Keyword.intern((string)null, "doc"), "pos位置相关的特效" })))
                        .Equals(Symbol.intern((string)null,
                            "clojure.core")))

             { LockingTransaction.runInTransaction(new LoadedLibsRegistrar()); }
        }
    }
}

namespace nornerio.integrated_client.design.game.game_perform
{
    public static class pos_fx_expr_0
    {
        public static void eval()
        {
            // RT.var interns the var if it does not exist yet, so the first definition creates it
            // in the pos-fx namespace.
            Var v = RT.var(
                        "nornerio.integrated-client.design.game.game-perform.pos-fx", "show-look-partner-ui");
            // The root is a constant hyperlink descriptor map with a bridge-view type, the
            // simple-id-view view id and a string id. LookPartnerCardsFn returns this exact map.
            v.bindRoot(RT.mapUniqueKeys(new object[] { Keyword.intern("hyperlink", "type"), Keyword.intern("hyperlink.type", "bridge-view"), Keyword.intern((string)null, "bridge-view-id"), Keyword.intern("bridge-view-id", "simple-id-view"), Keyword.intern((string)null, "id"), "队友手牌" }));
            // Attaches source-position metadata (line, column and span) to the var. It is not used
            // by the var's value.
            v.setMeta(RT.mapUniqueKeys(new object[] { Keyword.intern((string)null, "source-span"), RT.mapUniqueKeys(new object[] { Keyword.intern((string)null, "start-line"), 7, Keyword.intern((string)null, "start-column"), 2, Keyword.intern((string)null, "end-line"), 9, Keyword.intern((string)null, "end-column"), 52 }), Keyword.intern((string)null, "column"), 2, Keyword.intern((string)null, "line"), 7, Keyword.intern((string)null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/game/game_perform/pos_fx.clj" }));
        }
    }

    public static class pos_fx_expr_1
    {
        public static void eval()
        {
            // This must run after pos_fx_expr_0 because the root is derived from
            // show-look-partner-ui's current root.
            Var v = RT.var(
                        "nornerio.integrated-client.design.game.game-perform.pos-fx", "hide-look-partner-ui");
            // Uses assoc, so the root is a copy of the show descriptor with :active false added. A
            // later rebinding of show-look-partner-ui does not update this value.
            v.bindRoot(
                ((IFn)RT.var("clojure.core", "assoc").getRawRoot()).invoke(
                    RT.var("nornerio.integrated-client.design.game.game-perform.pos-fx", "show-look-partner-ui").getRawRoot(),
                    Keyword.intern((string)null, "active"),
                    Magic.Constants.False));
            v.setMeta(RT.mapUniqueKeys(new object[] { Keyword.intern((string)null, "source-span"), RT.mapUniqueKeys(new object[] { Keyword.intern((string)null, "start-line"), 10, Keyword.intern((string)null, "start-column"), 2, Keyword.intern((string)null, "end-line"), 10, Keyword.intern((string)null, "end-column"), 70 }), Keyword.intern((string)null, "column"), 2, Keyword.intern((string)null, "line"), 10, Keyword.intern((string)null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/game/game_perform/pos_fx.clj" }));
        }
    }

    public static class pos_fx_expr_2
    {
        public static void eval()
        {
            Var v = RT.var(
                        "nornerio.integrated-client.design.game.game-perform.pos-fx", "look-partner-cards");
            // The var's root is a function object. Callers reach it through the var, and
            // LookPartnerCardsFn itself reads the show and hide vars at call time.
            v.bindRoot(new LookPartnerCardsFn());
            // The arglists metadata records the expected call shape: a map destructured for db-kv
            // and design/showing-game-user-pos, plus an ignored second argument.
            v.setMeta(RT.mapUniqueKeys(new object[] { Keyword.intern((string)null, "arglists"), PersistentList.create((IList)new object[] { RT.vector(new object[] { RT.mapUniqueKeys(new object[] { Keyword.intern((string)null, "keys"), RT.vector(new object[] { Symbol.intern((string)null, "db-kv"), Symbol.intern("design", "showing-game-user-pos") }) }), Symbol.intern((string)null, "_") }) }), Keyword.intern((string)null, "source-span"), RT.mapUniqueKeys(new object[] { Keyword.intern((string)null, "start-line"), 12, Keyword.intern((string)null, "start-column"), 2, Keyword.intern((string)null, "end-line"), 18, Keyword.intern((string)null, "end-column"), 30 }), Keyword.intern((string)null, "column"), 2, Keyword.intern((string)null, "line"), 12, Keyword.intern((string)null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/game/game_perform/pos_fx.clj" }));
        }
    }

    public static class pos_fx_expr_3
    {
        public static void eval()
        {
            Var v = RT.var(
                        "nornerio.integrated-client.design.game.game-perform.pos-fx", "bomb-rotation");
            // Maps a seat keyword to a three-element rotation vector. Only the second component
            // differs: bottom 0, right 270, top 180, left 90. BombEffectFn merges the entry for
            // the player's seat into the entity map. A seat not listed here yields nil, and no
            // rotation key is added.
            v.bindRoot(RT.mapUniqueKeys(new object[] {
                Keyword.intern((string)null, "bottom"), RT.mapUniqueKeys(new object[] { Keyword.intern((string)null, "rotation"), RT.vector(new object[] { 0L, 0L, 0L }) }),
                Keyword.intern((string)null, "right"), RT.mapUniqueKeys(new object[] { Keyword.intern((string)null, "rotation"), RT.vector(new object[] { 0L, 270L, 0L }) }),
                Keyword.intern((string)null, "top"), RT.mapUniqueKeys(new object[] { Keyword.intern((string)null, "rotation"), RT.vector(new object[] { 0L, 180L, 0L }) }),
                Keyword.intern((string)null, "left"), RT.mapUniqueKeys(new object[] { Keyword.intern((string)null, "rotation"), RT.vector(new object[] { 0L, 90L, 0L }) }) }));
            v.setMeta(RT.mapUniqueKeys(new object[] { Keyword.intern((string)null, "source-span"), RT.mapUniqueKeys(new object[] { Keyword.intern((string)null, "start-line"), 22, Keyword.intern((string)null, "start-column"), 2, Keyword.intern((string)null, "end-line"), 25, Keyword.intern((string)null, "end-column"), 51 }), Keyword.intern((string)null, "column"), 2, Keyword.intern((string)null, "line"), 22, Keyword.intern((string)null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/game/game_perform/pos_fx.clj" }));
        }
    }

    public static class pos_fx_expr_4
    {
        public static void eval()
        {
            Var v = RT.var(
                        "nornerio.integrated-client.design.game.game-perform.pos-fx", "bomb-scale");
            // Maps a card count from 1 to 7 to a size factor. BombEffectFn falls back to 1 for any
            // count not in this map, such as 8 or nil. The keys are longs, so lookups need a
            // matching numeric key.
            v.bindRoot(RT.mapUniqueKeys(new object[] { 1L, 0.9, 2L, 0.9, 3L, 0.9, 4L, 1L, 5L, 1.1, 6L, 1.25, 7L, 1.5 }));
            v.setMeta(RT.mapUniqueKeys(new object[] { Keyword.intern((string)null, "source-span"), RT.mapUniqueKeys(new object[] { Keyword.intern((string)null, "start-line"), 27, Keyword.intern((string)null, "start-column"), 2, Keyword.intern((string)null, "end-line"), 27, Keyword.intern((string)null, "end-column"), 60 }), Keyword.intern((string)null, "column"), 2, Keyword.intern((string)null, "line"), 27, Keyword.intern((string)null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/game/game_perform/pos_fx.clj" }));
        }
    }
}

namespace nornerio.integrated_client.design.game.game_perform
{
    public static class pos_fx_expr_5
    {
        public static void eval()
        {
            Var v =
                RT.var("nornerio.integrated-client.design.game.game-perform.pos-fx", "bomb-with-cards-count");
            // The root is a factory: calling it with an effect type and a duration returns a
            // BombEffectFn configured with both.
            v.bindRoot(new BombWithCardsCountFn());
            v.setMeta(RT.mapUniqueKeys(new object[] { Keyword.intern((string)null, "arglists"), PersistentList.create((IList)new object[] { RT.vector(new object[] { Symbol.intern((string)null, "effect-type"), Symbol.intern((string)null, "duration") }) }), Keyword.intern((string)null, "source-span"), RT.mapUniqueKeys(new object[] { Keyword.intern((string)null, "start-line"), 29, Keyword.intern((string)null, "start-column"), 2, Keyword.intern((string)null, "end-line"), 39, Keyword.intern((string)null, "end-column"), 61 }), Keyword.intern((string)null, "column"), 2, Keyword.intern((string)null, "line"), 29, Keyword.intern((string)null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/game/game_perform/pos_fx.clj" }));
        }
    }
}

public class PosEqualsPredicate : AFunction
{
    /// <summary>
    /// Cached keyword used as a function, so (:pos m) yields nil when m lacks :pos or is nil.
    /// </summary>
    internal static Keyword PosKeyword;
    internal static Var ValVar;
    internal static Var EqualsVar;
    /// <summary>
    /// Set by the creator before the predicate is used. While it is still null, the predicate
    /// matches entries whose value has no :pos.
    /// </summary>
    internal object ExpectedPos;

    static PosEqualsPredicate()
    {
        PosKeyword = Keyword.intern((string)null, "pos");
        ValVar = RT.var("clojure.core", "val");
        EqualsVar = RT.var("clojure.core", "=");
    }

    public PosEqualsPredicate()
    {
    }

    /// <summary>
    /// Expects a map entry. The result is (= (:pos (val entry)) ExpectedPos), a boolean suited to
    /// clojure.core/some.
    /// </summary>
    public override object invoke(object entry)
    {
        return ((IFn)EqualsVar.getRawRoot()).invoke(
            ((IFn)PosKeyword).invoke(
                ((IFn)ValVar.getRawRoot()).invoke(entry))
            , ExpectedPos);
    }

    /// <summary>
    /// Accepts only one argument, matching invoke(entry).
    /// </summary>
    public override bool HasArity(int @as)
    {
        if(@as != 1)
        {
            return false;
        }

        return true;
    }
}

public class LookPartnerCardsFn : AFunction
{
    internal static Keyword DbKvKeyword;
    internal static Keyword GameInfluenceMoveKeyword;
    internal static Keyword PosKey;
    internal static Keyword ShowingGameUserPosKeyword;
    internal static Keyword LookPartnerCardsKeyword;
    internal static Keyword FirstPersonPosKeyword;
    internal static Var ValFn;
    internal static Var SomeFn;
    internal static Var SeqFn;
    internal static Var EqualsFn;
    internal static Var SeqPredicateFn;
    internal static Var ShowLookPartnerUiVar;
    internal static Var HideLookPartnerUiVar;

    static LookPartnerCardsFn()
    {
        DbKvKeyword = Keyword.intern((string)null, "db-kv");
        GameInfluenceMoveKeyword = Keyword.intern((string)null, "game-influence-move");
        PosKey = Keyword.intern((string)null, "pos");
        ShowingGameUserPosKeyword = Keyword.intern("design", "showing-game-user-pos");
        LookPartnerCardsKeyword = Keyword.intern((string)null, "look-partner-cards");
        FirstPersonPosKeyword = Keyword.intern((string)null, "first-person-pos");
        ValFn = RT.var("clojure.core", "val");
        SomeFn = RT.var("clojure.core", "some");
        SeqFn = RT.var("clojure.core", "seq");
        EqualsFn = RT.var("clojure.core", "=");
        SeqPredicateFn = RT.var("clojure.core", "seq?");
        ShowLookPartnerUiVar = RT.var("nornerio.integrated-client.design.game.game-perform.pos-fx", "show-look-partner-ui");
        HideLookPartnerUiVar = RT.var("nornerio.integrated-client.design.game.game-perform.pos-fx", "hide-look-partner-ui");
    }

    public LookPartnerCardsFn()
    {
    }

    /// <summary>
    /// Returns either the show or the hide descriptor. Show is chosen when some entry in the
    /// look-partner-cards collection has a :pos equal to the viewer's first-person pos. The second
    /// argument is not read.
    /// </summary>
    public override object invoke(object context, object ignored)
    {
        object contextArg = context;
        object isSeq = ((IFn)SeqPredicateFn.getRawRoot()).invoke(contextArg);
        // Keyword-argument style destructuring: when the argument is a seq, its alternating keys
        // and values are turned into a hash map, and otherwise the argument is used as a map
        // directly.
        object contextMap = (isSeq is bool ? (bool)isSeq : isSeq != null) ? PersistentHashMap.create((ISeq)((IFn)SeqFn.getRawRoot()).invoke((ISeq)contextArg)) : contextArg;
        // The null check always passes because the keyword is set in the static constructor, so
        // this reads :db-kv.
        object dbKv = RT.get(contextMap, ShowingGameUserPosKeyword == null ? null : (object)DbKvKeyword);
        object showingGameUserPos = RT.get(contextMap, (object)ShowingGameUserPosKeyword);
        // Calls showing-game-user-pos as a function with :first-person-pos. A map value would
        // return that key's value.
        object firstPersonPos = ((IFn)showingGameUserPos).invoke((object)FirstPersonPosKeyword);
        // db-kv is invoked with two arguments. For a map this is a lookup of :game-influence-move
        // with :look-partner-cards as the not-found value. The result is then walked as map
        // entries by the predicate below.
        object lookPartnerCards = ((IFn)dbKv).invoke((object)GameInfluenceMoveKeyword, (object)LookPartnerCardsKeyword);
        IFn some = (IFn)SomeFn.getRawRoot();
        // A new predicate is created per call so ExpectedPos holds this call's pos and is not
        // shared across calls.
        PosEqualsPredicate predicate = new PosEqualsPredicate();
        predicate.ExpectedPos = firstPersonPos;
        // some returns the first truthy predicate result. It returns nil for an empty or nil
        // collection, which selects the hide descriptor. Example: entries with :pos 1 and :pos 3
        // and a first-person pos of 3 give true, so show is returned.
        object found = some.invoke((object)predicate, lookPartnerCards);
        // Clojure truthiness: a boxed bool is used as-is, and any other non-null value counts as
        // true.
        return (found is bool ? (bool)found : found != null) ? ShowLookPartnerUiVar.getRawRoot() : HideLookPartnerUiVar.getRawRoot();
    }

    /// <summary>
    /// Accepts only two arguments, matching invoke(context, ignored).
    /// </summary>
    public override bool HasArity(int @as)
    {
        if(@as != 2)
        {
            return false;
        }

        return true;
    }
}

public class BombEffectFn : AFunction
{
    internal static Keyword HyperlinkTypeKeyword;
    internal static Keyword EntityTypeKeyword;
    internal static Keyword ScaleKeyword;
    internal static Keyword PosKeyword;
    internal static Keyword DurationKeyword;
    internal static Keyword EntityIdKeyword;
    internal static Keyword ViewIdxKeyword;
    internal static Keyword CardsCountKeyword;
    internal static Keyword ShowingGameUserPosKeyword;
    internal static Keyword HyperlinkTypeEntityKeyword;
    internal static Keyword EntityKeyword;
    internal static Keyword SeatKeyword;
    internal static Var KeywordFn;
    internal static Var MergeFn;
    internal static Var StrFn;
    internal static Var IdentityFn;
    internal static Var BombScaleVar;
    internal static Var SeqFn;
    internal static Var SeqPredicateFn;
    internal static Var MultiplyFn;
    internal static Var NameFn;
    internal static Var BombRotationVar;
    /// <summary>
    /// Set by BombWithCardsCountFn before the function is used, and copied unchanged into the
    /// :duration key of every result.
    /// </summary>
    internal object duration;
    /// <summary>
    /// The effect type given to the factory. It becomes :entity-type, and its name is the prefix of
    /// :entity-id.
    /// </summary>
    internal object EntityName;

    static BombEffectFn()
    {
        HyperlinkTypeKeyword = Keyword.intern("hyperlink", "type");
        EntityTypeKeyword = Keyword.intern((string)null, "entity-type");
        ScaleKeyword = Keyword.intern((string)null, "scale");
        PosKeyword = Keyword.intern((string)null, "pos");
        DurationKeyword = Keyword.intern((string)null, "duration");
        EntityIdKeyword = Keyword.intern((string)null, "entity-id");
        ViewIdxKeyword = Keyword.intern((string)null, "view-idx");
        CardsCountKeyword = Keyword.intern((string)null, "cards-count");
        ShowingGameUserPosKeyword = Keyword.intern("design", "showing-game-user-pos");
        HyperlinkTypeEntityKeyword = Keyword.intern("hyperlink.type", "entity");
        EntityKeyword = Keyword.intern((string)null, "entity");
        SeatKeyword = Keyword.intern((string)null, "seat");
        KeywordFn = RT.var("clojure.core", "keyword");
        MergeFn = RT.var("clojure.core", "merge");
        StrFn = RT.var("clojure.core", "str");
        IdentityFn = RT.var("clojure.core", "identity");
        BombScaleVar = RT.var("nornerio.integrated-client.design.game.game-perform.pos-fx", "bomb-scale");
        SeqFn = RT.var("clojure.core", "seq");
        SeqPredicateFn = RT.var("clojure.core", "seq?");
        MultiplyFn = RT.var("clojure.core", "*");
        NameFn = RT.var("clojure.core", "name");
        BombRotationVar = RT.var("nornerio.integrated-client.design.game.game-perform.pos-fx", "bomb-rotation");
    }

    public BombEffectFn()
    {
    }

    /// <summary>
    /// Builds one entity hyperlink map for a bomb effect at a move's position. The seat chooses the
    /// rotation, view-idx makes the entity id, and cards-count chooses the scale.
    /// </summary>
    public APersistentMap invokeTyped(object context, object move)
    {
        object contextArg = context;
        object contextIsSeq = ((IFn)SeqPredicateFn.getRawRoot()).invoke(contextArg);
        // Same seq-to-map destructuring as LookPartnerCardsFn, applied in turn to the context, the
        // move and the resolved user position.
        object contextMap = (contextIsSeq is bool ? (bool)contextIsSeq : contextIsSeq != null) ? PersistentHashMap.create((ISeq)((IFn)SeqFn.getRawRoot()).invoke((ISeq)contextArg)) : contextArg;
        object showingGameUserPos = RT.get(contextMap, (object)ShowingGameUserPosKeyword);
        object moveArg = move;
        object moveIsSeq = ((IFn)SeqPredicateFn.getRawRoot()).invoke(moveArg);
        object moveMap = (moveIsSeq is bool ? (bool)moveIsSeq : moveIsSeq != null) ? PersistentHashMap.create((ISeq)((IFn)SeqFn.getRawRoot()).invoke((ISeq)moveArg)) : moveArg;
        object pos = RT.get(moveMap, (object)PosKeyword);
        object cardsCount = RT.get(moveMap, (object)CardsCountKeyword);
        // Calls showing-game-user-pos with :pos, the move's pos and identity. Its result is
        // treated as a map holding :view-idx and :seat.
        object userPos = ((IFn)showingGameUserPos).invoke((object)PosKeyword, pos, IdentityFn.getRawRoot());
        object userPosIsSeq = ((IFn)SeqPredicateFn.getRawRoot()).invoke(userPos);
        object userPosMap = (userPosIsSeq is bool ? (bool)userPosIsSeq : userPosIsSeq != null) ? PersistentHashMap.create((ISeq)((IFn)SeqFn.getRawRoot()).invoke((ISeq)userPos)) : userPos;
        object viewIdx = RT.get(userPosMap, (object)ViewIdxKeyword);
        object seat = RT.get(userPosMap, (object)SeatKeyword);
        // scale = 0.2 × bomb-scale[cards-count], defaulting to 1. Examples: 6 cards gives 0.2 ×
        // 1.25 = 0.25, 3 cards gives 0.2 × 0.9 = 0.18, and 9 cards gives 0.2 × 1 = 0.2.
        object scale = ((IFn)MultiplyFn.getRawRoot()).invoke((object)0.2, RT.get(BombScaleVar.getRawRoot(), cardsCount, (object)1L));
        // Result shape is {hyperlink/type hyperlink.type/entity, :duration d, :entity (merge
        // rotation-entry {:entity-type t :entity-id id :scale s})}. The id is the keyword built
        // from (str (name t) view-idx). For example, a type named bomb with view-idx 2 gives
        // :bomb2. A nil view-idx adds nothing to the string. Because merge applies the second map
        // last, its keys win over the rotation entry.
        return (APersistentMap)RT.mapUniqueKeys(new object[] { HyperlinkTypeKeyword, HyperlinkTypeEntityKeyword, DurationKeyword, duration, EntityKeyword, ((IFn)MergeFn.getRawRoot()).invoke(RT.get(BombRotationVar.getRawRoot(), seat), RT.mapUniqueKeys(new object[] { EntityTypeKeyword, EntityName, EntityIdKeyword, (Keyword)((IFn)KeywordFn.getRawRoot()).invoke((string)((IFn)StrFn.getRawRoot()).invoke((string)((IFn)NameFn.getRawRoot()).invoke(EntityName), viewIdx)), ScaleKeyword, scale })) });
    }

    /// <summary>
    /// Untyped entry point that delegates to invokeTyped, so both paths produce the same map.
    /// </summary>
    public override object invoke(object context, object move)
    {
        return invokeTyped(context, move);
    }

    /// <summary>
    /// Accepts only two arguments, (context move).
    /// </summary>
    public override bool HasArity(int @as)
    {
        if(@as != 2)
        {
            return false;
        }

        return true;
    }
}

/// <summary>
/// The source-span and position keywords below are used only to build the metadata attached to each
/// returned BombEffectFn.
/// </summary>
public class BombWithCardsCountFn : AFunction, Magic.Function<IObj, object, object>
{
    internal static Keyword HyperlinkTypeKeyword;
    internal static Keyword StartLineKeyword;
    internal static Keyword EntityTypeKeyword;
    internal static Keyword SourceSpanKeyword;
    internal static Keyword ScaleKeyword;
    internal static Keyword EndColumnKeyword;
    internal static Keyword PosKeyword;
    internal static Keyword DurationKeyword;
    internal static Keyword EntityIdKeyword;
    internal static Keyword ColumnKeyword;
    internal static Keyword ViewIdxKeyword;
    internal static Keyword CardsCountKeyword;
    internal static Keyword LineKeyword;
    internal static Keyword EndLineKeyword;
    internal static Keyword StartColumnKeyword;
    internal static Keyword ShowingGameUserPosKeyword;
    internal static Keyword HyperlinkTypeEntityKeyword;
    internal static Keyword EntityKeyword;
    internal static Keyword SeatKeyword;
    internal static Var KeywordFn;
    internal static Var MergeFn;
    internal static Var StrFn;
    internal static Var IdentityFn;
    internal static Var BombScaleVar;
    internal static Var SeqFn;
    internal static Var SeqPredicateFn;
    internal static Var MultiplyFn;
    internal static Var NameFn;
    internal static Var BombRotationVar;

    static BombWithCardsCountFn()
    {
        HyperlinkTypeKeyword = Keyword.intern("hyperlink", "type");
        StartLineKeyword = Keyword.intern((string)null, "start-line");
        EntityTypeKeyword = Keyword.intern((string)null, "entity-type");
        SourceSpanKeyword = Keyword.intern((string)null, "source-span");
        ScaleKeyword = Keyword.intern((string)null, "scale");
        EndColumnKeyword = Keyword.intern((string)null, "end-column");
        PosKeyword = Keyword.intern((string)null, "pos");
        DurationKeyword = Keyword.intern((string)null, "duration");
        EntityIdKeyword = Keyword.intern((string)null, "entity-id");
        ColumnKeyword = Keyword.intern((string)null, "column");
        ViewIdxKeyword = Keyword.intern((string)null, "view-idx");
        CardsCountKeyword = Keyword.intern((string)null, "cards-count");
        LineKeyword = Keyword.intern((string)null, "line");
        EndLineKeyword = Keyword.intern((string)null, "end-line");
        StartColumnKeyword = Keyword.intern((string)null, "start-column");
        ShowingGameUserPosKeyword = Keyword.intern("design", "showing-game-user-pos");
        HyperlinkTypeEntityKeyword = Keyword.intern("hyperlink.type", "entity");
        EntityKeyword = Keyword.intern((string)null, "entity");
        SeatKeyword = Keyword.intern((string)null, "seat");
        KeywordFn = RT.var("clojure.core", "keyword");
        MergeFn = RT.var("clojure.core", "merge");
        StrFn = RT.var("clojure.core", "str");
        IdentityFn = RT.var("clojure.core", "identity");
        BombScaleVar = RT.var("nornerio.integrated-client.design.game.game-perform.pos-fx", "bomb-scale");
        SeqFn = RT.var("clojure.core", "seq");
        SeqPredicateFn = RT.var("clojure.core", "seq?");
        MultiplyFn = RT.var("clojure.core", "*");
        NameFn = RT.var("clojure.core", "name");
        BombRotationVar = RT.var("nornerio.integrated-client.design.game.game-perform.pos-fx", "bomb-rotation");
    }

    public BombWithCardsCountFn()
    {
    }

    /// <summary>
    /// Each call creates a fresh BombEffectFn, so effects with different types or durations do not
    /// share state. The fields must be set before the function is handed out, because invokeTyped
    /// reads them on every call.
    /// </summary>
    public IObj invokeTyped(object effectType, object duration)
    {
        BombEffectFn bombEffect = new BombEffectFn();
        bombEffect.duration = duration;
        bombEffect.EntityName = effectType;
        // Returns the effect function with line, column and source-span metadata attached. This
        // metadata does not affect the map it produces.
        return ((IObj)bombEffect).withMeta(RT.mapUniqueKeys(new object[] { LineKeyword, 31, ColumnKeyword, 4, SourceSpanKeyword, RT.mapUniqueKeys(new object[] { StartLineKeyword, 31, StartColumnKeyword, 4, EndLineKeyword, 39, EndColumnKeyword, 60 }) }));
    }

    /// <summary>
    /// Untyped entry point that delegates to invokeTyped.
    /// </summary>
    public override object invoke(object effectType, object duration)
    {
        return invokeTyped(effectType, duration);
    }

    /// <summary>
    /// Accepts only two arguments, (effect-type duration), matching the arglists recorded on the
    /// var.
    /// </summary>
    public override bool HasArity(int @as)
    {
        if(@as != 2)
        {
            return false;
        }

        return true;
    }
}

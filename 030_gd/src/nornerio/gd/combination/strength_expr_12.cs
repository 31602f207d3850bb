/// <summary>
/// Supplies the dispatch function and the one-time setup for the cards-strength multimethod.
/// StrengthCategoryMapper takes the same three arguments as the strength methods (combination type,
/// cards, level number) but reads only the type keyword. It folds single, pair and triple into
/// one-same-card, straight-flush and straight into straight, and connected-triples and
/// connected-pairs into many-same-card; any other type is its own dispatch value.
/// strength_expr_12.eval must run before the later eval classes, because each of them casts the
/// var's root to MultiFn and adds a method to it.
/// </summary>
public class StrengthCategoryMapper : clojure.lang.AFunction {
    static clojure.lang.Keyword SingleKey;
    static clojure.lang.Keyword ManySameCardKey;
    static clojure.lang.Keyword PairKey;
    static clojure.lang.Keyword StraightFlushKey;
    static clojure.lang.Keyword StraightKey;
    static clojure.lang.Keyword ConnectedTriplesKey;
    static clojure.lang.Keyword TripleKey;
    static clojure.lang.Keyword OneSameCardKey;
    static clojure.lang.Keyword ConnectedPairsKey;

    /// <summary>
    /// The keywords are interned once here so that invoke can compare them by reference. Interning
    /// the same name always returns the same Keyword instance.
    /// </summary>
    static StrengthCategoryMapper() {
        SingleKey = clojure.lang.Keyword.intern((string) null, "single");
        ManySameCardKey = clojure.lang.Keyword.intern((string) null, "many-same-card");
        PairKey = clojure.lang.Keyword.intern((string) null, "pair");
        StraightFlushKey = clojure.lang.Keyword.intern((string) null, "straight-flush");
        StraightKey = clojure.lang.Keyword.intern((string) null, "straight");
        ConnectedTriplesKey = clojure.lang.Keyword.intern((string) null, "connected-triples");
        TripleKey = clojure.lang.Keyword.intern((string) null, "triple");
        OneSameCardKey = clojure.lang.Keyword.intern((string) null, "one-same-card");
        ConnectedPairsKey = clojure.lang.Keyword.intern((string) null, "connected-pairs");
    }

    public StrengthCategoryMapper() {
    }

    /// <summary>
    /// Only combiType decides the result. asCards and levelNum are accepted so that the signature
    /// matches the three-argument strength methods.
    /// </summary>
    public override object invoke(object combiType, object asCards, object levelNum) {
        if (combiType == (object) SingleKey || combiType == (object) PairKey || combiType == (object) TripleKey) {
            return OneSameCardKey;
        }

        if (combiType == (object) StraightFlushKey || combiType == (object) StraightKey) {
            return StraightKey;
        }

        if (combiType == (object) ConnectedTriplesKey || combiType == (object) ConnectedPairsKey) {
            return ManySameCardKey;
        }

        // Any other type, such as full-house or pass, dispatches on its own keyword, so a method
        // registered under that keyword handles it directly.
        return combiType;
    }

    public override bool HasArity(int arity) {
        if (arity != 3) {
            return false;
        }

        return true;
    }
}

namespace nornerio.gd.combination {
    public static class strength_expr_12 {
        /// <summary>
        /// Attaches doc and source-file metadata to the cards-strength var. It then creates the
        /// multimethod only when the var has no root, or when its root is not already a MultiFn.
        /// </summary>
        public static void eval() {
            clojure.lang.Var cardsStrength = clojure.lang.RT.var("nornerio.gd.combination.strength", "cards-strength");
            cardsStrength.setMeta((clojure.lang.IPersistentMap) ((clojure.lang.APersistentMap) clojure.lang.RT.mapUniqueKeys(new object[] { clojure.lang.Keyword.intern((string) null, "doc"), "计算给定牌组的强度，\n          要求传入的 as-cards 是已经将万能牌替换成起作用的牌之后的牌组,并且 combi-type 与 as-cards 是一致的", clojure.lang.Keyword.intern((string) null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/gd-master/src/nornerio/gd/combination/strength.cljc" })));
            bool hasRoot = cardsStrength.hasRoot();

            // A root that is already a MultiFn is left alone. Running this again therefore keeps
            // every method added by the other eval classes instead of replacing them with an empty
            // table.
            if (!(hasRoot ? (((clojure.lang.IDeref) cardsStrength).deref() is clojure.lang.MultiFn) : hasRoot)) {
                clojure.lang.Var multiVar = clojure.lang.RT.var("nornerio.gd.combination.strength", "cards-strength");
                // The new MultiFn uses StrengthCategoryMapper, carrying source-location metadata,
                // as its dispatch function. It uses :default as the fallback dispatch value and
                // clojure.core's global hierarchy for isa? matching.
                multiVar.bindRoot((object) new clojure.lang.MultiFn("cards-strength", (clojure.lang.IFn) ((clojure.lang.IObj) new StrengthCategoryMapper()).withMeta((clojure.lang.IPersistentMap) ((clojure.lang.APersistentMap) clojure.lang.RT.mapUniqueKeys(new object[] { clojure.lang.Keyword.intern((string) null, "line"), 94, clojure.lang.Keyword.intern((string) null, "column"), 12, clojure.lang.Keyword.intern((string) null, "source-span"), (clojure.lang.APersistentMap) clojure.lang.RT.mapUniqueKeys(new object[] { clojure.lang.Keyword.intern((string) null, "start-line"), 94, clojure.lang.Keyword.intern((string) null, "start-column"), 12, clojure.lang.Keyword.intern((string) null, "end-line"), 99, clojure.lang.Keyword.intern((string) null, "end-column"), 27 }) }))), (object) clojure.lang.Keyword.intern((string) null, "default"), (clojure.lang.IRef) clojure.lang.RT.var("clojure.core", "global-hierarchy")));
                // RT.var returns the same interned Var as cardsStrength, so this applies the
                // identical metadata again after the root is bound.
                multiVar.setMeta((clojure.lang.IPersistentMap) ((clojure.lang.APersistentMap) clojure.lang.RT.mapUniqueKeys(new object[] { clojure.lang.Keyword.intern((string) null, "doc"), "计算给定牌组的强度，\n          要求传入的 as-cards 是已经将万能牌替换成起作用的牌之后的牌组,并且 combi-type 与 as-cards 是一致的", clojure.lang.Keyword.intern((string) null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/gd-master/src/nornerio/gd/combination/strength.cljc" })));
            }
        }
    }
}

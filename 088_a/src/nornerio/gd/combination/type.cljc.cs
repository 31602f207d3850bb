/// <summary>
/// Finds candidate card groups for each combination type and registers them as methods of the
/// find-type-cards multimethod. Two helpers build groups of cards sharing one num. same-num-combi
/// draws n cards from the normal-num-&gt;cards entries. same-num-with-universal-combi mixes each
/// allowed count of :universal cards with same-num-combi groups that fill the rest of n.
/// find-type-cards dispatches on its first argument, the type keyword, and most methods pass each
/// candidate group to verify-cards-types while mapcat joins the results. The Register methods
/// depend on order: type_expr_33 must create the multimethod before the later ones add methods to
/// its root.
/// </summary>
public class SameNumCombi : clojure.lang.AFunction {
    /// <summary>
    /// Keywords for the two card-map entries this function reads, plus the keys of the
    /// source-position metadata attached to the filter predicate.
    /// </summary>
    internal static clojure.lang.Keyword StartLineKey;
    internal static clojure.lang.Keyword SourceSpanKey;
    internal static clojure.lang.Keyword EndColumnKey;
    internal static clojure.lang.Keyword ColumnKey;
    internal static clojure.lang.Keyword NormalCardsKey;
    internal static clojure.lang.Keyword LineKey;
    internal static clojure.lang.Keyword EndLineKey;
    internal static clojure.lang.Keyword StartColumnKey;
    internal static clojure.lang.Keyword NormalCountKey;
    internal static clojure.lang.Var MapcatVar;
    internal static clojure.lang.Var CombinationsVar;
    internal static clojure.lang.Var NthVar;
    internal static clojure.lang.Var FilterVar;
    internal static clojure.lang.Var IsSeqVar;
    internal static clojure.lang.Var MapVar;
    internal static clojure.lang.Var FirstVar;
    internal static clojure.lang.Var SeqVar;

    /// <summary>
    /// Keywords are interned and vars resolved once per type. invoke reads each var's root at call
    /// time, so a later rebinding of a var's root is picked up, while thread-local bindings are
    /// bypassed because getRawRoot ignores them.
    /// </summary>
    static SameNumCombi() {
        StartLineKey = clojure.lang.Keyword.intern((string) null, "start-line");
        SourceSpanKey = clojure.lang.Keyword.intern((string) null, "source-span");
        EndColumnKey = clojure.lang.Keyword.intern((string) null, "end-column");
        ColumnKey = clojure.lang.Keyword.intern((string) null, "column");
        NormalCardsKey = clojure.lang.Keyword.intern((string) null, "normal-num->cards");
        LineKey = clojure.lang.Keyword.intern((string) null, "line");
        EndLineKey = clojure.lang.Keyword.intern((string) null, "end-line");
        StartColumnKey = clojure.lang.Keyword.intern((string) null, "start-column");
        NormalCountKey = clojure.lang.Keyword.intern((string) null, "normal-num->cnt");
        MapcatVar = clojure.lang.RT.var("clojure.core", "mapcat");
        CombinationsVar = clojure.lang.RT.var("clojure.math.combinatorics", "combinations");
        NthVar = clojure.lang.RT.var("clojure.core", "nth");
        FilterVar = clojure.lang.RT.var("clojure.core", "filter");
        IsSeqVar = clojure.lang.RT.var("clojure.core", "seq?");
        MapVar = clojure.lang.RT.var("clojure.core", "map");
        FirstVar = clojure.lang.RT.var("clojure.core", "first");
        SeqVar = clojure.lang.RT.var("clojure.core", "seq");
    }
    
    public SameNumCombi() {
    }
    
    /// <summary>
    /// Expects n as the group size and cards as a map, or a seq of alternating keys and values,
    /// holding :normal-num-&gt;cnt and :normal-num-&gt;cards. The keys that survive the filter over
    /// the first entry are used to look up card lists in the second. Returns a lazy seq of groups,
    /// each drawn from the cards of a single num.
    /// </summary>
    public override object invoke(object cards, object n) {
        object preProcCards = cards;
        // This is keyword-argument style destructuring. A seq argument has its elements read as
        // alternating keys and values and turned into a hash map. An odd element count fails in
        // PersistentHashMap.create. Any other value, a map or nil, is used directly, and RT.get on
        // nil yields nil for both entries.
        object isSeq = ((clojure.lang.IFn) (object) IsSeqVar.getRawRoot()).invoke(preProcCards);
        // Clojure truthiness treats only nil and false as false, which is why the bool case is
        // checked before the null test.
        object cardMap = (isSeq is bool ? (bool) isSeq : isSeq != null) ? clojure.lang.PersistentHashMap.create((clojure.lang.ISeq) (object) ((clojure.lang.IFn) (object) SeqVar.getRawRoot()).invoke((object) (clojure.lang.ISeq) preProcCards)) : preProcCards;
        object normalCount = clojure.lang.RT.@get(cardMap, (object) NormalCountKey);
        object normalCards = clojure.lang.RT.@get(cardMap, (object) NormalCardsKey);
        // Read inside out, the pipeline works as follows. filter keeps the entries of the count
        // map that the predicate built with n accepts, and map first keeps their num keys. Mapping
        // the cards map over those keys looks up each num's card list. mapcat then applies the
        // combinations function sized n to each list and concatenates the results. For example,
        // with counts {5 3, 9 1} and a predicate that accepts 3 but not 1, only num 5 survives,
        // and its card list is the only one handed to the combinations function.
        clojure.lang.IFn mapcat = (clojure.lang.IFn) (object) MapcatVar.getRawRoot();
        CombinationsFn combinations = new CombinationsFn();
        // The per-num step of the mapcat is configured with the same n as the predicate, so group
        // size and filter threshold stay in step.
        combinations.Size = n;
        clojure.lang.IFn mapCards = (clojure.lang.IFn) (object) MapVar.getRawRoot();
        // A map used as a function returns the value for its key, so a num missing from the cards
        // map yields nil there.
        object cardsByNum = normalCards;
        clojure.lang.IFn mapFirst = (clojure.lang.IFn) (object) MapVar.getRawRoot();
        object first = FirstVar.getRawRoot();
        clojure.lang.IFn filter = (clojure.lang.IFn) (object) FilterVar.getRawRoot();
        // The predicate carries n in a field. It is also given source-position metadata, which
        // does not change how it filters.
        CountAtLeastPredicate atLeast = new CountAtLeastPredicate();
        atLeast.MinCount = n;
        // The result is lazy, so much of the filtering and combining happens only as the caller
        // walks the returned seq.
        return mapcat.invoke((object) combinations, (object) mapCards.invoke(cardsByNum, (object) mapFirst.invoke(first, (object) filter.invoke((object) ((clojure.lang.IObj) (object) (clojure.lang.IObj) (object) atLeast).withMeta((clojure.lang.IPersistentMap) (object) (clojure.lang.APersistentMap) (object) clojure.lang.RT.mapUniqueKeys(new object[] {LineKey, (object) 354, ColumnKey, (object) 17, SourceSpanKey, (clojure.lang.APersistentMap) (object) clojure.lang.RT.mapUniqueKeys(new object[] {StartLineKey, (object) 354, StartColumnKey, (object) 17, EndLineKey, (object) 354, EndColumnKey, (object) 44})})), normalCount))));
    }
    
    /// <summary>
    /// Reports only arity 2, matching the one invoke overload this class overrides. Calls with
    /// other argument counts reach the AFunction base, which raises an arity error.
    /// </summary>
    public override bool HasArity(int i) {
        if (i != 2) {
            return false;
        }

        return true;
    }
}

namespace nornerio.gd.combination {
    
    public static class type_expr_31 {
        
        /// <summary>
        /// Binds the same-num-combi var's root to one shared SameNumCombi instance and attaches
        /// arglists, doc and source metadata. Code that reads this var's root, such as
        /// SameNumCandidates, finds the function only after this has run.
        /// </summary>
        public static void Register() {
            clojure.lang.Var sameNumCombi = clojure.lang.RT.@var("nornerio.gd.combination.type", "same-num-combi");
            sameNumCombi.bindRoot((object) new SameNumCombi());
            sameNumCombi.setMeta((clojure.lang.IPersistentMap) (object) (clojure.lang.APersistentMap) (object) clojure.lang.RT.mapUniqueKeys(new object[] {clojure.lang.Keyword.intern((string) null, "arglists"), clojure.lang.PersistentList.create((System.Collections.IList) (object) new object[] {(clojure.lang.APersistentVector) (object) clojure.lang.RT.vector(new object[] {(clojure.lang.APersistentMap) (object) clojure.lang.RT.mapUniqueKeys(new object[] {clojure.lang.Keyword.intern((string) null, "keys"), (clojure.lang.APersistentVector) (object) clojure.lang.RT.vector(new object[] {clojure.lang.Symbol.intern((string) null, "normal-num->cnt"), clojure.lang.Symbol.intern((string) null, "normal-num->cards")})}), clojure.lang.Symbol.intern((string) null, "n")})}), clojure.lang.Keyword.intern((string) null, "doc"), "在普通牌里，选出 n 张有相同牌 :num 的牌组合", clojure.lang.Keyword.intern((string) null, "source-span"), (clojure.lang.APersistentMap) (object) clojure.lang.RT.mapUniqueKeys(new object[] {clojure.lang.Keyword.intern((string) null, "start-line"), (object) 350, clojure.lang.Keyword.intern((string) null, "start-column"), (object) 2, clojure.lang.Keyword.intern((string) null, "end-line"), (object) 357, clojure.lang.Keyword.intern((string) null, "end-column"), (object) 43}), clojure.lang.Keyword.intern((string) null, "column"), (object) 2, clojure.lang.Keyword.intern((string) null, "line"), (object) 350, clojure.lang.Keyword.intern((string) null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/gd-master/src/nornerio/gd/combination/type.cljc"}));
        }
    }
}

/// <summary>
/// Flattens a sequence of sequences into one. Given one pair made of a universal-card choice and a
/// normal-card group, it yields a single combined card seq.
/// </summary>
public class ConcatArgs : clojure.lang.AFunction {
    internal static clojure.lang.Var ConcatVar;
    internal static clojure.lang.Var ApplyVar;

    static ConcatArgs() {
        ConcatVar = clojure.lang.RT.var("clojure.core", "concat");
        ApplyVar = clojure.lang.RT.var("clojure.core", "apply");
    }
    
    public ConcatArgs() {
    }
    
    /// <summary>
    /// apply spreads parts into separate arguments to concat. An empty parts yields an empty seq,
    /// and nil elements add nothing.
    /// </summary>
    public override object invoke(object parts) {
        return ((clojure.lang.IFn) (object) ApplyVar.getRawRoot()).invoke((object) ConcatVar.getRawRoot(), parts);
    }
    
    public override bool HasArity(int i) {
        if (i != 1) {
            return false;
        }

        return true;
    }
}

/// <summary>
/// Builds, for one fixed count of universal cards, every group that joins that many :universal
/// cards with a same-num group filling the rest of n. SameNumWithUniversal sets the three instance
/// fields before any call; left unset, they are null.
/// </summary>
public class SameNumCandidates : clojure.lang.AFunction {
    internal static clojure.lang.Var MinusVar;
    internal static clojure.lang.Var CombinationsVar;
    internal static clojure.lang.Var CartesianProductVar;
    internal static clojure.lang.Var MapVar;
    internal static clojure.lang.Var ConcatVar;
    internal static clojure.lang.Var ApplyVar;
    internal static clojure.lang.Var SameNumCombiVar;
    /// <summary>
    /// These are per-call captures. universal holds the :universal cards, PreProcCards the whole
    /// card map that same-num-combi reads, and n the target group size.
    /// </summary>
    internal object universal;
    internal object PreProcCards;
    internal object n;

    static SameNumCandidates() {
        MinusVar = clojure.lang.RT.var("clojure.core", "-");
        CombinationsVar = clojure.lang.RT.var("clojure.math.combinatorics", "combinations");
        CartesianProductVar = clojure.lang.RT.var("clojure.math.combinatorics", "cartesian-product");
        MapVar = clojure.lang.RT.var("clojure.core", "map");
        ConcatVar = clojure.lang.RT.var("clojure.core", "concat");
        ApplyVar = clojure.lang.RT.var("clojure.core", "apply");
        SameNumCombiVar = clojure.lang.RT.var("nornerio.gd.combination.type", "same-num-combi");
    }
    
    public SameNumCandidates() {
    }
    
    /// <summary>
    /// Example with n = 3 and universalUsed = 1. combinations yields each 1-card subset of
    /// universal, same-num-combi gets 3 - 1 = 2 and returns 2-card same-num groups,
    /// cartesian-product pairs every subset with every group, and ConcatArgs joins each pair into
    /// one 3-card seq. If either side is empty, the product is empty and this count contributes
    /// nothing.
    /// </summary>
    public override object invoke(object universalUsed) {
        return ((clojure.lang.IFn) (object) MapVar.getRawRoot()).invoke((object) new ConcatArgs(), (object) ((clojure.lang.IFn) (object) CartesianProductVar.getRawRoot()).invoke((object) ((clojure.lang.IFn) (object) CombinationsVar.getRawRoot()).invoke(universal, universalUsed), (object) ((clojure.lang.IFn) (object) SameNumCombiVar.getRawRoot()).invoke(PreProcCards, (object) ((clojure.lang.IFn) (object) MinusVar.getRawRoot()).invoke(n, universalUsed))));
    }
    
    /// <summary>
    /// Only the single-argument form is supported, since mapcat calls this with one universal count
    /// at a time.
    /// </summary>
    public override bool HasArity(int i) {
        if (i != 1) {
            return false;
        }

        return true;
    }
}

/// <summary>
/// Builds every candidate group of n cards whose non-universal part shares one num, trying each
/// count of universal cards from none up to :universal-cnt.
/// </summary>
public class SameNumWithUniversal : clojure.lang.AFunction {
    internal static clojure.lang.Keyword StartLineKey;
    internal static clojure.lang.Keyword SourceSpanKey;
    internal static clojure.lang.Keyword UniversalKey;
    internal static clojure.lang.Keyword EndColumnKey;
    internal static clojure.lang.Keyword ColumnKey;
    internal static clojure.lang.Keyword UniversalCountKey;
    internal static clojure.lang.Keyword LineKey;
    internal static clojure.lang.Keyword EndLineKey;
    internal static clojure.lang.Keyword StartColumnKey;
    internal static clojure.lang.Var MapcatVar;
    internal static clojure.lang.Var MinusVar;
    internal static clojure.lang.Var CombinationsVar;
    internal static clojure.lang.Var IncVar;
    internal static clojure.lang.Var CartesianProductVar;
    internal static clojure.lang.Var RangeVar;
    internal static clojure.lang.Var IsSeqVar;
    internal static clojure.lang.Var MapVar;
    internal static clojure.lang.Var ConcatVar;
    internal static clojure.lang.Var ApplyVar;
    internal static clojure.lang.Var SameNumCombiVar;
    internal static clojure.lang.Var SeqVar;

    static SameNumWithUniversal() {
        StartLineKey = clojure.lang.Keyword.intern((string) null, "start-line");
        SourceSpanKey = clojure.lang.Keyword.intern((string) null, "source-span");
        UniversalKey = clojure.lang.Keyword.intern((string) null, "universal");
        EndColumnKey = clojure.lang.Keyword.intern((string) null, "end-column");
        ColumnKey = clojure.lang.Keyword.intern((string) null, "column");
        UniversalCountKey = clojure.lang.Keyword.intern((string) null, "universal-cnt");
        LineKey = clojure.lang.Keyword.intern((string) null, "line");
        EndLineKey = clojure.lang.Keyword.intern((string) null, "end-line");
        StartColumnKey = clojure.lang.Keyword.intern((string) null, "start-column");
        MapcatVar = clojure.lang.RT.var("clojure.core", "mapcat");
        MinusVar = clojure.lang.RT.var("clojure.core", "-");
        CombinationsVar = clojure.lang.RT.var("clojure.math.combinatorics", "combinations");
        IncVar = clojure.lang.RT.var("clojure.core", "inc");
        CartesianProductVar = clojure.lang.RT.var("clojure.math.combinatorics", "cartesian-product");
        RangeVar = clojure.lang.RT.var("clojure.core", "range");
        IsSeqVar = clojure.lang.RT.var("clojure.core", "seq?");
        MapVar = clojure.lang.RT.var("clojure.core", "map");
        ConcatVar = clojure.lang.RT.var("clojure.core", "concat");
        ApplyVar = clojure.lang.RT.var("clojure.core", "apply");
        SameNumCombiVar = clojure.lang.RT.var("nornerio.gd.combination.type", "same-num-combi");
        SeqVar = clojure.lang.RT.var("clojure.core", "seq");
    }
    
    public SameNumWithUniversal() {
    }
    
    /// <summary>
    /// The input is destructured the same way as in SameNumCombi. The whole map is also kept,
    /// because same-num-combi later reads the normal-card entries from it through
    /// SameNumCandidates.
    /// </summary>
    public override object invoke(object cards, object n) {
        object source = cards;
        object isSeq = ((clojure.lang.IFn) (object) IsSeqVar.getRawRoot()).invoke(source);
        object cardMap = (isSeq is bool ? (bool) isSeq : isSeq != null) ? clojure.lang.PersistentHashMap.create((clojure.lang.ISeq) (object) ((clojure.lang.IFn) (object) SeqVar.getRawRoot()).invoke((object) (clojure.lang.ISeq) source)) : source;
        object preProcCards = cardMap;
        // Only the universal cards and their count are taken here; the normal-card entries stay
        // inside the map passed on.
        object universal = clojure.lang.RT.@get(cardMap, (object) UniversalKey);
        object universalCount = clojure.lang.RT.@get(cardMap, (object) UniversalCountKey);
        clojure.lang.IFn mapcat = (clojure.lang.IFn) (object) MapcatVar.getRawRoot();
        // A fresh candidates function is made per call to hold this call's universal cards, map
        // and n; it is the mapcat step for each universal count.
        SameNumCandidates candidates = new SameNumCandidates();
        candidates.universal = universal;
        candidates.PreProcCards = preProcCards;
        candidates.n = n;
        // range over (inc universal-cnt) yields 0 through universal-cnt. With universal-cnt 2, the
        // counts 0, 1 and 2 are tried in that order, and the groups for each count are
        // concatenated in the same order. The source metadata on the candidates function has no
        // effect on the result.
        return mapcat.invoke((object) ((clojure.lang.IObj) (object) (clojure.lang.IObj) (object) candidates).withMeta((clojure.lang.IPersistentMap) (object) (clojure.lang.APersistentMap) (object) clojure.lang.RT.mapUniqueKeys(new object[] {LineKey, (object) 362, ColumnKey, (object) 12, SourceSpanKey, (clojure.lang.APersistentMap) (object) clojure.lang.RT.mapUniqueKeys(new object[] {StartLineKey, (object) 362, StartColumnKey, (object) 12, EndLineKey, (object) 365, EndColumnKey, (object) 43})})), (object) ((clojure.lang.IFn) (object) RangeVar.getRawRoot()).invoke((object) ((clojure.lang.IFn) (object) IncVar.getRawRoot()).invoke(universalCount)));
    }
    
    public override bool HasArity(int i) {
        if (i != 2) {
            return false;
        }

        return true;
    }
}

namespace nornerio.gd.combination {
    
    public static class type_expr_32 {
        
        public static void Register() {
            // Binds the same-num-with-universal-combi var that the pair, triple and bomb methods
            // and UniversalCombiFn read at call time. Its arglists record a map destructured with
            // :as plus n.
            clojure.lang.Var sameNumWithUniversal = clojure.lang.RT.@var("nornerio.gd.combination.type", "same-num-with-universal-combi");
            sameNumWithUniversal.bindRoot((object) new SameNumWithUniversal());
            sameNumWithUniversal.setMeta((clojure.lang.IPersistentMap) (object) (clojure.lang.APersistentMap) (object) clojure.lang.RT.mapUniqueKeys(new object[] {clojure.lang.Keyword.intern((string) null, "arglists"), clojure.lang.PersistentList.create((System.Collections.IList) (object) new object[] {(clojure.lang.APersistentVector) (object) clojure.lang.RT.vector(new object[] {(clojure.lang.APersistentMap) (object) clojure.lang.RT.mapUniqueKeys(new object[] {clojure.lang.Keyword.intern((string) null, "keys"), (clojure.lang.APersistentVector) (object) clojure.lang.RT.vector(new object[] {clojure.lang.Symbol.intern((string) null, "universal"), clojure.lang.Symbol.intern((string) null, "universal-cnt")}), clojure.lang.Keyword.intern((string) null, "as"), clojure.lang.Symbol.intern((string) null, "pre-proc-cards")}), clojure.lang.Symbol.intern((string) null, "n")})}), clojure.lang.Keyword.intern((string) null, "doc"), "使用万能牌和相同牌 :num 的牌凑出指定牌张数的牌组合", clojure.lang.Keyword.intern((string) null, "source-span"), (clojure.lang.APersistentMap) (object) clojure.lang.RT.mapUniqueKeys(new object[] {clojure.lang.Keyword.intern((string) null, "start-line"), (object) 359, clojure.lang.Keyword.intern((string) null, "start-column"), (object) 2, clojure.lang.Keyword.intern((string) null, "end-line"), (object) 366, clojure.lang.Keyword.intern((string) null, "end-column"), (object) 40}), clojure.lang.Keyword.intern((string) null, "column"), (object) 2, clojure.lang.Keyword.intern((string) null, "line"), (object) 359, clojure.lang.Keyword.intern((string) null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/gd-master/src/nornerio/gd/combination/type.cljc"}));
        }
    }
}

/// <summary>
/// Dispatch function for find-type-cards. It returns the first argument unchanged, so the
/// multimethod picks its method by the combination-type keyword and ignores the card map and
/// as-cards.
/// </summary>
public class FirstArg : clojure.lang.AFunction {
        
    public FirstArg() {
    }
    
    public override object invoke(object combiType, object preProcCards, object asCards) {
        return combiType;
    }
    
    public override bool HasArity(int i) {
        if (i != 3) {
            return false;
        }

        return true;
    }
}

namespace nornerio.gd.combination {
    
    public static class type_expr_33 {
        
        public static void Register() {
            // Doc metadata is set on the var each time this runs.
            clojure.lang.Var findTypeCards = clojure.lang.RT.@var("nornerio.gd.combination.type", "find-type-cards");
            findTypeCards.setMeta((clojure.lang.IPersistentMap) (object) (clojure.lang.APersistentMap) (object) clojure.lang.RT.mapUniqueKeys(new object[] {clojure.lang.Keyword.intern((string) null, "doc"), "从一组牌中找出指定一种牌型的所有组合牌\n          返回一个列表，其中的元素为 map 结构，与上文检查一组牌是否符合指定的牌型的结构相同，包括:\n            :combi-type、:cards、:as-cards、:replace\n          这组牌找不到符合指定的牌型时，返回 nil", clojure.lang.Keyword.intern((string) null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/gd-master/src/nornerio/gd/combination/type.cljc"}));
            clojure.lang.Var existing = findTypeCards;
            bool hasRoot = existing.hasRoot();
            // The MultiFn is created only when the var has no root or its root is not already a
            // MultiFn. Running Register again therefore keeps the methods added earlier instead of
            // replacing them with an empty multimethod.
            if (!(hasRoot ? ((clojure.lang.IDeref) (object) existing).deref() is clojure.lang.MultiFn : hasRoot)) {
                clojure.lang.Var multiVar = clojure.lang.RT.@var("nornerio.gd.combination.type", "find-type-cards");
                // The MultiFn uses :default as its fallback dispatch value and the global
                // hierarchy for isa? matching. A type keyword with no method of its own and no
                // :default method makes the call fail.
                multiVar.bindRoot((object) new clojure.lang.MultiFn("find-type-cards", (clojure.lang.IFn) (object) ((clojure.lang.IObj) (object) (clojure.lang.IObj) (object) new FirstArg()).withMeta((clojure.lang.IPersistentMap) (object) (clojure.lang.APersistentMap) (object) clojure.lang.RT.mapUniqueKeys(new object[] {clojure.lang.Keyword.intern((string) null, "line"), (object) 373, clojure.lang.Keyword.intern((string) null, "column"), (object) 12, clojure.lang.Keyword.intern((string) null, "source-span"), (clojure.lang.APersistentMap) (object) clojure.lang.RT.mapUniqueKeys(new object[] {clojure.lang.Keyword.intern((string) null, "start-line"), (object) 373, clojure.lang.Keyword.intern((string) null, "start-column"), (object) 12, clojure.lang.Keyword.intern((string) null, "end-line"), (object) 373, clojure.lang.Keyword.intern((string) null, "end-column"), (object) 72})})), (object) clojure.lang.Keyword.intern((string) null, "default"), (clojure.lang.IRef) (object) clojure.lang.RT.@var("clojure.core", "global-hierarchy")));
                multiVar.setMeta((clojure.lang.IPersistentMap) (object) (clojure.lang.APersistentMap) (object) clojure.lang.RT.mapUniqueKeys(new object[] {clojure.lang.Keyword.intern((string) null, "doc"), "从一组牌中找出指定一种牌型的所有组合牌\n          返回一个列表，其中的元素为 map 结构，与上文检查一组牌是否符合指定的牌型的结构相同，包括:\n            :combi-type、:cards、:as-cards、:replace\n          这组牌找不到符合指定的牌型时，返回 nil", clojure.lang.Keyword.intern((string) null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/gd-master/src/nornerio/gd/combination/type.cljc"}));
            }
        }
    }
}

/// <summary>
/// Handles :pass. It ignores all three arguments, asks verify-cards-types to check an empty card
/// vector with nil as-cards, and returns that result unchanged.
/// </summary>
public class PassMethod : clojure.lang.AFunction {
    internal static clojure.lang.Keyword PassKey;
    internal static clojure.lang.Var VerifyCardsTypesVar;

    static PassMethod() {
        PassKey = clojure.lang.Keyword.intern((string) null, "pass");
        VerifyCardsTypesVar = clojure.lang.RT.var("nornerio.gd.combination.type", "verify-cards-types");
    }
    
    public PassMethod() {
    }
    
    public override object invoke(object combiType, object preProcCards, object asCards) {
        // PersistentVector.EMPTY is the shared empty vector, so no allocation happens per call.
        return ((clojure.lang.IFn) (object) VerifyCardsTypesVar.getRawRoot()).invoke((object) PassKey, (object) clojure.lang.PersistentVector.EMPTY, (object) null);
    }
    
    public override bool HasArity(int i) {
        if (i != 3) {
            return false;
        }

        return true;
    }
}

namespace nornerio.gd.combination {
    
    public static class type_expr_34 {
        
        /// <summary>
        /// Requires type_expr_33.Register to have run first; otherwise the var's root is not a
        /// MultiFn and the cast fails. addMethod replaces any method already held for :pass.
        /// </summary>
        public static void Register() {
            ((clojure.lang.MultiFn) (object) clojure.lang.RT.@var("nornerio.gd.combination.type", "find-type-cards").getRawRoot()).addMethod((object) clojure.lang.Keyword.intern((string) null, "pass"), (clojure.lang.IFn) new PassMethod());
        }
    }
}

/// <summary>
/// Per-card step for :single: it wraps one card in a one-element vector and verifies it as :single
/// with nil as-cards.
/// </summary>
public class SingleCardCheck : clojure.lang.AFunction {
    internal static clojure.lang.Keyword SingleKey;
    internal static clojure.lang.Var VerifyCardsTypesVar;

    static SingleCardCheck() {
        SingleKey = clojure.lang.Keyword.intern((string) null, "single");
        VerifyCardsTypesVar = clojure.lang.RT.var("nornerio.gd.combination.type", "verify-cards-types");
    }
    
    public SingleCardCheck() {
    }
    
    public override object invoke(object card) {
        return ((clojure.lang.IFn) (object) VerifyCardsTypesVar.getRawRoot()).invoke((object) SingleKey, (object) (clojure.lang.APersistentVector) (object) clojure.lang.RT.vector(new object[] {card}), (object) null);
    }
    
    public override bool HasArity(int i) {
        if (i != 1) {
            return false;
        }

        return true;
    }
}

public class SingleMethod : clojure.lang.AFunction {
    internal static clojure.lang.Keyword SingleKey;
    internal static clojure.lang.Keyword CardsKey;
    internal static clojure.lang.Var MapcatVar;
    internal static clojure.lang.Var VerifyCardsTypesVar;
    internal static clojure.lang.Var IsSeqVar;
    internal static clojure.lang.Var SeqVar;

    static SingleMethod() {
        SingleKey = clojure.lang.Keyword.intern((string) null, "single");
        CardsKey = clojure.lang.Keyword.intern((string) null, "cards");
        MapcatVar = clojure.lang.RT.var("clojure.core", "mapcat");
        VerifyCardsTypesVar = clojure.lang.RT.var("nornerio.gd.combination.type", "verify-cards-types");
        IsSeqVar = clojure.lang.RT.var("clojure.core", "seq?");
        SeqVar = clojure.lang.RT.var("clojure.core", "seq");
    }
    
    public SingleMethod() {
    }
    
    /// <summary>
    /// Reads :cards from the destructured card map and verifies every card on its own. The asCards
    /// argument is not used on this path.
    /// </summary>
    public override object invoke(object combiType, object preProcCards, object asCards) {
        object source = preProcCards;
        object isSeq = ((clojure.lang.IFn) (object) IsSeqVar.getRawRoot()).invoke(source);
        object cardMap = (isSeq is bool ? (bool) isSeq : isSeq != null) ? clojure.lang.PersistentHashMap.create((clojure.lang.ISeq) (object) ((clojure.lang.IFn) (object) SeqVar.getRawRoot()).invoke((object) (clojure.lang.ISeq) source)) : source;
        object cardList = clojure.lang.RT.@get(cardMap, (object) CardsKey);
        // mapcat concatenates the per-card results, so each result must be a collection or nil. An
        // empty or missing :cards gives an empty seq.
        return ((clojure.lang.IFn) (object) MapcatVar.getRawRoot()).invoke((object) new SingleCardCheck(), cardList);
    }
    
    public override bool HasArity(int i) {
        if (i != 3) {
            return false;
        }

        return true;
    }
}

namespace nornerio.gd.combination {
    
    public static class type_expr_35 {
        
        /// <summary>
        /// Registers :single on the multimethod; it has the same dependence on type_expr_33 as the
        /// :pass registration.
        /// </summary>
        public static void Register() {
            ((clojure.lang.MultiFn) (object) clojure.lang.RT.@var("nornerio.gd.combination.type", "find-type-cards").getRawRoot()).addMethod((object) clojure.lang.Keyword.intern((string) null, "single"), (clojure.lang.IFn) new SingleMethod());
        }
    }
}

/// <summary>
/// Per-candidate step for :pair. It verifies one candidate group as :pair, passing the as-cards of
/// the enclosing call, which is captured in AsCards.
/// </summary>
public class PairCheck : clojure.lang.AFunction {
    internal static clojure.lang.Keyword PairKey;
    internal static clojure.lang.Var VerifyCardsTypesVar;
    /// <summary>
    /// Set by PairMethod from its asCards argument before the check is used, and handed unchanged
    /// to verify-cards-types.
    /// </summary>
    internal object AsCards;

    static PairCheck() {
        PairKey = clojure.lang.Keyword.intern((string) null, "pair");
        VerifyCardsTypesVar = clojure.lang.RT.var("nornerio.gd.combination.type", "verify-cards-types");
    }
    
    public PairCheck() {
    }
    
    public override object invoke(object cards) {
        return ((clojure.lang.IFn) (object) VerifyCardsTypesVar.getRawRoot()).invoke((object) PairKey, cards, AsCards);
    }
    
    public override bool HasArity(int i) {
        if (i != 1) {
            return false;
        }

        return true;
    }
}

public class PairMethod : clojure.lang.AFunction {
    internal static clojure.lang.Keyword PairKey;
    internal static clojure.lang.Var MapcatVar;
    internal static clojure.lang.Var VerifyCardsTypesVar;
    internal static clojure.lang.Var SameNumWithUniversalCombiVar;

    static PairMethod() {
        PairKey = clojure.lang.Keyword.intern((string) null, "pair");
        MapcatVar = clojure.lang.RT.var("clojure.core", "mapcat");
        VerifyCardsTypesVar = clojure.lang.RT.var("nornerio.gd.combination.type", "verify-cards-types");
        SameNumWithUniversalCombiVar = clojure.lang.RT.var("nornerio.gd.combination.type", "same-num-with-universal-combi");
    }
    
    public PairMethod() {
    }
    
    /// <summary>
    /// Candidates are all 2-card groups from same-num-with-universal-combi, with every allowed
    /// number of universal cards. Each group is verified as :pair, and mapcat joins the results in
    /// candidate order.
    /// </summary>
    public override object invoke(object combiType, object preProcCards, object asCards) {
        clojure.lang.IFn mapcat = (clojure.lang.IFn) (object) MapcatVar.getRawRoot();
        PairCheck check = new PairCheck();
        check.AsCards = asCards;
        // The size is a long because Clojure integer arithmetic, here the subtraction in
        // SameNumCandidates, works on longs.
        return mapcat.invoke((object) check, (object) ((clojure.lang.IFn) (object) SameNumWithUniversalCombiVar.getRawRoot()).invoke(preProcCards, (object) 2L));
    }
    
    public override bool HasArity(int i) {
        if (i != 3) {
            return false;
        }

        return true;
    }
}

namespace nornerio.gd.combination {
    
    public static class type_expr_36 {
        
        /// <summary>
        /// Registers :pair; it has the same dependence on type_expr_33 as the other registrations.
        /// </summary>
        public static void Register() {
            ((clojure.lang.MultiFn) (object) clojure.lang.RT.@var("nornerio.gd.combination.type", "find-type-cards").getRawRoot()).addMethod((object) clojure.lang.Keyword.intern((string) null, "pair"), (clojure.lang.IFn) new PairMethod());
        }
    }
}

/// <summary>
/// Per-candidate step for :triple. It differs from PairCheck only in the type keyword passed to
/// verify-cards-types.
/// </summary>
public class TripleCheck : clojure.lang.AFunction {
    internal static clojure.lang.Keyword TripleKey;
    internal static clojure.lang.Var VerifyCardsTypesVar;
    internal object AsCards;

    static TripleCheck() {
        TripleKey = clojure.lang.Keyword.intern((string) null, "triple");
        VerifyCardsTypesVar = clojure.lang.RT.var("nornerio.gd.combination.type", "verify-cards-types");
    }
    
    public TripleCheck() {
    }
    
    public override object invoke(object cards) {
        return ((clojure.lang.IFn) (object) VerifyCardsTypesVar.getRawRoot()).invoke((object) TripleKey, cards, AsCards);
    }
    
    public override bool HasArity(int i) {
        if (i != 1) {
            return false;
        }

        return true;
    }
}

public class TripleMethod : clojure.lang.AFunction {
    internal static clojure.lang.Keyword TripleKey;
    internal static clojure.lang.Var MapcatVar;
    internal static clojure.lang.Var VerifyCardsTypesVar;
    internal static clojure.lang.Var SameNumWithUniversalCombiVar;

    static TripleMethod() {
        TripleKey = clojure.lang.Keyword.intern((string) null, "triple");
        MapcatVar = clojure.lang.RT.var("clojure.core", "mapcat");
        VerifyCardsTypesVar = clojure.lang.RT.var("nornerio.gd.combination.type", "verify-cards-types");
        SameNumWithUniversalCombiVar = clojure.lang.RT.var("nornerio.gd.combination.type", "same-num-with-universal-combi");
    }
    
    public TripleMethod() {
    }
    
    /// <summary>
    /// Follows the pair method's flow, but with 3-card candidates, each verified as :triple.
    /// </summary>
    public override object invoke(object combiType, object preProcCards, object asCards) {
        clojure.lang.IFn mapcat = (clojure.lang.IFn) (object) MapcatVar.getRawRoot();
        TripleCheck check = new TripleCheck();
        check.AsCards = asCards;
        return mapcat.invoke((object) check, (object) ((clojure.lang.IFn) (object) SameNumWithUniversalCombiVar.getRawRoot()).invoke(preProcCards, (object) 3L));
    }
    
    public override bool HasArity(int i) {
        if (i != 3) {
            return false;
        }

        return true;
    }
}

namespace nornerio.gd.combination {
    
    public static class type_expr_37 {
        
        /// <summary>
        /// Registers :triple on the multimethod created by type_expr_33.
        /// </summary>
        public static void Register() {
            ((clojure.lang.MultiFn) (object) clojure.lang.RT.@var("nornerio.gd.combination.type", "find-type-cards").getRawRoot()).addMethod((object) clojure.lang.Keyword.intern((string) null, "triple"), (clojure.lang.IFn) new TripleMethod());
        }
    }
}

/// <summary>
/// Per-candidate step for :bomb. It uses the as-cards captured in AsCards by BombMethod.
/// </summary>
public class BombCheck : clojure.lang.AFunction {
    internal static clojure.lang.Keyword BombKey;
    internal static clojure.lang.Var VerifyCardsTypesVar;
    internal object AsCards;

    static BombCheck() {
        BombKey = clojure.lang.Keyword.intern((string) null, "bomb");
        VerifyCardsTypesVar = clojure.lang.RT.var("nornerio.gd.combination.type", "verify-cards-types");
    }
    
    public BombCheck() {
    }
    
    public override object invoke(object cards) {
        return ((clojure.lang.IFn) (object) VerifyCardsTypesVar.getRawRoot()).invoke((object) BombKey, cards, AsCards);
    }
    
    public override bool HasArity(int i) {
        if (i != 1) {
            return false;
        }

        return true;
    }
}

/// <summary>
/// Adapts same-num-with-universal-combi to one argument by fixing the card map in Cards, so it can
/// be mapped over a range of group sizes.
/// </summary>
public class UniversalCombiFn : clojure.lang.AFunction {
    internal static clojure.lang.Var SameNumWithUniversalCombiVar;
    internal object Cards;

    static UniversalCombiFn() {
        SameNumWithUniversalCombiVar = clojure.lang.RT.var("nornerio.gd.combination.type", "same-num-with-universal-combi");
    }
    
    public UniversalCombiFn() {
    }
    
    public override object invoke(object count) {
        return ((clojure.lang.IFn) (object) SameNumWithUniversalCombiVar.getRawRoot()).invoke(Cards, count);
    }
    
    public override bool HasArity(int i) {
        if (i != 1) {
            return false;
        }

        return true;
    }
}

public class BombMethod : clojure.lang.AFunction {
    internal static clojure.lang.Keyword BombKey;
    internal static clojure.lang.Var MapcatVar;
    internal static clojure.lang.Var RangeVar;
    internal static clojure.lang.Var VerifyCardsTypesVar;
    internal static clojure.lang.Var SameNumWithUniversalCombiVar;

    static BombMethod() {
        BombKey = clojure.lang.Keyword.intern((string) null, "bomb");
        MapcatVar = clojure.lang.RT.var("clojure.core", "mapcat");
        RangeVar = clojure.lang.RT.var("clojure.core", "range");
        VerifyCardsTypesVar = clojure.lang.RT.var("nornerio.gd.combination.type", "verify-cards-types");
        SameNumWithUniversalCombiVar = clojure.lang.RT.var("nornerio.gd.combination.type", "same-num-with-universal-combi");
    }
    
    public BombMethod() {
    }
    
    /// <summary>
    /// Bomb candidates come in several sizes. For each size, UniversalCombiFn builds the groups,
    /// and the inner mapcat joins them in size order. The outer mapcat then verifies each group as
    /// :bomb and concatenates the results.
    /// </summary>
    public override object invoke(object combiType, object preProcCards, object asCards) {
        clojure.lang.IFn mapcat = (clojure.lang.IFn) (object) MapcatVar.getRawRoot();
        BombCheck check = new BombCheck();
        check.AsCards = asCards;
        clojure.lang.IFn mapcatCombis = (clojure.lang.IFn) (object) MapcatVar.getRawRoot();
        UniversalCombiFn combi = new UniversalCombiFn();
        combi.Cards = preProcCards;
        // range(4, 11) excludes its upper bound, so sizes 4, 5, 6, 7, 8, 9 and 10 are tried, seven
        // in all, with the 4-card groups first.
        return mapcat.invoke((object) check, (object) mapcatCombis.invoke((object) combi, (object) ((clojure.lang.IFn) (object) RangeVar.getRawRoot()).invoke((object) 4L, (object) 11L)));
    }
    
    public override bool HasArity(int i) {
        if (i != 3) {
            return false;
        }

        return true;
    }
}

namespace nornerio.gd.combination {
    
    public static class type_expr_38 {
        
        /// <summary>
        /// Registers :bomb on the multimethod created by type_expr_33.
        /// </summary>
        public static void Register() {
            ((clojure.lang.MultiFn) (object) clojure.lang.RT.@var("nornerio.gd.combination.type", "find-type-cards").getRawRoot()).addMethod((object) clojure.lang.Keyword.intern((string) null, "bomb"), (clojure.lang.IFn) new BombMethod());
        }
    }
}

/// <summary>
/// :king-bomb makes one call. The :kings entry of the card map is verified as a whole with the
/// given as-cards, and that single result is returned as is instead of being concatenated.
/// </summary>
public class KingBombMethod : clojure.lang.AFunction {
    internal static clojure.lang.Keyword KingBombKey;
    internal static clojure.lang.Keyword KingsKey;
    internal static clojure.lang.Var VerifyCardsTypesVar;
    internal static clojure.lang.Var IsSeqVar;
    internal static clojure.lang.Var SeqVar;

    static KingBombMethod() {
        KingBombKey = clojure.lang.Keyword.intern((string) null, "king-bomb");
        KingsKey = clojure.lang.Keyword.intern((string) null, "kings");
        VerifyCardsTypesVar = clojure.lang.RT.var("nornerio.gd.combination.type", "verify-cards-types");
        IsSeqVar = clojure.lang.RT.var("clojure.core", "seq?");
        SeqVar = clojure.lang.RT.var("clojure.core", "seq");
    }
    
    public KingBombMethod() {
    }
    
    public override object invoke(object combiType, object preProcCards, object asCards) {
        object source = preProcCards;
        object isSeq = ((clojure.lang.IFn) (object) IsSeqVar.getRawRoot()).invoke(source);
        object cardMap = (isSeq is bool ? (bool) isSeq : isSeq != null) ? clojure.lang.PersistentHashMap.create((clojure.lang.ISeq) (object) ((clojure.lang.IFn) (object) SeqVar.getRawRoot()).invoke((object) (clojure.lang.ISeq) source)) : source;
        // A missing :kings entry passes nil on to verify-cards-types.
        object kingCards = clojure.lang.RT.@get(cardMap, (object) KingsKey);
        return ((clojure.lang.IFn) (object) VerifyCardsTypesVar.getRawRoot()).invoke((object) KingBombKey, kingCards, asCards);
    }
    
    public override bool HasArity(int i) {
        if (i != 3) {
            return false;
        }

        return true;
    }
}

namespace nornerio.gd.combination {
    
    public static class type_expr_39 {
        
        /// <summary>
        /// Registers :king-bomb; it has the same dependence on type_expr_33 as the other method
        /// registrations.
        /// </summary>
        public static void Register() {
            ((clojure.lang.MultiFn) (object) clojure.lang.RT.@var("nornerio.gd.combination.type", "find-type-cards").getRawRoot()).addMethod((object) clojure.lang.Keyword.intern((string) null, "king-bomb"), (clojure.lang.IFn) new KingBombMethod());
        }
    }
}

/// <summary>
/// Returns the first n items of a collection, where its creator sets n in the field. take is lazy.
/// An n larger than the collection returns all of it, and an n of zero or less returns an empty
/// seq.
/// </summary>
public class TakeFirst : clojure.lang.AFunction {
    internal static clojure.lang.Var TakeVar;
    internal object n;

    static TakeFirst() {
        TakeVar = clojure.lang.RT.var("clojure.core", "take");
    }
    
    public TakeFirst() {
    }
    
    public override object invoke(object coll) {
        return ((clojure.lang.IFn) (object) TakeVar.getRawRoot()).invoke(n, coll);
    }
    
    public override bool HasArity(int i) {
        if (i != 1) {
            return false;
        }

        return true;
    }
}

/*
 * Turns a group of cards into the list of combinations it can form under the given rules.
 * CardsToCombisFunction keeps the legal candidate types and expands each through
 * verify-cards-types via CardsTypeVerifier. It keeps the results whose replacement matches the
 * requested one via ReplaceFilterPredicate, falls back to a single unplayable combination, and
 * finishes each result with gd-combination and the level card number. Each helper carries its
 * per-call values in fields, which are set before the helper is handed to filter, mapcat or map.
 */
using clojure.lang;

public class ReplaceFilterPredicate : AFunction {
    internal static Keyword ReplaceKeyword;
    internal static Var EqualsVar;
    internal static Var EmptyPredicateVar;
    /// <summary>
    /// Sorted [suit num] key of the requested replacement. It is built with the same KeyExtractor,
    /// so both sides of the comparison are shaped alike.
    /// </summary>
    internal object ExpectedValue;
    internal IFn KeyExtractor;

    static ReplaceFilterPredicate() {
        ReplaceKeyword = RT.keyword((string)null, "replace");
        EqualsVar = RT.var("clojure.core", "=");
        EmptyPredicateVar = RT.var("clojure.core", "empty?");
    }

    public ReplaceFilterPredicate() :
            base() {
    }

    /// <summary>
    /// With an empty expected key, every combination passes, and the truthy result of empty? is
    /// returned as is. Otherwise the combination's :replace is keyed the same way and compared with
    /// =, so only the replacement cards matter, not the ids they are stored under. For example, the
    /// expected key ([:h 5]) matches a combination whose :replace is {w {:suit :h :num 5}} for any
    /// id w.
    /// </summary>
    public override object invoke(object combi) {
        object noReplace = ((IFn)EmptyPredicateVar.getRawRoot()).invoke(ExpectedValue);
        if (RT.booleanCast(noReplace)) {
            return noReplace;
        }
        return ((IFn)EqualsVar.getRawRoot()).invoke(KeyExtractor.invoke(((IFn)ReplaceKeyword).invoke(combi)), ExpectedValue);
    }

    public override bool HasArity(int var0) {
        switch (var0) {
            case 1:
                return true;
            default:
                return false;
        }
    }

}

public class CardsTypeVerifier : AFunction {
    internal static Var VerifyCardsTypesVar;
    internal object cards;
    internal object UniversalCards;

    static CardsTypeVerifier() {
        VerifyCardsTypesVar = RT.var("nornerio.gd.combination.type", "verify-cards-types");
    }

    public CardsTypeVerifier() :
            base() {
    }

    /// <summary>
    /// mapcat concatenates the results of this call, so each result must be seqable. An empty
    /// result adds nothing for that type.
    /// </summary>
    public override object invoke(object legal) {
        return ((IFn)VerifyCardsTypesVar.getRawRoot()).invoke(legal, cards, UniversalCards);
    }

    public override bool HasArity(int var0) {
        switch (var0) {
            case 1:
                return true;
            default:
                return false;
        }
    }

}

public class GdCombinationMapper : AFunction {
    internal static Var GdCombinationVar;
    internal object LevelCardNum;

    static GdCombinationMapper() {
        GdCombinationVar = RT.var("nornerio.gd.combination", "gd-combination");
    }

    public GdCombinationMapper() :
            base() {
    }

    public override object invoke(object combi) {
        // Finishes one combination with the level card number copied from the rules when the
        // mapper was built.
        return ((IFn)GdCombinationVar.getRawRoot()).invoke(combi, LevelCardNum);
    }

    public override bool HasArity(int var0) {
        switch (var0) {
            case 1:
                return true;
            default:
                return false;
        }
    }

}

public class CardsToCombisFunction : AFunction {
    internal static Keyword SuitKeyword;
    internal static Keyword NumKeyword;
    internal static Keyword StartLineKeyword;
    internal static Keyword SourceSpanKeyword;
    internal static Keyword ReplaceKeyword;
    internal static Keyword AsCardsKeyword;
    internal static Keyword EndColumnKeyword;
    internal static Keyword ColumnKeyword;
    internal static Keyword LineKeyword;
    internal static Keyword UnplayableKeyword;
    internal static Keyword CombiTypeKeyword;
    internal static Keyword CardsKeyword;
    internal static Keyword EndLineKeyword;
    internal static Keyword StartColumnKeyword;
    internal static Keyword LegalCombiTypesKeyword;
    internal static Keyword LevelCardNumKeyword;
    internal static Var MapcatVar;
    internal static Var MaybeTypesVar;
    internal static Var EqualsVar;
    internal static Var GdCombinationVar;
    internal static Var FilterVar;
    internal static Var VerifyCardsTypesVar;
    internal static Var ValsVar;
    internal static Var SeqPredicateVar;
    internal static Var MapVar;
    internal static Var SortVar;
    internal static Var FindUniversalCardsVar;
    internal static Var SeqVar;
    internal static Var EmptyPredicateVar;

    static CardsToCombisFunction() {
        SuitKeyword = RT.keyword((string)null, "suit");
        NumKeyword = RT.keyword((string)null, "num");
        StartLineKeyword = RT.keyword((string)null, "start-line");
        SourceSpanKeyword = RT.keyword((string)null, "source-span");
        ReplaceKeyword = RT.keyword((string)null, "replace");
        AsCardsKeyword = RT.keyword((string)null, "as-cards");
        EndColumnKeyword = RT.keyword((string)null, "end-column");
        ColumnKeyword = RT.keyword((string)null, "column");
        LineKeyword = RT.keyword((string)null, "line");
        UnplayableKeyword = RT.keyword((string)null, "unplayable");
        CombiTypeKeyword = RT.keyword((string)null, "combi-type");
        CardsKeyword = RT.keyword((string)null, "cards");
        EndLineKeyword = RT.keyword((string)null, "end-line");
        StartColumnKeyword = RT.keyword((string)null, "start-column");
        LegalCombiTypesKeyword = RT.keyword((string)null, "legal-combi-types");
        LevelCardNumKeyword = RT.keyword((string)null, "level-card-num");
        MapcatVar = RT.var("clojure.core", "mapcat");
        MaybeTypesVar = RT.var("nornerio.gd.combination", "maybe-types");
        EqualsVar = RT.var("clojure.core", "=");
        GdCombinationVar = RT.var("nornerio.gd.combination", "gd-combination");
        FilterVar = RT.var("clojure.core", "filter");
        VerifyCardsTypesVar = RT.var("nornerio.gd.combination.type", "verify-cards-types");
        ValsVar = RT.var("clojure.core", "vals");
        SeqPredicateVar = RT.var("clojure.core", "seq?");
        MapVar = RT.var("clojure.core", "map");
        SortVar = RT.var("clojure.core", "sort");
        FindUniversalCardsVar = RT.var("nornerio.gd.combination", "find-universal-cards");
        SeqVar = RT.var("clojure.core", "seq");
        EmptyPredicateVar = RT.var("clojure.core", "empty?");
    }

    public CardsToCombisFunction() :
            base() {
    }

    /// <summary>
    /// With two arguments, the candidate types come from maybe-types applied to the cards, and no
    /// replacement is requested.
    /// </summary>
    public override object invoke(object context, object cards) {
        return ((IFn)this).invoke(context, cards, ((IFn)MaybeTypesVar.getRawRoot()).invoke(cards), null);
    }

    public override object invoke(object context, object cards, object combiTypes) {
        return ((IFn)this).invoke(context, cards, combiTypes, null);
    }

    /// <summary>
    /// context may be a map or a seq of alternating keys and values.
    /// </summary>
    public override object invoke(object context, object cards, object combiTypes, object replace) {
        object isSeq = ((IFn)SeqPredicateVar.getRawRoot()).invoke(context);
        object rules = RT.booleanCast(isSeq) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq)context)) : context;
        // legal-combi-types is called as the filter predicate on each candidate type, so it must
        // be callable, for example a set of types used as a membership test.
        object legalCombiTypes = RT.get(rules, LegalCombiTypesKeyword);
        object levelCardNum = RT.get(rules, LevelCardNumKeyword);
        object universalCards = ((IFn)FindUniversalCardsVar.getRawRoot()).invoke(rules, cards);
        IFn sorter = new CardValueSorter();
        // A nil replace gives an empty key, which lets every combination through the replacement
        // filter below.
        object sortedReplace = sorter.invoke(replace);
        // filter and mapcat are lazy, so verify-cards-types runs only as far as the result is
        // consumed. The seq test below realizes at least the first match.
        object combis = ((IFn)FilterVar.getRawRoot()).invoke(
            new ReplaceFilterPredicate() {
                ExpectedValue = sortedReplace,
                KeyExtractor = sorter
            },
            ((IFn)MapcatVar.getRawRoot()).invoke(
                new CardsTypeVerifier() {
                    cards = cards,
                    UniversalCards = universalCards
                },
                ((IFn)FilterVar.getRawRoot()).invoke(legalCombiTypes, combiTypes)));
        // When nothing matches, one :unplayable combination is produced, with the input cards as
        // both cards and as-cards and an empty replace. The list handed to map therefore always
        // has at least one element.
        object result = (((IFn)SeqVar.getRawRoot()).invoke(combis) != null) ? combis : RT.vector(new object[] { RT.mapUniqueKeys(new object[] { CombiTypeKeyword, UnplayableKeyword, CardsKeyword, cards, AsCardsKeyword, cards, ReplaceKeyword, PersistentArrayMap.EMPTY }) });
        // gd-combination is applied lazily to every result, including the unplayable fallback.
        return ((IFn)MapVar.getRawRoot()).invoke(new GdCombinationMapper() {
            LevelCardNum = levelCardNum
        }, result);
    }

    public override bool HasArity(int var0) {
        switch (var0) {
            case 2:
            case 3:
            case 4:
                return true;
            default:
                return false;
        }
    }

}

public class GdCombinationBinder : AFunction {
    internal static Var GdCombinationVar;
    internal object LevelCardNum;

    static GdCombinationBinder() {
        GdCombinationVar = RT.var("nornerio.gd.combination", "gd-combination");
    }

    public GdCombinationBinder() :
            base() {
    }

    public override object invoke(object combi) {
        // Makes the same call as GdCombinationMapper: the combination plus the stored level card
        // number go to gd-combination.
        return ((IFn)GdCombinationVar.getRawRoot()).invoke(combi, LevelCardNum);
    }

    public override bool HasArity(int var0) {
        switch (var0) {
            case 1:
                return true;
            default:
                return false;
        }
    }

}

/*
 * Chooses cards to cover a request for cnt pairs, given the pairs available and a pool of other
 * cards. When more pairs exist than are needed, it lists the alternative choices under :children.
 * Otherwise it returns the chosen cards under :cards. When the pool holds more cards than are
 * still needed, it also reports under :possible the pool and how many cards must still be picked.
 * Each :children entry is a {:cards ...} map built by WrapCards.
 */
using clojure.lang;
using Magic;

public class SelectPairs : AFunction
{
  internal static Keyword ChildrenKey;
  internal static Keyword StartLineKey;
  internal static Keyword SourceSpanKey;
  internal static Keyword ElseKey;
  internal static Keyword EndColumnKey;
  internal static Keyword ColumnKey;
  internal static Keyword LineKey;
  internal static Keyword CardsKey;
  internal static Keyword EndLineKey;
  internal static Keyword CardsPoolKey;
  internal static Keyword StartColumnKey;
  internal static Keyword PossibleKey;
  internal static Keyword SelectCountKey;
  internal static Var IntoVar;
  internal static Var SetVar;
  internal static Var CombinationsVar;
  internal static Var SubtractVar;
  internal static Var IdentityVar;
  internal static Var GreaterVar;
  internal static Var MapVar;
  internal static Var CountVar;
  internal static Var EqualsVar;
  internal static Var MultiplyVar;
  internal static Var IsEmptyVar;
  internal static Var MapcatVar;
  
  static SelectPairs() {
    ChildrenKey = Keyword.intern(null, "children");
    StartLineKey = Keyword.intern(null, "start-line");
    SourceSpanKey = Keyword.intern(null, "source-span");
    ElseKey = Keyword.intern(null, "else");
    EndColumnKey = Keyword.intern(null, "end-column");
    ColumnKey = Keyword.intern(null, "column");
    LineKey = Keyword.intern(null, "line");
    CardsKey = Keyword.intern(null, "cards");
    EndLineKey = Keyword.intern(null, "end-line");
    CardsPoolKey = Keyword.intern(null, "cards-pool");
    StartColumnKey = Keyword.intern(null, "start-column");
    PossibleKey = Keyword.intern(null, "possible");
    SelectCountKey = Keyword.intern(null, "select-count");
    IntoVar = RT.var("clojure.core", "into");
    SetVar = RT.var("clojure.core", "set");
    CombinationsVar = RT.var("nornerio.eqw.utils", "combinations");
    SubtractVar = RT.var("clojure.core", "-");
    IdentityVar = RT.var("clojure.core", "identity");
    GreaterVar = RT.var("clojure.core", ">");
    MapVar = RT.var("clojure.core", "map");
    CountVar = RT.var("clojure.core", "count");
    EqualsVar = RT.var("clojure.core", "=");
    MultiplyVar = RT.var("clojure.core", "*");
    IsEmptyVar = RT.var("clojure.core", "empty?");
    MapcatVar = RT.var("clojure.core", "mapcat");
  }
  
  public APersistentMap invokeTyped(object pairs, object cnt, object cards){
    APersistentMap result;
    // Branches on how the number of available pairs compares with cnt; with no pairs at all, every
    // card must come from the pool.
    if (!RT.booleanCast(((IFn)IsEmptyVar.getRawRoot()).invoke(pairs))) {
      int pair_count = RT.count(pairs);
      if (RT.booleanCast(((IFn)EqualsVar.getRawRoot()).invoke(pair_count, cnt))) {
        // Exactly enough pairs: all of their cards are taken, as one set, and the pool is ignored.
        result = ((APersistentMap)(RT.mapUniqueKeys(new object[] {CardsKey, ((IFn)SetVar.getRawRoot()).invoke(((IFn)MapcatVar.getRawRoot()).invoke(IdentityVar.getRawRoot(), pairs))})));
      } else if (RT.booleanCast(((IFn)GreaterVar.getRawRoot()).invoke(pair_count, cnt))) {
        // Too many pairs: each selection is the flattened card set of one element produced by
        // combinations for cnt and pairs.
        var selections = ((IFn)MapVar.getRawRoot()).invoke(((IObj)new FlattenToSet()).withMeta(RT.mapUniqueKeys(new object[] {LineKey, 951, ColumnKey, 30, SourceSpanKey, RT.mapUniqueKeys(new object[] {StartLineKey, 951, StartColumnKey, 30, EndLineKey, 951, EndColumnKey, 79})})), ((IFn)CombinationsVar.getRawRoot()).invoke(cnt, pairs));
        result = ((APersistentMap)(RT.mapUniqueKeys(new object[] {ChildrenKey, ((IFn)MapVar.getRawRoot()).invoke(((IObj)new WrapCards()).withMeta(RT.mapUniqueKeys(new object[] {LineKey, 953, ColumnKey, 28, SourceSpanKey, RT.mapUniqueKeys(new object[] {StartLineKey, 953, StartColumnKey, 28, EndLineKey, 953, EndColumnKey, 54})})), selections)})));
      } else {
        var selected_cards = ((IFn)SetVar.getRawRoot()).invoke(((IFn)MapcatVar.getRawRoot()).invoke(IdentityVar.getRawRoot(), pairs));
        // Each missing pair needs two cards; for cnt 3 and one available pair, missing_count is 2
        // × (3 − 1) = 4.
        var missing_count = ((IFn)MultiplyVar.getRawRoot()).invoke(2L, ((IFn)SubtractVar.getRawRoot()).invoke(cnt, pair_count));
        // If the pool holds no more than missing_count cards, all of them are added to the pair
        // cards. Otherwise only the pair cards are fixed, and the caller must pick missing_count
        // cards from the pool.
        result = Numbers.lte((long)RT.count(cards), missing_count)
          ? ((APersistentMap)(RT.mapUniqueKeys(new object[] {CardsKey, ((IFn)IntoVar.getRawRoot()).invoke(selected_cards, cards)})))
          : ((APersistentMap)(RT.mapUniqueKeys(new object[] {CardsKey, selected_cards, PossibleKey, RT.mapUniqueKeys(new object[] {CardsPoolKey, cards, SelectCountKey, missing_count})})));
      }
    } else {
      // Two cards are needed per pair, so cnt 2 needs 4 cards.
      var needed_count = ((IFn)MultiplyVar.getRawRoot()).invoke(cnt, 2L);
      // A pool of up to needed_count cards is returned whole and is not turned into a set. A
      // larger pool yields only :possible, with no :cards key.
      result = Numbers.lte((long)RT.count(cards), needed_count)
        ? ((APersistentMap)(RT.mapUniqueKeys(new object[] {CardsKey, cards})))
        : ((APersistentMap)(RT.mapUniqueKeys(new object[] {PossibleKey, RT.mapUniqueKeys(new object[] {CardsPoolKey, cards, SelectCountKey, needed_count})})));
    }
    return result;
  }

  public override object invoke(object pairs, object cnt, object cards){
    return invokeTyped(pairs, cnt, cards);
  }

  public override bool HasArity(int arity) {
    return arity == 3;
  }
}

/*
 * Lays out the cards of a card area in rows of groups and writes each card's computed position
 * back into the area. AreaWithRowGroupLayout reads spacing options and splits the area's card
 * groups into rows with one of two combine functions. It then maps RowGroupArranger over each row
 * together with the row's index. The arranger sorts each group's cards with SortCardsByRank,
 * numbers the cards across the whole row, and has CardPositioner turn those indices into a
 * :position and :scale. AssignEntityId folds the positioned cards back into the :card-in-groups
 * map by :entity-id, and two static classes bind the layout function and a per-game-type hand
 * config to namespace vars.
 */
using System.Collections;
using clojure.lang;

/// <summary>
/// Called through map-indexed with a group's index within its row and the group. It returns the
/// group's cards, each mapped through an EntityLookup, sorted by descending :card-rank, and each
/// then passed to a RowGroupNumberAssigner that carries that index.
/// </summary>
public class SortCardsByRank : AFunction
{
  internal static Keyword CardsKey;
  internal static Keyword CardRankKey;
  internal static Var SortByVar;
  internal static Var MinusVar;
  internal static Var CompVar;
  internal static Var SeqVar;
  internal static Var MapVar;
  internal static Var IsSeqVar;
  /// <summary>
  /// RowGroupArranger sets this to the area's :card-in-groups map before any call. It is handed to
  /// every EntityLookup, so each entry of :cards is resolved with that map.
  /// </summary>
  internal object CapturedState;

  /// <summary>
  /// Keywords and vars are resolved once per type here. invoke dereferences each var's root on
  /// every call, so a rebound root is seen on the next call, though thread-local bindings are not.
  /// </summary>
  static SortCardsByRank()
  {
    CardsKey = Keyword.intern((string) null, "cards");
    CardRankKey = Keyword.intern((string) null, "card-rank");
    SortByVar = RT.var("clojure.core", "sort-by");
    MinusVar = RT.var("clojure.core", "-");
    CompVar = RT.var("clojure.core", "comp");
    SeqVar = RT.var("clojure.core", "seq");
    MapVar = RT.var("clojure.core", "map");
    IsSeqVar = RT.var("clojure.core", "seq?");
  }

  public SortCardsByRank()
  {
  }

  public override object invoke(object rowGroupNo, object group)
  {
    object isSeq = ((IFn) IsSeqVar.getRawRoot()).invoke(group);
    // A group given as a seq of alternating keys and values becomes a hash map, as
    // keyword-argument destructuring does, and an odd-length seq makes PersistentHashMap.create
    // throw. Any other value is used as is, and RT.get returns null for a missing :cards key.
    object groupMap = (isSeq is bool ? (bool) isSeq : isSeq != null) ? PersistentHashMap.create((ISeq) ((IFn) SeqVar.getRawRoot()).invoke(group)) : group;
    object cards = RT.get(groupMap, (object) CardsKey);
    RowGroupNumberAssigner assigner = new RowGroupNumberAssigner();
    assigner.RowGroupNo = rowGroupNo;
    // comp applies right to left: the card's :card-rank is read first and then negated, so sort-by
    // puts higher ranks first. Example: ranks 3, 7, 5 give keys -3, -7, -5 and the order 7, 5, 3.
    // Every rank must be a number, and sort-by is stable, so equal ranks keep their input order.
    object byRankDescending = ((IFn) CompVar.getRawRoot()).invoke(MinusVar.getRawRoot(), (object) CardRankKey);
    EntityLookup lookup = new EntityLookup();
    lookup.Lookup = CapturedState;
    // Cards are resolved before sorting, so ranks come from whatever EntityLookup returns, not
    // from the raw :cards entries.
    object resolvedCards = ((IFn) MapVar.getRawRoot()).invoke((object) lookup, cards);
    object sortedCards = ((IFn) SortByVar.getRawRoot()).invoke(byRankDescending, resolvedCards);
    // CardPositioner later reads :row-group-no from every card it receives and removes it again.
    return ((IFn) MapVar.getRawRoot()).invoke((object) assigner, sortedCards);
  }

  public override bool HasArity(int c)
  {
    return c == 2;
  }
}

/// <summary>
/// Given a card's index within its whole row and the card, computes a 3D position from that index,
/// the card's :row-group-no and the row index, each scaled by its own margin, plus an offset. Only
/// X goes through center-offset; Y and Z grow linearly with the raw indices.
/// </summary>
public class CardPositioner : AFunction
{
  internal static Keyword ScaleKey;
  internal static Keyword RowGroupNoKey;
  internal static Keyword PositionKey;
  internal static Var V111Var;
  internal static Var Vec3Var;
  internal static Var CardSizeVar;
  internal static Var Vec3MulVar;
  internal static Var AssocVar;
  internal static Var CenterOffsetVar;
  internal static Var DissocVar;
  internal static Var AddVar;
  internal static Var MulVar;
  /// <summary>
  /// RowGroupArranger sets every instance field, and the value a field holds is fixed there, not by
  /// its name. For example, CenterXScale holds the card margin's X part and RowBaseZ holds the
  /// offset's X part. The x, y and z lines below give each field's role.
  /// </summary>
  internal object ColumnGap;
  internal object RowGapX;
  internal object RowIndex;
  internal object RowGapZ;
  internal object RowGapY;
  internal object RowBaseZ;
  /// <summary>
  /// Number of groups in this row; center-offset takes it together with the card's group number.
  /// </summary>
  internal int GroupCount;
  internal object CenterXScale;
  internal object ColumnOffsetZ;
  internal object ColumnBaseX;
  internal object ColumnBaseY;
  internal object CenterBase;
  /// <summary>
  /// Number of cards across all groups of this row, not within one group.
  /// </summary>
  internal int RowCount;
  internal object CardOffsetY;
  internal object CardOffsetX;

  static CardPositioner()
  {
    ScaleKey = Keyword.intern((string) null, "scale");
    RowGroupNoKey = Keyword.intern((string) null, "row-group-no");
    PositionKey = Keyword.intern((string) null, "position");
    V111Var = RT.var("nornerio.integrated-client.design.game.card.card-area.layout", "v111");
    Vec3Var = RT.var("nornerio.integrated-client.vec-utils", "vec3");
    CardSizeVar = RT.var("nornerio.integrated-client.design.game.card.card-area.utils", "card-size");
    Vec3MulVar = RT.var("nornerio.integrated-client.vec-utils", "vec3-mul!");
    AssocVar = RT.var("clojure.core", "assoc");
    CenterOffsetVar = RT.var("nornerio.integrated-client.design.game.card.card-area.layout", "center-offset");
    DissocVar = RT.var("clojure.core", "dissoc");
    AddVar = RT.var("clojure.core", "+");
    MulVar = RT.var("clojure.core", "*");
  }

  public CardPositioner()
  {
  }

  public override object invoke(object cardIndex, object card)
  {
    // Null if the card has no :row-group-no, and the arithmetic below then fails.
    object groupNo = RowGroupNoKey.invoke(card);
    IFn centerOffset = (IFn) CenterOffsetVar.getRawRoot();
    // center-offset takes the count first and the index second. Card indices run across the
    // concatenated row, so groups of 2 and 3 cards give indices 0 to 4 with RowCount 5.
    object cardCenterOffset = centerOffset.invoke((object) RowCount, cardIndex);
    object groupCenterOffset = centerOffset.invoke((object) GroupCount, groupNo);
    IFn add = (IFn) AddVar.getRawRoot();
    IFn mul = (IFn) MulVar.getRawRoot();
    // x = card centre offset × card margin X + group centre offset × group margin X + row index ×
    // row margin X + offset X.
    object x = add.invoke(mul.invoke(cardCenterOffset, CenterXScale), mul.invoke(groupCenterOffset, CardOffsetX), mul.invoke(RowIndex, RowGapX), RowBaseZ);
    // y = card index × card margin Y + group number × group margin Y + row index × row margin Y +
    // offset Y. Example: index 2, group 1 and row 1 with margins 0.1, 0.05 and 0.3 and offset 0
    // give 0.2 + 0.05 + 0.3 = 0.55.
    object y = add.invoke(mul.invoke(cardIndex, CenterBase), mul.invoke(groupNo, CardOffsetY), mul.invoke(RowIndex, RowGapY), ColumnGap);
    // z follows the same pattern as y, using the Z parts of the card, group and row margins and
    // the offset.
    object z = add.invoke(mul.invoke(cardIndex, ColumnBaseX), mul.invoke(groupNo, ColumnBaseY), mul.invoke(RowIndex, RowGapZ), ColumnOffsetZ);
    // The summed vector and the card-size value are passed to vec3-mul!, and the result becomes
    // the card's :position.
    object position = ((IFn) Vec3MulVar.getRawRoot()).invoke(((IFn) Vec3Var.getRawRoot()).invoke(x, y, z), CardSizeVar.getRawRoot());
    // :row-group-no only serves this step, so it is removed. The returned card instead carries
    // :position and a :scale taken from v111.
    object cardWithoutGroup = ((IFn) DissocVar.getRawRoot()).invoke(card, (object) RowGroupNoKey);
    return ((IFn) AssocVar.getRawRoot()).invoke(cardWithoutGroup, (object) PositionKey, position, (object) ScaleKey, V111Var.getRawRoot());
  }

  public override bool HasArity(int c)
  {
    return c == 2;
  }
}

/// <summary>
/// Called through mapcat with a row index and a row, which is a sequence of groups. It returns all
/// of that row's positioned cards as one flat sequence.
/// </summary>
public class RowGroupArranger : AFunction
{
  internal static Keyword StartLineKey;
  internal static Keyword SourceSpanKey;
  internal static Keyword EndColumnKey;
  internal static Keyword ColumnKey;
  internal static Keyword LineKey;
  internal static Keyword CardsKey;
  internal static Keyword EndLineKey;
  internal static Keyword StartColumnKey;
  internal static Var ApplyVar;
  internal static Var ConcatVar;
  internal static Var MapcatVar;
  internal static Var MapIndexedVar;
  /// <summary>
  /// AreaWithRowGroupLayout fills these fields, and they are copied one to one onto CardPositioner
  /// below. Which option part each field holds is set by those assignments, not by the names.
  /// </summary>
  internal object RowOffsetY;
  internal object RowOffsetX;
  internal object RowOffsetZ;
  internal object RowScaleY;
  internal object RowBaseY;
  internal object RowCountX;
  internal object RowBaseZ;
  internal object RowCountZ;
  internal object RowScaleZ;
  internal object RowCountY;
  internal object CardsInGroups;
  internal object RowScaleX;
  internal object RowBaseX;

  static RowGroupArranger()
  {
    StartLineKey = Keyword.intern((string) null, "start-line");
    SourceSpanKey = Keyword.intern((string) null, "source-span");
    EndColumnKey = Keyword.intern((string) null, "end-column");
    ColumnKey = Keyword.intern((string) null, "column");
    LineKey = Keyword.intern((string) null, "line");
    CardsKey = Keyword.intern((string) null, "cards");
    EndLineKey = Keyword.intern((string) null, "end-line");
    StartColumnKey = Keyword.intern((string) null, "start-column");
    ApplyVar = RT.var("clojure.core", "apply");
    ConcatVar = RT.var("clojure.core", "concat");
    MapcatVar = RT.var("clojure.core", "mapcat");
    MapIndexedVar = RT.var("clojure.core", "map-indexed");
  }

  public RowGroupArranger()
  {
  }

  public override object invoke(object rowIndex, object row)
  {
    int groupCount = RT.count(row);
    // The total card count over all groups; CardPositioner needs it to centre cards along X.
    int cardCount = RT.count(((IFn) MapcatVar.getRawRoot()).invoke((object) CardsKey, row));
    SortCardsByRank sorter = new SortCardsByRank();
    sorter.CapturedState = CardsInGroups;
    // A fresh sorter is built for each row and carries the :card-in-groups map. withMeta only adds
    // source-location metadata.
    object sorterWithMeta = ((IObj) sorter).withMeta((IPersistentMap) RT.mapUniqueKeys(LineKey, 241, ColumnKey, 25, SourceSpanKey, RT.mapUniqueKeys(StartLineKey, 241, StartColumnKey, 25, EndLineKey, 245, EndColumnKey, 68)));
    // map-indexed passes each group's position in the row (0, 1, …) as rowGroupNo, so group
    // numbers restart at 0 in every row.
    object sortedGroups = ((IFn) MapIndexedVar.getRawRoot()).invoke(sorterWithMeta, row);
    // apply concat flattens the per-group card sequences into one sequence in group order, with
    // cards still sorted within each group.
    object cards = ((IFn) ApplyVar.getRawRoot()).invoke(ConcatVar.getRawRoot(), sortedGroups);
    CardPositioner positioner = new CardPositioner();
    positioner.ColumnGap = RowOffsetY;
    positioner.RowGapX = RowOffsetX;
    positioner.RowIndex = rowIndex;
    positioner.RowGapZ = RowOffsetZ;
    positioner.RowGapY = RowScaleY;
    positioner.RowBaseZ = RowBaseY;
    positioner.GroupCount = groupCount;
    positioner.CenterXScale = RowCountX;
    positioner.ColumnOffsetZ = RowBaseZ;
    positioner.ColumnBaseX = RowCountZ;
    positioner.ColumnBaseY = RowScaleZ;
    positioner.CenterBase = RowCountY;
    positioner.RowCount = cardCount;
    positioner.CardOffsetY = RowScaleX;
    positioner.CardOffsetX = RowBaseX;
    object positionerWithMeta = ((IObj) positioner).withMeta((IPersistentMap) RT.mapUniqueKeys(LineKey, 248, ColumnKey, 16, SourceSpanKey, RT.mapUniqueKeys(StartLineKey, 248, StartColumnKey, 16, EndLineKey, 257, EndColumnKey, 59)));
    // map-indexed gives each card its index in the flattened row, which CardPositioner uses for
    // centring and for Y and Z.
    return ((IFn) MapIndexedVar.getRawRoot()).invoke(positionerWithMeta, cards);
  }

  public override bool HasArity(int c)
  {
    return c == 2;
  }
}

/// <summary>
/// Reducing function that puts a card under its :entity-id in the accumulated map. An existing
/// entry with that id is replaced, so with duplicate ids the later card wins.
/// </summary>
public class AssignEntityId : AFunction
{
  internal static Keyword EntityIdKey;
  internal static Var AssocVar;

  static AssignEntityId()
  {
    EntityIdKey = Keyword.intern((string) null, "entity-id");
    AssocVar = RT.var("clojure.core", "assoc");
  }

  public AssignEntityId()
  {
  }

  public override object invoke(object cardsById, object card)
  {
    return ((IFn) AssocVar.getRawRoot()).invoke(cardsById, EntityIdKey.invoke(card), card);
  }

  public override bool HasArity(int c)
  {
    return c == 2;
  }
}

/// <summary>
/// Takes options, two ignored arguments and the card area. It returns the area with :card-in-groups
/// replaced by a map that includes every laid-out card.
/// </summary>
public class AreaWithRowGroupLayout : AFunction
{
  internal static Keyword StartLineKey;
  internal static Keyword SourceSpanKey;
  internal static Keyword EndColumnKey;
  internal static Keyword CardInGroupsKey;
  internal static Keyword CardGroupsKey;
  internal static Keyword ColumnKey;
  internal static Keyword MultiRowOffsetKey;
  internal static Keyword CompactKey;
  internal static Keyword CardMarginKey;
  internal static Keyword LineKey;
  internal static Keyword EndLineKey;
  internal static Keyword StartColumnKey;
  internal static Keyword MaxNumInRowKey;
  internal static Keyword RowMarginKey;
  internal static Keyword AllOffsetKey;
  internal static Keyword GroupMarginKey;
  internal static Var NthVar;
  internal static Var ReduceVar;
  internal static Var CombineRowsVar;
  internal static Var AssocVar;
  internal static Var SeqVar;
  internal static Var IsSeqVar;
  internal static Var RangeVar;
  internal static Var MapcatVar;
  internal static Var CombineRowsForMinRowVar;

  static AreaWithRowGroupLayout()
  {
    StartLineKey = Keyword.intern((string) null, "start-line");
    SourceSpanKey = Keyword.intern((string) null, "source-span");
    EndColumnKey = Keyword.intern((string) null, "end-column");
    CardInGroupsKey = Keyword.intern((string) null, "card-in-groups");
    CardGroupsKey = Keyword.intern((string) null, "card-groups");
    ColumnKey = Keyword.intern((string) null, "column");
    MultiRowOffsetKey = Keyword.intern((string) null, "multi-row-offset");
    CompactKey = Keyword.intern((string) null, "compact?");
    CardMarginKey = Keyword.intern((string) null, "card-margin");
    LineKey = Keyword.intern((string) null, "line");
    EndLineKey = Keyword.intern((string) null, "end-line");
    StartColumnKey = Keyword.intern((string) null, "start-column");
    MaxNumInRowKey = Keyword.intern((string) null, "max-num-in-row");
    RowMarginKey = Keyword.intern((string) null, "row-margin");
    AllOffsetKey = Keyword.intern((string) null, "all-offset");
    GroupMarginKey = Keyword.intern((string) null, "group-margin");
    NthVar = RT.var("clojure.core", "nth");
    ReduceVar = RT.var("clojure.core", "reduce");
    CombineRowsVar = RT.var("nornerio.integrated-client.design.game.card.card-area.layout", "combine-rows");
    AssocVar = RT.var("clojure.core", "assoc");
    SeqVar = RT.var("clojure.core", "seq");
    IsSeqVar = RT.var("clojure.core", "seq?");
    RangeVar = RT.var("clojure.core", "range");
    MapcatVar = RT.var("clojure.core", "mapcat");
    CombineRowsForMinRowVar = RT.var("nornerio.integrated-client.design.game.card.card-area.layout", "combine-rows-for-min-row");
  }

  public AreaWithRowGroupLayout()
  {
  }

  public override object invoke(object options, object ignored1, object ignored2, object cardArea)
  {
    object optionsIsSeq = ((IFn) IsSeqVar.getRawRoot()).invoke(options);
    // Options given as a key/value seq are turned into a map, just as groups are in
    // SortCardsByRank.
    object opts = (optionsIsSeq is bool ? (bool) optionsIsSeq : optionsIsSeq != null) ? PersistentHashMap.create((ISeq) ((IFn) SeqVar.getRawRoot()).invoke(options)) : options;
    object cardMargin = RT.get(opts, (object) CardMarginKey);
    object groupMargin = RT.get(opts, (object) GroupMarginKey);
    object rowMargin = RT.get(opts, (object) RowMarginKey);
    object allOffset = RT.get(opts, (object) AllOffsetKey);
    object multiRowOffset = RT.get(opts, (object) MultiRowOffsetKey);
    object maxNumInRow = RT.get(opts, (object) MaxNumInRowKey);
    object compact = RT.get(opts, (object) CompactKey);
    object areaIsSeq = ((IFn) IsSeqVar.getRawRoot()).invoke(cardArea);
    object area = (areaIsSeq is bool ? (bool) areaIsSeq : areaIsSeq != null) ? PersistentHashMap.create((ISeq) ((IFn) SeqVar.getRawRoot()).invoke(cardArea)) : cardArea;
    object cardGroups = RT.get(area, (object) CardGroupsKey);
    object cardInGroups = RT.get(area, (object) CardInGroupsKey);
    IFn nth = (IFn) NthVar.getRawRoot();
    // Each margin vector and the chosen offset are read as three parts with nil as the default. A
    // shorter or nil vector therefore yields nil parts, which fail once CardPositioner multiplies
    // or adds them.
    object cardMarginX = nth.invoke(cardMargin, (object) 0L, (object) null);
    object cardMarginY = nth.invoke(cardMargin, (object) 1L, (object) null);
    object cardMarginZ = nth.invoke(cardMargin, (object) 2L, (object) null);
    object groupMarginX = nth.invoke(groupMargin, (object) 0L, (object) null);
    object groupMarginY = nth.invoke(groupMargin, (object) 1L, (object) null);
    object groupMarginZ = nth.invoke(groupMargin, (object) 2L, (object) null);
    object rowMarginX = nth.invoke(rowMargin, (object) 0L, (object) null);
    object rowMarginY = nth.invoke(rowMargin, (object) 1L, (object) null);
    object rowMarginZ = nth.invoke(rowMargin, (object) 2L, (object) null);
    // Nil or false falls back to 999 cards per row; the chosen combine function receives this
    // limit together with :card-groups.
    object maxPerRow = (maxNumInRow is bool ? (bool) maxNumInRow : maxNumInRow != null) ? maxNumInRow : (object) 999L;
    // A truthy :compact? selects combine-rows-for-min-row; otherwise combine-rows is used.
    object combineRows = (compact is bool ? (bool) compact : compact != null) ? CombineRowsForMinRowVar.getRawRoot() : CombineRowsVar.getRawRoot();
    object rows = ((IFn) combineRows).invoke(cardGroups, maxPerRow);
    object offset;
    // :multi-row-offset applies only when there is more than one row and it is truthy; otherwise
    // :all-offset is used. Example: with 3 rows and a :multi-row-offset of [0 1 0], that vector is
    // used, and with 1 row :all-offset is used.
    if (RT.count(rows) > 1)
    {
      offset = (multiRowOffset is bool ? (bool) multiRowOffset : multiRowOffset != null) ? multiRowOffset : allOffset;
    }
    else
    {
      offset = allOffset;
    }
    object offsetX = nth.invoke(offset, (object) 0L, (object) null);
    object offsetY = nth.invoke(offset, (object) 1L, (object) null);
    object offsetZ = nth.invoke(offset, (object) 2L, (object) null);
    RowGroupArranger arranger = new RowGroupArranger();
    arranger.RowOffsetY = offsetY;
    arranger.RowOffsetX = rowMarginX;
    arranger.RowOffsetZ = rowMarginZ;
    arranger.RowScaleY = rowMarginY;
    arranger.RowBaseY = offsetX;
    arranger.RowCountX = cardMarginX;
    arranger.RowBaseZ = offsetZ;
    arranger.RowCountZ = cardMarginZ;
    arranger.RowScaleZ = groupMarginZ;
    arranger.RowCountY = cardMarginY;
    arranger.CardsInGroups = cardInGroups;
    arranger.RowScaleX = groupMarginY;
    arranger.RowBaseX = groupMarginX;
    object arrangerWithMeta = ((IObj) arranger).withMeta((IPersistentMap) RT.mapUniqueKeys(LineKey, 235, ColumnKey, 11, SourceSpanKey, RT.mapUniqueKeys(StartLineKey, 235, StartColumnKey, 11, EndLineKey, 258, EndColumnKey, 27)));
    // (range) is infinite, but mapcat stops at its shortest input, so each row is paired with
    // index 0, 1, 2 and so on. The result stays lazy until the reduce below walks it.
    object positionedCards = ((IFn) MapcatVar.getRawRoot()).invoke(arrangerWithMeta, ((IFn) RangeVar.getRawRoot()).invoke(), rows);
    object assignWithMeta = ((IObj) new AssignEntityId()).withMeta((IPersistentMap) RT.mapUniqueKeys(LineKey, 260, ColumnKey, 28, SourceSpanKey, RT.mapUniqueKeys(StartLineKey, 260, StartColumnKey, 28, EndLineKey, 260, EndColumnKey, 66)));
    // The reduce starts from the existing :card-in-groups map. Cards that were not laid out keep
    // their old entries, and laid-out cards replace theirs by entity id.
    object cardsById = ((IFn) ReduceVar.getRawRoot()).invoke(assignWithMeta, cardInGroups, positionedCards);
    // Other keys of the area are kept; if the area arrived as a seq, the result is the map built
    // from it.
    return ((IFn) AssocVar.getRawRoot()).invoke(area, (object) CardInGroupsKey, cardsById);
  }

  public override bool HasArity(int c)
  {
    return c == 4;
  }
}

namespace nornerio.integrated_client.design.game.card.card_area
{
  /// <summary>
  /// Binds the area-with-row-group-layout var's root to a new AreaWithRowGroupLayout and attaches
  /// its metadata.
  /// </summary>
  public static class layout_expr_19
  {
    public static void eval()
    {
      Var layoutVar = RT.var("nornerio.integrated-client.design.game.card.card-area.layout", "area-with-row-group-layout");
      layoutVar.bindRoot((object) new AreaWithRowGroupLayout());
      // The arglists value only records the destructuring shape for tooling; invoke does its own
      // unpacking.
      object optionsArg = RT.mapUniqueKeys(Keyword.intern((string) null, "keys"), RT.vector(Symbol.intern((string) null, "card-margin"), Symbol.intern((string) null, "group-margin"), Symbol.intern((string) null, "row-margin"), Symbol.intern((string) null, "all-offset"), Symbol.intern((string) null, "multi-row-offset"), Symbol.intern((string) null, "max-num-in-row"), Symbol.intern((string) null, "compact?")));
      object areaArg = RT.mapUniqueKeys(Keyword.intern((string) null, "keys"), RT.vector(Symbol.intern((string) null, "card-groups"), Symbol.intern((string) null, "card-in-groups")), Keyword.intern((string) null, "as"), Symbol.intern((string) null, "card-area"));
      object arglists = PersistentList.create((IList) new object[] { RT.vector(optionsArg, Symbol.intern((string) null, "_"), Symbol.intern((string) null, "_"), areaArg) });
      // setMeta replaces the var's whole metadata map, doc string included.
      layoutVar.setMeta((IPersistentMap) RT.mapUniqueKeys(
        Keyword.intern((string) null, "arglists"), arglists,
        Keyword.intern((string) null, "doc"), "按行排列分组布局。多组合并到同一行，超宽换行，组不拆散。\n  行内牌横向排列，组间有额外间距。",
        Keyword.intern((string) null, "source-span"), RT.mapUniqueKeys(Keyword.intern((string) null, "start-line"), 218, Keyword.intern((string) null, "start-column"), 2, Keyword.intern((string) null, "end-line"), 262, Keyword.intern((string) null, "end-column"), 50),
        Keyword.intern((string) null, "column"), 2,
        Keyword.intern((string) null, "line"), 218,
        Keyword.intern((string) null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/game/card/card_area/layout.clj"));
    }
  }

  public static class layout_expr_20
  {
    public static void eval()
    {
      // Binds a map from two game-type keywords to a hand config. This must run after the config
      // var's root is bound, or the map holds the var's unbound placeholder.
      Var configVar = RT.var("nornerio.integrated-client.design.game.card.card-area.layout", "game-type->eqw-hand-cfg");
      // Both game types map to the same prisavio-hand-cfg value, which is read when this runs, not
      // each time the map is used.
      configVar.bindRoot((object) RT.mapUniqueKeys(
        Keyword.intern((string) null, "prisavio"), RT.var("nornerio.integrated-client.design.game.card.card-area.layout", "prisavio-hand-cfg").getRawRoot(),
        Keyword.intern((string) null, "edh"), RT.var("nornerio.integrated-client.design.game.card.card-area.layout", "prisavio-hand-cfg").getRawRoot()));
      // As with the layout var, this sets source-location metadata and replaces any earlier
      // metadata.
      configVar.setMeta((IPersistentMap) RT.mapUniqueKeys(
        Keyword.intern((string) null, "source-span"), RT.mapUniqueKeys(Keyword.intern((string) null, "start-line"), 266, Keyword.intern((string) null, "start-column"), 2, Keyword.intern((string) null, "end-line"), 268, Keyword.intern((string) null, "end-column"), 27),
        Keyword.intern((string) null, "column"), 2,
        Keyword.intern((string) null, "line"), 266,
        Keyword.intern((string) null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/game/card/card_area/layout.clj"));
    }
  }
}

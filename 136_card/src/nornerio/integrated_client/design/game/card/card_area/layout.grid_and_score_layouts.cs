/*
 * Arranges card entities into rows, a grid, or stacks, and registers those layouts as vars in the
 * card-area layout namespace. GridLayoutFunction splits the cards into rows and hands each row,
 * with its index, to a LinearLayoutStep. LinearLayoutStep computes a per-row origin and delegates
 * the placement to cards-with-linear-layout. AreaCardsUpdater and CardsEntityUpdater wrap a
 * cards-to-cards function so that it runs on a card area's :cards-entity. The numbered layout_expr
 * classes bind vars in sequence, and later ones read the roots that earlier ones bound, so their
 * eval order matters.
 */
using clojure.lang;

/// <summary>
/// Lays out one row of a grid. Each instance carries the grid options that GridLayoutFunction
/// copies into its three instance fields. It is invoked by map-indexed with (row index, row cards).
/// </summary>
public class LinearLayoutStep : AFunction
{
    static LinearLayoutStep()
    {
        LayoutV111 = RT.var("nornerio.integrated-client.design.game.card.card-area.layout", "v111");
        FirstFn = RT.var("clojure.core", "first");
        Vec3Fn = RT.var("nornerio.integrated-client.vec-utils", "vec3");
        CardSize = RT.var("nornerio.integrated-client.design.game.card.card-area.utils", "card-size");
        SubtractFn = RT.var("clojure.core", "-");
        LayoutV000 = RT.var("nornerio.integrated-client.design.game.card.card-area.layout", "v000");
        Vec3MulFn = RT.var("nornerio.integrated-client.vec-utils", "vec3-mul!");
        CardsLinearLayoutVar = RT.var("nornerio.integrated-client.design.game.card.card-area.layout", "cards-with-linear-layout");
        CountFn = RT.var("clojure.core", "count");
        MultiplyFn = RT.var("clojure.core", "*");
    }

    /// <summary>
    /// The row origin starts as (1 - count, rowIndex * MaxCountInLine, -(rowIndex * RowZOffset)).
    /// Its x is then scaled by the first component of UnitOffset, and the result is multiplied by
    /// card-size. Example: row 1, three cards, MaxCountInLine 5, RowZOffset 2 gives (-2, 5, -2)
    /// before scaling. An x of -2 times a unit x of 0.5 gives -1 before card-size.
    /// </summary>
    public override object invoke(object rowIndex, object rowCards)
    {
        var cardCount = RT.count(rowCards);
        // More cards push the row start further toward negative x. One card gives 0, three give
        // -2. An empty row would give 1, but partition-all never yields an empty row.
        var startX = checked(1L - cardCount);
        // The y component grows with the row index times the row capacity. With MaxCountInLine
        // nil, the multiplication fails.
        var rowY = ((clojure.lang.IFn)MultiplyFn.getRawRoot()).invoke(rowIndex, MaxCountInLine);
        // The inner vec3-mul! touches only x, because its y and z factors are 1. The outer call
        // applies card-size to the result, so the offsets above are expressed in card units.
        var rowOrigin =
            ((clojure.lang.IFn)Vec3MulFn.getRawRoot()).invoke(
                ((clojure.lang.IFn)Vec3MulFn.getRawRoot()).invoke(
                    ((clojure.lang.IFn)Vec3Fn.getRawRoot()).invoke(startX, rowY,
                        ((clojure.lang.IFn)SubtractFn.getRawRoot()).invoke(
                            ((clojure.lang.IFn)MultiplyFn.getRawRoot()).invoke(rowIndex, RowZOffset))),
                    ((clojure.lang.IFn)Vec3Fn.getRawRoot()).invoke(((clojure.lang.IFn)FirstFn.getRawRoot()).invoke(UnitOffset), 1L, 1L)), CardSize.getRawRoot());
        // The argument order is unit offset, v000, v111, origin, cards. The partials bound further
        // down use the same order with the cards left last.
        return ((clojure.lang.IFn)CardsLinearLayoutVar.getRawRoot()).invoke(UnitOffset, LayoutV000.getRawRoot(), LayoutV111.getRawRoot(), rowOrigin, rowCards);
    }

    public override bool HasArity(int arity)
    {
        if (arity == 2)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// These Vars are resolved once when the type initializes. Their roots are read on every call,
    /// so rebinding a var later still takes effect here.
    /// </summary>
    internal static Var LayoutV111;

    internal static Var FirstFn;

    internal static Var Vec3Fn;

    internal static Var CardSize;

    internal static Var SubtractFn;

    internal static Var LayoutV000;

    internal static Var Vec3MulFn;

    internal static Var CardsLinearLayoutVar;

    internal static Var CountFn;

    internal static Var MultiplyFn;

    /// <summary>
    /// These three are set by GridLayoutFunction's object initializer before the instance is used.
    /// A LinearLayoutStep created without them would pass nil into the arithmetic.
    /// </summary>
    internal object MaxCountInLine;

    internal object RowZOffset;

    internal object UnitOffset;
}

/// <summary>
/// Implements cards-with-grid-right-top-layout. It takes an options map or keyword-argument seq
/// plus a card collection, and returns one flat sequence of laid-out cards.
/// </summary>
public class GridLayoutFunction : AFunction
{
    static GridLayoutFunction()
    {
        RowZOffsetKey = Keyword.intern(null, "row-z-offset");
        StartLineKey = Keyword.intern(null, "start-line");
        SourceSpanKey = Keyword.intern(null, "source-span");
        EndColumnKey = Keyword.intern(null, "end-column");
        MaxCountInLineKey = Keyword.intern(null, "max-count-in-line");
        ColumnKey = Keyword.intern(null, "column");
        LineKey = Keyword.intern(null, "line");
        UnitOffsetKey = Keyword.intern(null, "unit-offset");
        EndLineKey = Keyword.intern(null, "end-line");
        StartColumnKey = Keyword.intern(null, "start-column");
        LayoutV111Var = RT.var("nornerio.integrated-client.design.game.card.card-area.layout", "v111");
        FirstVar = RT.var("clojure.core", "first");
        Vec3Var = RT.var("nornerio.integrated-client.vec-utils", "vec3");
        CardSizeVar = RT.var("nornerio.integrated-client.design.game.card.card-area.utils", "card-size");
        SubtractVar = RT.var("clojure.core", "-");
        ApplyVar = RT.var("clojure.core", "apply");
        LayoutV000Var = RT.var("nornerio.integrated-client.design.game.card.card-area.layout", "v000");
        Vec3MulVar = RT.var("nornerio.integrated-client.vec-utils", "vec3-mul!");
        ConcatVar = RT.var("clojure.core", "concat");
        LinearLayoutVar = RT.var("nornerio.integrated-client.design.game.card.card-area.layout", "cards-with-linear-layout");
        SeqVar = RT.var("clojure.core", "seq");
        CountVar = RT.var("clojure.core", "count");
        PartitionAllVar = RT.var("clojure.core", "partition-all");
        IsSeqVar = RT.var("clojure.core", "seq?");
        MultiplyVar = RT.var("clojure.core", "*");
        MapIndexedVar = RT.var("clojure.core", "map-indexed");
    }

    public override object invoke(object options, object cards)
    {
        var config = options;
        var isSeq = ((clojure.lang.IFn)IsSeqVar.getRawRoot()).invoke(config);
        // A seq of options, as from keyword arguments, is turned into a hash map first. Any other
        // value is looked up directly. Keys absent from the options read as nil.
        var configMap = (isSeq is bool ? (bool)isSeq : isSeq != null) ?
            PersistentHashMap.create((ISeq)((clojure.lang.IFn)SeqVar.getRawRoot()).invoke((ISeq)config)) :
            config;
        var maxCountInLine = RT.get(configMap, MaxCountInLineKey);
        var unitOffset = RT.get(configMap, UnitOffsetKey);
        var rowZOffset = RT.get(configMap, RowZOffsetKey);
        // Cards are split into chunks of max-count-in-line. The last chunk holds the remainder, so
        // only that row can be shorter.
        var rows = ((clojure.lang.IFn)PartitionAllVar.getRawRoot()).invoke(maxCountInLine, cards);
        var apply = (clojure.lang.IFn)ApplyVar.getRawRoot();
        var concat = ConcatVar.getRawRoot();
        var mapIndexed = (clojure.lang.IFn)MapIndexedVar.getRawRoot();
        // A fresh step per call captures this call's options, so concurrent layouts with different
        // configs do not share state.
        var step = new LinearLayoutStep {
            MaxCountInLine = maxCountInLine,
            RowZOffset = rowZOffset,
            UnitOffset = unitOffset,
        };
        // withMeta returns the step carrying source-position metadata. That returned function is
        // what map-indexed calls.
        return apply.invoke(concat, mapIndexed.invoke(step.withMeta(RT.mapUniqueKeys(
                                             LineKey, 402,
                                             ColumnKey, 12,
                                             SourceSpanKey, RT.mapUniqueKeys(
                                                 StartLineKey, 402,
                                                 StartColumnKey, 12,
                                                 EndLineKey, 411,
                                                 EndColumnKey, 86))), rows));
    }

    public override bool HasArity(int arity)
    {
        if (arity == 2)
        {
            return true;
        }

        return false;
    }

    internal static Keyword RowZOffsetKey;

    internal static Keyword StartLineKey;

    internal static Keyword SourceSpanKey;

    internal static Keyword EndColumnKey;

    internal static Keyword MaxCountInLineKey;

    internal static Keyword ColumnKey;

    internal static Keyword LineKey;

    internal static Keyword UnitOffsetKey;

    internal static Keyword EndLineKey;

    internal static Keyword StartColumnKey;

    internal static Var LayoutV111Var;

    internal static Var FirstVar;

    internal static Var Vec3Var;

    internal static Var CardSizeVar;

    internal static Var SubtractVar;

    internal static Var ApplyVar;

    internal static Var LayoutV000Var;

    internal static Var Vec3MulVar;

    internal static Var ConcatVar;

    internal static Var LinearLayoutVar;

    internal static Var SeqVar;

    internal static Var CountVar;

    internal static Var PartitionAllVar;

    internal static Var IsSeqVar;

    internal static Var MultiplyVar;

    internal static Var MapIndexedVar;
}

namespace nornerio.integrated_client.design.game.card.card_area
{
    /// <summary>
    /// Binds the grid layout under cards-with-grid-right-top-layout. Its doc says the grid is
    /// anchored at the top-right and grows toward -x and -z, which matches the negative x start and
    /// the negated row z in LinearLayoutStep.
    /// </summary>
    public static class layout_expr_32
    {
        public static void eval()
        {
            var @var = RT.var("nornerio.integrated-client.design.game.card.card-area.layout",
                "cards-with-grid-right-top-layout");
            // It must be bound before layout_expr_39 runs, because that step reads this var's root
            // when building score-expanded-layout.
            @var.bindRoot(new GridLayoutFunction());
            @var.setMeta(RT.mapUniqueKeys(
                Keyword.intern(null, "arglists"), PersistentList.create(new object[]
                {
                    RT.vector(RT.mapUniqueKeys(
                                  Keyword.intern(null, "keys"), RT.vector(
                                      Symbol.intern(null, "max-count-in-line"),
                                      Symbol.intern(null, "unit-offset"),
                                      Symbol.intern(null, "row-z-offset"))), Symbol.intern(null, "cards"))
                }),
                Keyword.intern(null, "doc"), "以右上角为锚点，向左(-x)、向下(-z)展开的网格布局。",
                Keyword.intern(null, "source-span"), RT.mapUniqueKeys(
                    Keyword.intern(null, "start-line"), 395,
                    Keyword.intern(null, "start-column"), 2,
                    Keyword.intern(null, "end-line"), 412,
                    Keyword.intern(null, "end-column"), 27),
                Keyword.intern(null, "column"), 2,
                Keyword.intern(null, "line"), 395,
                Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/game/card/card_area/layout.clj"));
        }
    }

    /// <summary>
    /// Evaluating this step binds nothing and has no effect.
    /// </summary>
    public static class layout_expr_33
    {
        public static void eval()
        {
        }
    }
}

/// <summary>
/// Applies the stored NewCards function to a card area's :cards-entity through update. The ctx and
/// event arguments are accepted but not read.
/// </summary>
public class CardsEntityUpdater : AFunction
{
    static CardsEntityUpdater()
    {
        CardsEntityKey = Keyword.intern(null, "cards-entity");
        UpdateVar = RT.var("clojure.core", "update");
    }

    /// <summary>
    /// Other keys of the area are left as they are. If :cards-entity is absent, update calls
    /// NewCards with nil.
    /// </summary>
    public override object invoke(object ctx, object @event, object cardArea)
    {
        return ((clojure.lang.IFn)UpdateVar.getRawRoot()).invoke(cardArea, CardsEntityKey, NewCards);
    }

    public override bool HasArity(int arity)
    {
        if (arity == 3)
        {
            return true;
        }

        return false;
    }

    internal static Keyword CardsEntityKey;

    internal static Var UpdateVar;

    /// <summary>
    /// Holds the cards-to-cards function that AreaCardsUpdater captured.
    /// </summary>
    internal object NewCards;
}

/// <summary>
/// Backs area-with-cards-updater. It turns a function over cards into a (ctx, event, card-area)
/// function that rewrites only :cards-entity.
/// </summary>
public class AreaCardsUpdater : AFunction, Magic.Function<IObj, object>
{
    static AreaCardsUpdater()
    {
        StartLineKey = Keyword.intern(null, "start-line");
        SourceSpanKey = Keyword.intern(null, "source-span");
        EndColumnKey = Keyword.intern(null, "end-column");
        ColumnKey = Keyword.intern(null, "column");
        LineKey = Keyword.intern(null, "line");
        EndLineKey = Keyword.intern(null, "end-line");
        StartColumnKey = Keyword.intern(null, "start-column");
        CardsEntityKey = Keyword.intern(null, "cards-entity");
        UpdateFn = RT.var("clojure.core", "update");
    }

    public override object invoke(object f)
    {
        return this.invokeTyped(f);
    }

    /// <summary>
    /// A new CardsEntityUpdater is built on every call, so each wrapped function keeps its own f.
    /// The metadata records only source position.
    /// </summary>
    public IObj invokeTyped(object f)
    {
        CardsEntityUpdater updater = new CardsEntityUpdater {
            NewCards = f,
        };
        return updater.withMeta(RT.mapUniqueKeys(
                                    LineKey, 445,
                                    ColumnKey, 4,
                                    SourceSpanKey, RT.mapUniqueKeys(
                                        StartLineKey, 445,
                                        StartColumnKey, 4,
                                        EndLineKey, 446,
                                        EndColumnKey, 40)));
    }

    public override bool HasArity(int arity)
    {
        if (arity == 1)
        {
            return true;
        }

        return false;
    }

    internal static Keyword StartLineKey;

    internal static Keyword SourceSpanKey;

    internal static Keyword EndColumnKey;

    internal static Keyword ColumnKey;

    internal static Keyword LineKey;

    internal static Keyword EndLineKey;

    internal static Keyword StartColumnKey;

    internal static Keyword CardsEntityKey;

    internal static Var UpdateFn;
}

namespace nornerio.integrated_client.design.game.card.card_area
{
    /// <summary>
    /// Binds area-with-cards-updater. Steps 35 through 39 and step 41 read this root at their own
    /// eval time, so this step has to run first.
    /// </summary>
    public static class layout_expr_34
    {
        public static void eval()
        {
            var @var = RT.var("nornerio.integrated-client.design.game.card.card-area.layout",
                "area-with-cards-updater");
            @var.bindRoot(new AreaCardsUpdater());
            @var.setMeta(RT.mapUniqueKeys(
                Keyword.intern(null, "arglists"), PersistentList.create(new object[]
                {
                    RT.vector(Symbol.intern(null, "f"))
                }),
                Keyword.intern(null, "source-span"), RT.mapUniqueKeys(
                    Keyword.intern(null, "start-line"), 443,
                    Keyword.intern(null, "start-column"), 2,
                    Keyword.intern(null, "end-line"), 446,
                    Keyword.intern(null, "end-column"), 41),
                Keyword.intern(null, "column"), 2,
                Keyword.intern(null, "line"), 443,
                Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/game/card/card_area/layout.clj"));
        }
    }

    /// <summary>
    /// Builds the default area layout from cards-with-linear-center-horizon-layout, with [0.4 1 0],
    /// v111 and v000 fixed by partial. The cards are left as the final argument.
    /// </summary>
    public static class layout_expr_35
    {
        public static void eval()
        {
            var @var = RT.var("nornerio.integrated-client.design.game.card.card-area.layout",
                "area-with-default-layout");
            // partial captures the current roots of these vars, not the vars themselves. Rebinding
            // any of them later does not change area-with-default-layout.
            @var.bindRoot(
                ((clojure.lang.IFn)(object)RT.var("nornerio.integrated-client.design.game.card.card-area.layout", "area-with-cards-updater").getRawRoot()).invoke(
                    ((clojure.lang.IFn)(object)RT.var("clojure.core", "partial").getRawRoot()).invoke(
                        RT.var("nornerio.integrated-client.design.game.card.card-area.layout", "cards-with-linear-center-horizon-layout").getRawRoot(),
                        RT.vector(0.4, 1L, 0L),
                        RT.var("nornerio.integrated-client.design.game.card.card-area.layout", "v111").getRawRoot(),
                        RT.var("nornerio.integrated-client.design.game.card.card-area.layout", "v000").getRawRoot())));
            @var.setMeta(RT.mapUniqueKeys(
                Keyword.intern(null, "source-span"), RT.mapUniqueKeys(
                    Keyword.intern(null, "start-line"), 448,
                    Keyword.intern(null, "start-column"), 2,
                    Keyword.intern(null, "end-line"), 449,
                    Keyword.intern(null, "end-column"), 99),
                Keyword.intern(null, "column"), 2,
                Keyword.intern(null, "line"), 448,
                Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/game/card/card_area/layout.clj"));
        }
    }

    /// <summary>
    /// Maps an area key, made of an area-type keyword and 0, to its layout function. The two
    /// entries are deal-hand and hand.
    /// </summary>
    public static class layout_expr_36
    {
        public static void eval()
        {
            var @var = RT.var("nornerio.integrated-client.design.game.card.card-area.layout", "area-id->layout");
            // Both values are the var roots at eval time. area-with-hand-layout therefore has to
            // be bound before this step for the hand entry to hold a function.
            @var.bindRoot(RT.mapUniqueKeys(
                RT.vector(Keyword.intern("card-area-type", "deal-hand"), 0L),
                RT.var("nornerio.integrated-client.design.game.card.card-area.layout", "area-with-default-layout").getRawRoot(),
                RT.vector(Keyword.intern("card-area-type", "hand"), 0L),
                RT.var("nornerio.integrated-client.design.game.card.card-area.layout", "area-with-hand-layout").getRawRoot()));
            @var.setMeta(RT.mapUniqueKeys(
                Keyword.intern(null, "source-span"), RT.mapUniqueKeys(
                    Keyword.intern(null, "start-line"), 451,
                    Keyword.intern(null, "start-column"), 2,
                    Keyword.intern(null, "end-line"), 453,
                    Keyword.intern(null, "end-column"), 57),
                Keyword.intern(null, "column"), 2,
                Keyword.intern(null, "line"), 451,
                Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/game/card/card_area/layout.clj"));
        }
    }

    /// <summary>
    /// Builds hand-show-layout. It sorts cards and then passes them to cards-with-grid-layout with
    /// 9 as its first argument.
    /// </summary>
    public static class layout_expr_37
    {
        public static void eval()
        {
            var @var = RT.var("nornerio.integrated-client.design.game.card.card-area.layout", "hand-show-layout");
            // comp applies right to left, so sorting happens before the grid layout. The key
            // negates :card-rank, so cards come out highest rank first. Example: ranks 3, 12 and 7
            // become keys -3, -12 and -7, giving the order 12, 7, 3. Every card needs a numeric
            // :card-rank for the negation to work.
            @var.bindRoot(((clojure.lang.IFn)(object)RT.var("nornerio.integrated-client.design.game.card.card-area.layout",
                "area-with-cards-updater").
            getRawRoot()).invoke(
                ((clojure.lang.IFn)(object)RT.var("clojure.core", "comp").getRawRoot()).invoke(
                    ((clojure.lang.IFn)(object)RT.var("clojure.core", "partial").getRawRoot()).invoke(
                            RT.var("nornerio.integrated-client.design.game.card.card-area.layout", "cards-with-grid-layout")
                                .getRawRoot(),
                            9L),
                    ((clojure.lang.IFn)(object)RT.var("clojure.core", "partial").getRawRoot()).invoke(
                        RT.var("clojure.core", "sort-by").getRawRoot(),
                        ((clojure.lang.IFn)(object)RT.var("clojure.core", "comp").getRawRoot()).invoke(
                            RT.var("clojure.core", "-").getRawRoot(), Keyword.intern(null, "card-rank"))))));
            @var.setMeta(RT.mapUniqueKeys(
                Keyword.intern(null, "source-span"), RT.mapUniqueKeys(
                    Keyword.intern(null, "start-line"), 455,
                    Keyword.intern(null, "start-column"), 2,
                    Keyword.intern(null, "end-line"), 456,
                    Keyword.intern(null, "end-column"), 94),
                Keyword.intern(null, "column"), 2,
                Keyword.intern(null, "line"), 455,
                Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/game/card/card_area/layout.clj"));
        }
    }

    /// <summary>
    /// Stacked score layout: cards-with-linear-layout with unit offset [0 1 0], then v000 and v111,
    /// and v000 in the origin position. Only the cards remain to be supplied.
    /// </summary>
    public static class layout_expr_38
    {
        public static void eval()
        {
            var @var = RT.var("nornerio.integrated-client.design.game.card.card-area.layout", "score-stacked-layout");
            @var.bindRoot(
                ((clojure.lang.IFn)(object)RT.var("nornerio.integrated-client.design.game.card.card-area.layout", "area-with-cards-updater").getRawRoot()).invoke(
                    ((clojure.lang.IFn)(object)RT.var("clojure.core", "partial").getRawRoot()).invoke(
                        RT.var("nornerio.integrated-client.design.game.card.card-area.layout", "cards-with-linear-layout").getRawRoot(),
                        RT.vector(0L, 1L, 0L),
                        RT.var("nornerio.integrated-client.design.game.card.card-area.layout", "v000").getRawRoot(),
                        RT.var("nornerio.integrated-client.design.game.card.card-area.layout", "v111").getRawRoot(),
                        RT.var("nornerio.integrated-client.design.game.card.card-area.layout", "v000").getRawRoot())));
            @var.setMeta(RT.mapUniqueKeys(
                Keyword.intern(null, "source-span"), RT.mapUniqueKeys(
                    Keyword.intern(null, "start-line"), 458,
                    Keyword.intern(null, "start-column"), 2,
                    Keyword.intern(null, "end-line"), 459,
                    Keyword.intern(null, "end-column"), 87),
                Keyword.intern(null, "column"), 2,
                Keyword.intern(null, "line"), 458,
                Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/game/card/card_area/layout.clj"));
        }
    }

    /// <summary>
    /// Expanded score layout: the right-top grid with score-expanded-cfg fixed as its options. That
    /// config is read once here, so later changes to score-expanded-cfg are not seen.
    /// </summary>
    public static class layout_expr_39
    {
        public static void eval()
        {
            var @var = RT.var("nornerio.integrated-client.design.game.card.card-area.layout", "score-expanded-layout");
            @var.bindRoot(
                ((clojure.lang.IFn)(object)RT.var("nornerio.integrated-client.design.game.card.card-area.layout", "area-with-cards-updater").getRawRoot()).invoke(
                    ((clojure.lang.IFn)(object)RT.var("clojure.core", "partial").getRawRoot()).invoke(
                        RT.var("nornerio.integrated-client.design.game.card.card-area.layout", "cards-with-grid-right-top-layout").getRawRoot(),
                        RT.var("nornerio.integrated-client.design.game.card.card-area.layout", "score-expanded-cfg").getRawRoot())));
            @var.setMeta(RT.mapUniqueKeys(
                Keyword.intern(null, "source-span"), RT.mapUniqueKeys(
                    Keyword.intern(null, "start-line"), 461,
                    Keyword.intern(null, "start-column"), 2,
                    Keyword.intern(null, "end-line"), 462,
                    Keyword.intern(null, "end-column"), 91),
                Keyword.intern(null, "column"), 2,
                Keyword.intern(null, "line"), 461,
                Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/game/card/card_area/layout.clj"));
        }
    }
}

/// <summary>
/// Backs area-with-score-layout. On each call it chooses between the expanded and stacked score
/// layouts.
/// </summary>
public class ScoreLayoutSelector : AFunction
{
    static ScoreLayoutSelector()
    {
        DbKvKey = Keyword.intern(null, "db-kv");
        GameInfluenceMoveKey = Keyword.intern(null, "game-influence-move");
        ScoreExpandedKey = Keyword.intern(null, "score-expanded?");
        ScoreStackedLayoutVar = RT.var("nornerio.integrated-client.design.game.card.card-area.layout", "score-stacked-layout");
        ScoreExpandedLayoutVar = RT.var("nornerio.integrated-client.design.game.card.card-area.layout", "score-expanded-layout");
    }

    /// <summary>
    /// The flag path is ctx :db-kv, then :game-influence-move, then :score-expanded?. A missing
    /// :db-kv, nil or false at any step selects the stacked layout. Both layout vars are read per
    /// call, so they follow later rebinding.
    /// </summary>
    public override object invoke(object ctx, object @event, object cardArea)
    {
        var dbKv = ((clojure.lang.IFn)(object)DbKvKey).invoke(ctx);
        object expanded;
        // Clojure truthiness: only nil and false count as false. Any other value, including 0,
        // counts as true.
        if (!(dbKv is bool ? (bool)dbKv : dbKv != null))
        {
            expanded = null;
        }
        else
        {
            var kv = dbKv;
            // db-kv is called as a function with the key. It therefore has to implement IFn, as a
            // map does, or the cast fails.
            expanded = ((clojure.lang.IFn)(object)ScoreExpandedKey).invoke(((clojure.lang.IFn)kv).invoke(GameInfluenceMoveKey));
        }

        var isExpanded = expanded;
        object test = isExpanded;
        // Whichever layout is chosen receives the same ctx, event and card area, and its result is
        // returned unchanged.
        return (isExpanded is bool ? (bool)test : test != null)
            ? ((clojure.lang.IFn)ScoreExpandedLayoutVar.getRawRoot()).invoke(ctx, @event, cardArea)
            : ((clojure.lang.IFn)ScoreStackedLayoutVar.getRawRoot()).invoke(ctx, @event, cardArea);
    }

    public override bool HasArity(int arity)
    {
        if (arity == 3)
        {
            return true;
        }

        return false;
    }

    internal static Keyword DbKvKey;

    internal static Keyword GameInfluenceMoveKey;

    internal static Keyword ScoreExpandedKey;

    internal static Var ScoreStackedLayoutVar;

    internal static Var ScoreExpandedLayoutVar;
}

namespace nornerio.integrated_client.design.game.card.card_area
{
    /// <summary>
    /// Binds area-with-score-layout. Its doc attributes the switch to score-expanded? in ctx, which
    /// the selector reads through :db-kv and :game-influence-move.
    /// </summary>
    public static class layout_expr_40
    {
        public static void eval()
        {
            var @var = RT.var("nornerio.integrated-client.design.game.card.card-area.layout", "area-with-score-layout");
            @var.bindRoot(new ScoreLayoutSelector());
            @var.setMeta(RT.mapUniqueKeys(
                Keyword.intern(null, "arglists"), PersistentList.create(new object[]
                {
                    RT.vector(Symbol.intern(null, "ctx"), Symbol.intern(null, "event"), Symbol.intern(null, "card-area"))
                }),
                Keyword.intern(null, "doc"), "分牌区布局。根据ctx中score-expanded?切换堆叠/展开布局。",
                Keyword.intern(null, "source-span"), RT.mapUniqueKeys(
                    Keyword.intern(null, "start-line"), 464,
                    Keyword.intern(null, "start-column"), 2,
                    Keyword.intern(null, "end-line"), 471,
                    Keyword.intern(null, "end-column"), 52),
                Keyword.intern(null, "column"), 2,
                Keyword.intern(null, "line"), 464,
                Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/game/card/card_area/layout.clj"));
        }
    }

    /// <summary>
    /// bottom-stacked-layout takes the same partial arguments as score-stacked-layout. It is a
    /// separate function value, so either one can be rebound without affecting the other.
    /// </summary>
    public static class layout_expr_41
    {
        public static void eval()
        {
            var @var = RT.var("nornerio.integrated-client.design.game.card.card-area.layout", "bottom-stacked-layout");
            @var.bindRoot(
                ((clojure.lang.IFn)(object)RT.var("nornerio.integrated-client.design.game.card.card-area.layout", "area-with-cards-updater").getRawRoot()).invoke(
                    ((clojure.lang.IFn)(object)RT.var("clojure.core", "partial").getRawRoot()).invoke(
                        RT.var("nornerio.integrated-client.design.game.card.card-area.layout", "cards-with-linear-layout").getRawRoot(),
                        RT.vector(0L, 1L, 0L),
                        RT.var("nornerio.integrated-client.design.game.card.card-area.layout", "v000").getRawRoot(),
                        RT.var("nornerio.integrated-client.design.game.card.card-area.layout", "v111").getRawRoot(),
                        RT.var("nornerio.integrated-client.design.game.card.card-area.layout", "v000").getRawRoot())));
            @var.setMeta(RT.mapUniqueKeys(
                Keyword.intern(null, "source-span"), RT.mapUniqueKeys(
                    Keyword.intern(null, "start-line"), 473,
                    Keyword.intern(null, "start-column"), 2,
                    Keyword.intern(null, "end-line"), 474,
                    Keyword.intern(null, "end-column"), 87),
                Keyword.intern(null, "column"), 2,
                Keyword.intern(null, "line"), 473,
                Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/game/card/card_area/layout.clj"));
        }
    }
}

/// <summary>
/// Sets a card's :rotation to the current root of default-rot and returns the new card.
/// </summary>
public class RotationDefaulter : AFunction
{
    static RotationDefaulter()
    {
        RotationKey = Keyword.intern(null, "rotation");
        AssocVar = RT.var("clojure.core", "assoc");
        DefaultRotVar = RT.var("nornerio.integrated-client.design.game.card.card-area.layout", "default-rot");
    }

    /// <summary>
    /// assoc replaces any rotation already on the card. Passing nil yields a map holding only
    /// :rotation.
    /// </summary>
    public override object invoke(object card)
    {
        return ((clojure.lang.IFn)AssocVar.getRawRoot()).invoke(card, RotationKey, DefaultRotVar.getRawRoot());
    }

    public override bool HasArity(int arity)
    {
        if (arity == 1)
        {
            return true;
        }

        return false;
    }

    internal static Keyword RotationKey;

    internal static Var AssocVar;

    internal static Var DefaultRotVar;
}

/*
 * Builds the card-area layout pieces and binds them into vars of the layout namespace: a grid
 * layout function, a family of hand-layout parameter maps, a selector that picks one of those
 * maps, and two per-group and per-card helpers. The grid layout splits cards into rows of a given
 * size, computes a starting row offset from the row count, and hands each indexed row to a per-row
 * layout function whose results are concatenated. The parameter maps are built in steps: a base
 * map first, then variants made by merging overrides into an already bound map, so the variant
 * eval methods must run after the ones that bind their base. The selector reads those vars at call
 * time and picks one from the style value returned by the design and from whether any card in the
 * area is selected. The remaining classes reshape a card group into columns with their counts, and
 * turn a card's rank fields into a single negated number.
 */
using clojure.lang;

/// <summary>
/// Two-argument function bound below as cards-with-grid-layout; the first argument is the maximum
/// number of cards per row and the second is the card sequence.
/// </summary>
public class GridLayout : AFunction
{
    /// <summary>
    /// These seven keywords build the source-position metadata attached to the per-row layout
    /// function created in invoke.
    /// </summary>
    internal static Keyword StartLineKey;
    internal static Keyword SourceSpanKey;
    internal static Keyword EndColumnKey;
    internal static Keyword ColumnKey;
    internal static Keyword LineKey;
    internal static Keyword EndLineKey;
    internal static Keyword StartColumnKey;
    internal static Var CardsWithLinearCenterHorizonLayoutVar;
    internal static Var LayoutV111Var;
    internal static Var Vec3Var;
    internal static Var CardSizeVar;
    internal static Var SubtractVar;
    internal static Var ApplyVar;
    internal static Var GreaterThanVar;
    internal static Var DivideVar;
    internal static Var Vec3MulVar;
    internal static Var ConcatVar;
    internal static Var CountVar;
    internal static Var PartitionAllVar;
    internal static Var AddVar;
    internal static Var MapIndexedVar;

    /// <summary>
    /// Vars are resolved once here, but each call reads getRawRoot, so a later rebinding of any of
    /// these vars is seen by the next call.
    /// </summary>
    static GridLayout()
    {
        StartLineKey = Keyword.intern(null, "start-line");
        SourceSpanKey = Keyword.intern(null, "source-span");
        EndColumnKey = Keyword.intern(null, "end-column");
        ColumnKey = Keyword.intern(null, "column");
        LineKey = Keyword.intern(null, "line");
        EndLineKey = Keyword.intern(null, "end-line");
        StartColumnKey = Keyword.intern(null, "start-column");
        CardsWithLinearCenterHorizonLayoutVar = RT.var("nornerio.integrated-client.design.game.card.card-area.layout", "cards-with-linear-center-horizon-layout");
        LayoutV111Var = RT.var("nornerio.integrated-client.design.game.card.card-area.layout", "v111");
        Vec3Var = RT.var("nornerio.integrated-client.vec-utils", "vec3");
        CardSizeVar = RT.var("nornerio.integrated-client.design.game.card.card-area.utils", "card-size");
        SubtractVar = RT.var("clojure.core", "-");
        ApplyVar = RT.var("clojure.core", "apply");
        GreaterThanVar = RT.var("clojure.core", ">");
        DivideVar = RT.var("clojure.core", "/");
        Vec3MulVar = RT.var("nornerio.integrated-client.vec-utils", "vec3-mul!");
        ConcatVar = RT.var("clojure.core", "concat");
        CountVar = RT.var("clojure.core", "count");
        PartitionAllVar = RT.var("clojure.core", "partition-all");
        AddVar = RT.var("clojure.core", "+");
        MapIndexedVar = RT.var("clojure.core", "map-indexed");
    }

    public GridLayout()
    {
    }

    /// <summary>
    /// Returns one flat lazy sequence made by running the per-row layout function on each row in
    /// order, so rows are laid out only as the result is consumed.
    /// </summary>
    public override object invoke(object c, object cards)
    {
        // partition-all cuts cards into consecutive chunks of c, keeping a shorter final chunk: 7
        // cards with c = 3 give rows of 3, 3 and 1, so lineCount is 3.
        object lines = ((IFn)PartitionAllVar.getRawRoot()).invoke(c, cards);
        int lineCount = RT.count(lines);
        // Starting offset is (0.5 - lineCount/2) plus -0.5 when there is more than one row; the
        // integer division yields an exact ratio that becomes a double when mixed with 0.5.
        // Traced: 1 row gives 0.5 - 1/2 + 0 = 0.0; 2 rows give 0.5 - 1 - 0.5 = -1.0; 3 rows give
        // 0.5 - 3/2 - 0.5 = -1.5. No cards give 0.5, but then there are no rows to use it.
        object baseOffset = ((IFn)AddVar.getRawRoot()).invoke(
            ((IFn)SubtractVar.getRawRoot()).invoke(0.5, ((IFn)DivideVar.getRawRoot()).invoke(lineCount, 2L)),
            lineCount > 1L ? (object)(-0.5) : (object)0L);
        IFn apply = (IFn)ApplyVar.getRawRoot();
        object concat = ConcatVar.getRawRoot();
        IFn mapIndexed = (IFn)MapIndexedVar.getRawRoot();
        // A fresh instance per call holds this call's offset, so calls with different row counts
        // never see each other's BaseOffset; the field must be set before the mapping below runs.
        HorizonOffsetLayoutFunction offsetFn = new HorizonOffsetLayoutFunction();
        offsetFn.BaseOffset = baseOffset;
        // The function returned by withMeta, carrying the source-position metadata, is the one
        // passed to map-indexed; offsetFn itself is not called directly.
        object lineLayout = ((IObj)offsetFn).withMeta(
            (IPersistentMap)(APersistentMap)RT.mapUniqueKeys(new object[]
            {
                LineKey, 46, ColumnKey, 12,
                SourceSpanKey,
                (APersistentMap)RT.mapUniqueKeys(new object[]
                {
                    StartLineKey, 46, StartColumnKey, 12, EndLineKey, 51, EndColumnKey, 54
                })
            }));
        // map-indexed calls the row function with (row index from 0, row cards), so each call must
        // return something seqable; apply concat then joins the per-row results in row order.
        return apply.invoke(concat, mapIndexed.invoke(lineLayout, lines));
    }

    /// <summary>
    /// Only the two-argument form is reported as supported.
    /// </summary>
    public override bool HasArity(int c)
    {
        if (c != 2)
        {
            return false;
        }

        return true;
    }
}
namespace nornerio.integrated_client.design.game.card.card_area
{
    public static class layout_expr_6
    {
        public static void eval()
        {
            // Binds the grid layout as the var's root value; the metadata names the arguments
            // max-count-in-line and cards and records a doc string and source position.
            Var definition = RT.var("nornerio.integrated-client.design.game.card.card-area.layout", "cards-with-grid-layout");
            definition.bindRoot(new GridLayout());
            definition.setMeta((IPersistentMap)(APersistentMap)RT.mapUniqueKeys(new object[]
            {
                Keyword.intern(null, "arglists"),
                PersistentList.create(new object[]
                {
                    RT.vector(new object[] { Symbol.intern(null, "max-count-in-line"), Symbol.intern(null, "cards") })
                }),
                Keyword.intern(null, "doc"), "基于card-rank，分行布局",
                Keyword.intern(null, "source-span"),
                (APersistentMap)RT.mapUniqueKeys(new object[]
                {
                    Keyword.intern(null, "start-line"), 37,
                    Keyword.intern(null, "start-column"), 2,
                    Keyword.intern(null, "end-line"), 52,
                    Keyword.intern(null, "end-column"), 27
                }),
                Keyword.intern(null, "column"), 2,
                Keyword.intern(null, "line"), 37,
                Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/game/card/card_area/layout.clj"
            }));
        }
    }
}
/// <summary>
/// One-argument function used below to build width-&gt;group-margin entries for the base hand
/// config.
/// </summary>
public class CardRowConfig : AFunction
{
    internal static Var DivideVar;

    static CardRowConfig()
    {
        DivideVar = RT.var("clojure.core", "/");
    }

    public CardRowConfig()
    {
    }

    /// <summary>
    /// Returns a two-element vector [n [x 4 0]] that into treats as a map entry; x is 0.635 for n
    /// up to 15, else the exact ratio 10/n. Traced: 15 gives 0.635, 16 gives 5/8 (0.625), 20 gives
    /// 1/2, 27 gives 10/27.
    /// </summary>
    public override APersistentVector invokeTyped(object n)
    {
        return (APersistentVector)RT.vector(new object[]
        {
            n,
            (APersistentVector)RT.vector(new object[]
            {
                Numbers.lte(n, 15L) ? (object)0.635 : ((IFn)DivideVar.getRawRoot()).invoke(10L, n), 4L, 0L
            })
        });
    }

    /// <summary>
    /// Untyped entry point; delegates to invokeTyped so both paths return the same vector.
    /// </summary>
    public override object invoke(object n)
    {
        return this.invokeTyped(n);
    }

    public override bool HasArity(int c)
    {
        if (c != 1)
        {
            return false;
        }

        return true;
    }
}
namespace nornerio.integrated_client.design.game.card.card_area
{
    public static class layout_expr_7
    {
        public static void eval()
        {
            // Base hand-layout parameter map; the other gd-hand-cfg vars are built by merging
            // overrides into it.
            Var definition = RT.var("nornerio.integrated-client.design.game.card.card-area.layout", "gd-hand-cfg");
            // The height-keyed maps list only some heights, so a lookup for any other height finds
            // no entry; width->group-margin is filled by mapping CardRowConfig over 0 to 27,
            // giving exactly 28 width keys, 0 through 27.
            definition.bindRoot((APersistentMap)RT.mapUniqueKeys(new object[]
            {
                Keyword.intern(null, "card-margin"),
                (APersistentVector)RT.vector(new object[] { 0L, -1L, 0.4 }),
                Keyword.intern(null, "col-margin"),
                (APersistentVector)RT.vector(new object[] { 0.4, 4L, 0L }),
                Keyword.intern(null, "all-offset"),
                (APersistentVector)RT.vector(new object[] { 0L, 0L, -0.05 }),
                Keyword.intern(null, "height->card-margin-z-scale"),
                (APersistentMap)RT.mapUniqueKeys(new object[] { 2L, 1.15, 3L, 1.1 }),
                Keyword.intern(null, "height->card-scale"),
                (APersistentMap)RT.mapUniqueKeys(new object[] { 8L, 0.8, 7L, 0.8, 6L, 0.85, 5L, 0.9 }),
                Keyword.intern(null, "height->all-offset-scale"),
                (APersistentMap)RT.mapUniqueKeys(new object[] { 1L, 0.5, 2L, 0.6, 3L, 0.7, 5L, 1.5, 6L, 2L, 7L, 2L, 8L, 2L }),
                Keyword.intern(null, "width->group-margin"),
                ((IFn)RT.var("clojure.core", "into").getRawRoot()).invoke(
                    PersistentArrayMap.EMPTY,
                    ((IFn)RT.var("clojure.core", "map").getRawRoot()).invoke(
                        ((IObj)new CardRowConfig()).withMeta(
                            (IPersistentMap)(APersistentMap)RT.mapUniqueKeys(new object[]
                            {
                                Keyword.intern(null, "line"), 63,
                                Keyword.intern(null, "column"), 68,
                                Keyword.intern(null, "source-span"),
                                (APersistentMap)RT.mapUniqueKeys(new object[]
                                {
                                    Keyword.intern(null, "start-line"), 63,
                                    Keyword.intern(null, "start-column"), 68,
                                    Keyword.intern(null, "end-line"), 63,
                                    Keyword.intern(null, "end-column"), 115
                                })
                            })),
                        ((IFn)RT.var("clojure.core", "range").getRawRoot()).invoke(0L, 28L)))
            }));
            // Metadata here has only source position and file, with no arglists or doc.
            definition.setMeta((IPersistentMap)(APersistentMap)RT.mapUniqueKeys(new object[]
            {
                Keyword.intern(null, "source-span"),
                (APersistentMap)RT.mapUniqueKeys(new object[]
                {
                    Keyword.intern(null, "start-line"), 56,
                    Keyword.intern(null, "start-column"), 2,
                    Keyword.intern(null, "end-line"), 63,
                    Keyword.intern(null, "end-column"), 120
                }),
                Keyword.intern(null, "column"), 2,
                Keyword.intern(null, "line"), 56,
                Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/game/card/card_area/layout.clj"
            }));
        }
    }

    public static class layout_expr_8
    {
        public static void eval()
        {
            // Reads gd-hand-cfg's root once, at eval time, so layout_expr_7.eval must already have
            // run; later rebinding of gd-hand-cfg does not change this map.
            Var definition = RT.var("nornerio.integrated-client.design.game.card.card-area.layout", "gd-hand-cfg-selected");
            // merge is shallow: only the card-margin entry is replaced, changing its last
            // component from 0.4 to 0.45, and every other entry is the base map's value.
            definition.bindRoot(((IFn)RT.var("clojure.core", "merge").getRawRoot()).invoke(
                RT.var("nornerio.integrated-client.design.game.card.card-area.layout", "gd-hand-cfg").getRawRoot(),
                (APersistentMap)RT.mapUniqueKeys(new object[]
                {
                    Keyword.intern(null, "card-margin"), (APersistentVector)RT.vector(new object[] { 0L, -1L, 0.45 })
                })));
            definition.setMeta((IPersistentMap)(APersistentMap)RT.mapUniqueKeys(new object[]
            {
                Keyword.intern(null, "source-span"),
                (APersistentMap)RT.mapUniqueKeys(new object[]
                {
                    Keyword.intern(null, "start-line"), 65,
                    Keyword.intern(null, "start-column"), 2,
                    Keyword.intern(null, "end-line"), 66,
                    Keyword.intern(null, "end-column"), 50
                }),
                Keyword.intern(null, "column"), 2,
                Keyword.intern(null, "line"), 65,
                Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/game/card/card_area/layout.clj"
            }));
        }
    }
}
/// <summary>
/// One-argument function used below to build width-&gt;group-margin entries for the landscape hand
/// config.
/// </summary>
public class WideRowConfig : AFunction
{
    internal static Var DivideVar;

    static WideRowConfig()
    {
        DivideVar = RT.var("clojure.core", "/");
    }

    public WideRowConfig()
    {
    }

    /// <summary>
    /// Returns [n [10/max(n, 12) 4 0]], so widths up to 12 share one value: 0 to 12 give 5/6, 20
    /// gives 1/2, 27 gives 10/27, all as exact ratios.
    /// </summary>
    public override APersistentVector invokeTyped(object n)
    {
        return (APersistentVector)RT.vector(
            new object[]
            {
                n, (APersistentVector)RT.vector(new object[] { ((IFn)DivideVar.getRawRoot()).invoke(10L, Numbers.max(n, 12L)), 4L, 0L })
            });
    }

    public override object invoke(object n)
    {
        return this.invokeTyped(n);
    }

    public override bool HasArity(int c)
    {
        if (c != 1)
        {
            return false;
        }

        return true;
    }
}
namespace nornerio.integrated_client.design.game.card.card_area
{
    public static class layout_expr_9
    {
        public static void eval()
        {
            // Landscape variant built from gd-hand-cfg's root at eval time, so layout_expr_7.eval
            // must run first.
            Var definition = RT.var("nornerio.integrated-client.design.game.card.card-area.layout", "gd-hand-cfg-landscape");
            // Because merge replaces whole values, the two empty maps wipe out the base
            // height->card-scale and height->all-offset-scale entries instead of merging with
            // them; col-margin and height->card-margin-z-scale are inherited unchanged, and
            // suit-offset appears only from this variant onward.
            definition.bindRoot(((IFn)RT.var("clojure.core", "merge").getRawRoot()).invoke(
                RT.var("nornerio.integrated-client.design.game.card.card-area.layout", "gd-hand-cfg").getRawRoot(),
                (APersistentMap)RT.mapUniqueKeys(new object[]
                {
                    Keyword.intern(null, "suit-offset"),
                    (APersistentVector)RT.vector(new object[] { -0.14, 8.47 }),
                    Keyword.intern(null, "card-margin"),
                    (APersistentVector)RT.vector(new object[] { 0L, -1L, 0.3 }),
                    Keyword.intern(null, "all-offset"),
                    (APersistentVector)RT.vector(new object[] { 0L, 0L, -0.095 }),
                    Keyword.intern(null, "width->group-margin"),
                    ((IFn)RT.var("clojure.core", "into").getRawRoot()).invoke(
                        PersistentArrayMap.EMPTY,
                        ((IFn)RT.var("clojure.core", "map").getRawRoot()).invoke(
                            ((IObj)new WideRowConfig()).withMeta(
                                (IPersistentMap)(APersistentMap)RT.mapUniqueKeys(new object[]
                                {
                                    Keyword.intern(null, "line"), 73,
                                    Keyword.intern(null, "column"), 69,
                                    Keyword.intern(null, "source-span"),
                                    (APersistentMap)RT.mapUniqueKeys(new object[]
                                    {
                                        Keyword.intern(null, "start-line"), 73,
                                        Keyword.intern(null, "start-column"), 69,
                                        Keyword.intern(null, "end-line"), 73,
                                        Keyword.intern(null, "end-column"), 104
                                    })
                                })),
                            ((IFn)RT.var("clojure.core", "range").getRawRoot()).invoke(0L, 28L))),
                    Keyword.intern(null, "height->card-scale"), PersistentArrayMap.EMPTY,
                    Keyword.intern(null, "height->all-offset-scale"), PersistentArrayMap.EMPTY
                })));
            definition.setMeta((IPersistentMap)(APersistentMap)RT.mapUniqueKeys(new object[]
            {
                Keyword.intern(null, "source-span"),
                (APersistentMap)RT.mapUniqueKeys(new object[]
                {
                    Keyword.intern(null, "start-line"), 68,
                    Keyword.intern(null, "start-column"), 2,
                    Keyword.intern(null, "end-line"), 75,
                    Keyword.intern(null, "end-column"), 54
                }),
                Keyword.intern(null, "column"), 2,
                Keyword.intern(null, "line"), 68,
                Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/game/card/card_area/layout.clj"
            }));
        }
    }

    public static class layout_expr_10
    {
        public static void eval()
        {
            // Built from gd-hand-cfg-landscape's root, so layout_expr_9.eval must run before this;
            // only card-margin changes, to z 0.38, and the landscape suit-offset and emptied
            // height maps carry over.
            Var definition = RT.var("nornerio.integrated-client.design.game.card.card-area.layout", "gd-hand-cfg-landscape-selected");
            definition.bindRoot(((IFn)RT.var("clojure.core", "merge").getRawRoot()).invoke(
                RT.var("nornerio.integrated-client.design.game.card.card-area.layout", "gd-hand-cfg-landscape").getRawRoot(),
                (APersistentMap)RT.mapUniqueKeys(new object[]
                {
                    Keyword.intern(null, "card-margin"),
                    (APersistentVector)RT.vector(new object[] { 0L, -1L, 0.38 })
                })));
            definition.setMeta((IPersistentMap)(APersistentMap)RT.mapUniqueKeys(new object[]
            {
                Keyword.intern(null, "source-span"),
                (APersistentMap)RT.mapUniqueKeys(new object[]
                {
                    Keyword.intern(null, "start-line"), 77,
                    Keyword.intern(null, "start-column"), 2,
                    Keyword.intern(null, "end-line"), 78,
                    Keyword.intern(null, "end-column"), 60
                }),
                Keyword.intern(null, "column"), 2,
                Keyword.intern(null, "line"), 77,
                Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/game/card/card_area/layout.clj"
            }));
        }
    }
}
/// <summary>
/// Two-argument function bound below as gd-hand-cfg-for; it returns one of the hand config maps and
/// does not change them.
/// </summary>
public class HandConfigSelector : AFunction
{
    internal static Keyword LandscapeStyleKey;
    internal static Keyword StyleKey;
    internal static Keyword LandscapeDynamicStyleKey;
    internal static Keyword CardsEntityKey;
    internal static Keyword SelectedKey;
    internal static Var LandscapeHandConfigVar;
    internal static Var SomeVar;
    internal static Var SeqVar;
    internal static Var HandConfigVar;
    internal static Var IsSeqVar;
    internal static Var LandscapeSelectedHandConfigVar;

    static HandConfigSelector()
    {
        LandscapeStyleKey = Keyword.intern("poker-face-style.type", "landscape");
        StyleKey = Keyword.intern("design", "f-poker-face-style");
        LandscapeDynamicStyleKey = Keyword.intern("poker-face-style.type", "landscape-dynamic");
        CardsEntityKey = Keyword.intern(null, "cards-entity");
        SelectedKey = Keyword.intern(null, "selected?");
        LandscapeHandConfigVar = RT.var("nornerio.integrated-client.design.game.card.card-area.layout", "gd-hand-cfg-landscape");
        SomeVar = RT.var("clojure.core", "some");
        SeqVar = RT.var("clojure.core", "seq");
        HandConfigVar = RT.var("nornerio.integrated-client.design.game.card.card-area.layout", "gd-hand-cfg");
        IsSeqVar = RT.var("clojure.core", "seq?");
        LandscapeSelectedHandConfigVar = RT.var("nornerio.integrated-client.design.game.card.card-area.layout", "gd-hand-cfg-landscape-selected");
    }

    public HandConfigSelector()
    {
    }

    /// <summary>
    /// design supplies the style through its :design/f-poker-face-style entry, and area supplies
    /// the cards checked for selection.
    /// </summary>
    public override object invoke(object design, object area)
    {
        object isSeq = ((IFn)IsSeqVar.getRawRoot()).invoke(design);
        // Keyword-argument style destructuring: a seq is read as alternating keys and values and
        // turned into a hash map, while a map or other value is used as is.
        object options = (isSeq is bool ? (bool)isSeq : isSeq != null) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq)design)) : design;
        object styleFn = RT.get(options, StyleKey);
        // The style entry is a function called with no arguments; design must supply a callable
        // value here, since the result is invoked directly.
        object style = ((IFn)styleFn).invoke();
        object config;
        // Reference comparison is enough because interned keywords with the same namespace and
        // name are the same object.
        if (style == LandscapeDynamicStyleKey)
        {
            // some returns the first truthy :selected? value among the area's cards; an area with
            // no :cards-entity gives nil, so the non-selected landscape map is chosen.
            object anySelected = ((IFn)SomeVar.getRawRoot()).invoke(SelectedKey, CardsEntityKey.invoke(area));
            config = (anySelected is bool ? (bool)anySelected : anySelected != null) ? LandscapeSelectedHandConfigVar.getRawRoot() : LandscapeHandConfigVar.getRawRoot();
        }
        else if (style == LandscapeStyleKey)
        {
            // Plain landscape style gets the landscape map whether or not any card is selected.
            config = LandscapeHandConfigVar.getRawRoot();
        }
        else
        {
            // Any other style value, including nil, falls back to the base map.
            config = HandConfigVar.getRawRoot();
        }

        // The var roots are read on every call, so rebinding a config var changes what later calls
        // return.
        return config;
    }

    public override bool HasArity(int c)
    {
        if (c != 2)
        {
            return false;
        }

        return true;
    }
}
namespace nornerio.integrated_client.design.game.card.card_area
{
    public static class layout_expr_11
    {
        public static void eval()
        {
            // Binds the selector; the arglists metadata shows design destructured with
            // :design/keys for f-poker-face-style, plus area.
            Var definition = RT.var("nornerio.integrated-client.design.game.card.card-area.layout", "gd-hand-cfg-for");
            definition.bindRoot(new HandConfigSelector());
            definition.setMeta((IPersistentMap)(APersistentMap)RT.mapUniqueKeys(new object[]
            {
                Keyword.intern(null, "arglists"),
                PersistentList.create(new object[]
                {
                    RT.vector(new object[]
                    {
                        RT.mapUniqueKeys(new object[]
                        {
                            Keyword.intern("design", "keys"),
                            RT.vector(new object[] { Symbol.intern(null, "f-poker-face-style") })
                        }),
                        Symbol.intern(null, "area")
                    })
                }),
                Keyword.intern(null, "doc"), "掼蛋手牌布局参数：区分扑克牌面风格和选中状态。",
                Keyword.intern(null, "source-span"),
                (APersistentMap)RT.mapUniqueKeys(new object[]
                {
                    Keyword.intern(null, "start-line"), 80,
                    Keyword.intern(null, "start-column"), 2,
                    Keyword.intern(null, "end-line"), 88,
                    Keyword.intern(null, "end-column"), 18
                }),
                Keyword.intern(null, "column"), 2,
                Keyword.intern(null, "line"), 80,
                Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/game/card/card_area/layout.clj"
            }));
        }
    }
}
/// <summary>
/// One-argument function that turns a card group into a column description: the column list, how
/// many columns there are and the tallest column's card count.
/// </summary>
public class CardColumnGrouper : AFunction
{
    internal static Keyword RegroupKey;
    internal static Keyword ColsKey;
    internal static Keyword ColMaxHeightKey;
    internal static Keyword ColCountKey;
    internal static Keyword CardsKey;
    internal static Var MaxVar;
    internal static Var ApplyVar;
    internal static Var SeqVar;
    internal static Var MapVar;
    internal static Var CountVar;
    internal static Var IsSeqVar;

    static CardColumnGrouper()
    {
        RegroupKey = Keyword.intern(null, "regroup");
        ColsKey = Keyword.intern(null, "cols");
        ColMaxHeightKey = Keyword.intern(null, "col-max-height");
        ColCountKey = Keyword.intern(null, "col-count");
        CardsKey = Keyword.intern(null, "cards");
        MaxVar = RT.var("clojure.core", "max");
        ApplyVar = RT.var("clojure.core", "apply");
        SeqVar = RT.var("clojure.core", "seq");
        MapVar = RT.var("clojure.core", "map");
        CountVar = RT.var("clojure.core", "count");
        IsSeqVar = RT.var("clojure.core", "seq?");
    }

    public CardColumnGrouper()
    {
    }

    /// <summary>
    /// Returns {:col-max-height, :col-count, :cols}, with the group given either as a map or as a
    /// seq of alternating keys and values.
    /// </summary>
    public override APersistentMap invokeTyped(object group)
    {
        object isSeq = ((IFn)IsSeqVar.getRawRoot()).invoke(group);
        // A seq argument is turned into a hash map of its key/value pairs; a map is used as is.
        object options = (isSeq is bool ? (bool)isSeq : isSeq != null) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq)group)) : group;
        object regroup = RT.get(options, RegroupKey);
        object cards = RT.get(options, CardsKey);
        // A truthy :regroup yields one column per regroup entry, taken from each entry's :cards;
        // otherwise all :cards form a single column. Traced: regroup [{:cards [a b]} {:cards [c]}]
        // gives cols ([a b] [c]); no regroup with cards [a b c] gives [[a b c]].
        object cols = (regroup is bool ? (bool)regroup : regroup != null) ? ((IFn)MapVar.getRawRoot()).invoke(CardsKey, regroup) : (APersistentVector)RT.vector(new object[] { cards });

        // Continuing the trace, the regrouped case gives col-max-height 2 and col-count 2, and the
        // single column gives 3 and 1; apply max needs at least one column, so a given regroup
        // must hold at least one entry.
        return (APersistentMap)RT.mapUniqueKeys(new object[]
        {
            ColMaxHeightKey, ((IFn)ApplyVar.getRawRoot()).invoke(MaxVar.getRawRoot(), ((IFn)MapVar.getRawRoot()).invoke(CountVar.getRawRoot(), cols)),
            ColCountKey, RT.count(cols),
            ColsKey, cols
        });
    }

    public override object invoke(object group)
    {
        return this.invokeTyped(group);
    }

    public override bool HasArity(int c)
    {
        if (c != 1)
        {
            return false;
        }

        return true;
    }
}
/// <summary>
/// One-argument function that turns a card map into one negated rank number.
/// </summary>
public class CardRankDelta : AFunction
{
    internal static Keyword PossibleStraightFlushRankKey;
    internal static Keyword CardRankKey;
    internal static Var SubtractVar;
    internal static Var SeqVar;
    internal static Var IsSeqVar;

    static CardRankDelta()
    {
        PossibleStraightFlushRankKey = Keyword.intern(null, "possible-straight-flush-rank");
        CardRankKey = Keyword.intern(null, "card-rank");
        SubtractVar = RT.var("clojure.core", "-");
        SeqVar = RT.var("clojure.core", "seq");
        IsSeqVar = RT.var("clojure.core", "seq?");
    }

    public CardRankDelta()
    {
    }

    /// <summary>
    /// Computes 0 - card-rank - possible-straight-flush-rank, using 0 when the latter is nil or
    /// false.
    /// </summary>
    public override object invoke(object card)
    {
        object isSeq = ((IFn)IsSeqVar.getRawRoot()).invoke(card);
        object options = (isSeq is bool ? (bool)isSeq : isSeq != null) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq)card)) : card;
        object rank = RT.get(options, CardRankKey);
        object straightFlushRank = RT.get(options, PossibleStraightFlushRankKey);

        // Traced: rank 5 with straight-flush rank 3 gives -8, and rank 5 alone gives -5, so an
        // ascending order on this value puts the larger combined rank first.
        return ((IFn)SubtractVar.getRawRoot()).invoke(0L, rank,
            (straightFlushRank is bool ? (bool)straightFlushRank : straightFlushRank != null) ? straightFlushRank : (object)0L);
    }

    public override bool HasArity(int c)
    {
        if (c != 1)
        {
            return false;
        }

        return true;
    }
}

/*
 * Builds the card-area layout functions of a Clojure namespace on the ClojureCLR runtime. Each
 * class here is an AFunction whose invoke does one layout step, and the layout_expr_N classes bind
 * those instances, or maps and vectors built from them, to Vars with source-location metadata.
 * AreaWithLayoutTransform picks a layout for an area: first by its whole :area-id through
 * area-id->layout, then by the id's first element through the area-type->layout map, else
 * area-with-default-layout. For bottom areas that map yields AreaWithBottomLayout, which chooses
 * the expanded or stacked layout from db state or the event's card animation.
 * AreaWithPostLayoutOffset is a separate step that hands CardWithPostOffset to update-area-cards
 * to shift flipped or selected cards by flip-offset or selected-offset. Several Define methods
 * read another Var's root once and store that value, so they must run after the Vars they read are
 * bound.
 */
using clojure.lang;
using Keyword = clojure.lang.Keyword;
/// <summary>
/// Card-level layout step that takes only the card sequence. It spreads the cards with
/// cards-with-linear-center-horizon-layout and then passes each placed card through
/// RotationDefaulter.
/// </summary>
public class BottomExpandedLayout : AFunction
{
    internal static Keyword RotationKey;

    internal static Var CardsLinearCenterHorizonLayoutVar;

    internal static Var OnesVector;

    internal static Var ZeroVector;

    internal static Var AssocVar;

    internal static Var MapVar;

    internal static Var DefaultRotationVar;

    /// <summary>
    /// RT.var interns each Var, so these lookups succeed even before the layout namespace binds
    /// their roots. invoke reads each root at call time, so a later rebinding is seen.
    /// </summary>
    static BottomExpandedLayout()
    {
        RotationKey = Keyword.intern(null, "rotation");
        CardsLinearCenterHorizonLayoutVar = RT.var("nornerio.integrated-client.design.game.card.card-area.layout", "cards-with-linear-center-horizon-layout");
        OnesVector = RT.var("nornerio.integrated-client.design.game.card.card-area.layout", "v111");
        ZeroVector = RT.var("nornerio.integrated-client.design.game.card.card-area.layout", "v000");
        AssocVar = RT.var("clojure.core", "assoc");
        MapVar = RT.var("clojure.core", "map");
        DefaultRotationVar = RT.var("nornerio.integrated-client.design.game.card.card-area.layout", "default-rot");
    }

    public BottomExpandedLayout()
    {
    }

    public override object invoke(object cards)
    {
        // The arguments are the vector [0.4 1 0], v111, v000, then the cards. The deal-hand entry
        // of area-type->layout partially applies the same function with [0.13 1 0], v111 and v000
        // and leaves the cards last, but has no rotation pass. clojure.core/map is lazy, so
        // RotationDefaulter runs only as the caller consumes the result.
        return ((IFn) ((object) MapVar.getRawRoot()))
            .invoke(
                new RotationDefaulter(),
                ((IFn) ((object) CardsLinearCenterHorizonLayoutVar.getRawRoot()))
                .invoke(
                    (APersistentVector) ((object) RT.vector((object) 0.4, (object) 1L, (object) 0L)),
                    OnesVector.getRawRoot(),
                    ZeroVector.getRawRoot(),
                    cards
                )
            );
    }

    /// <summary>
    /// Accepts exactly one argument, the card sequence; any other count returns false.
    /// </summary>
    public override bool HasArity(int arity)
    {
        if (arity != 1)
        {
            return false;
        }

        return true;
    }
}
namespace nornerio.integrated_client.design.game.card.card_area
{
    public static class layout_expr_42
    {
        public static void Define()
        {
            // The Var holds what area-with-cards-updater returns for a BottomExpandedLayout, not
            // the instance itself. AreaWithBottomLayout calls that value with (ctx event
            // card-area), and area-type->layout stores it for take-bottom-show. This Define must
            // therefore run before both of those read the root.
            Var var = RT.var("nornerio.integrated-client.design.game.card.card-area.layout", "bottom-expanded-layout");
            var.bindRoot(
                ((IFn) ((object) RT.var("nornerio.integrated-client.design.game.card.card-area.layout", "area-with-cards-updater")
                .getRawRoot()))
                .invoke(
                    ((IObj) ((object) new BottomExpandedLayout())).withMeta(
                        (IPersistentMap) ((object) RT.mapUniqueKeys(
                            new object[] {
                        Keyword.intern(null, "line"),
                        (object) 478,
                        Keyword.intern(null, "column"),
                        (object) 5,
                        Keyword.intern(null, "source-span"),
                        (APersistentMap) ((object) RT.mapUniqueKeys(
                            new object[] {
                        Keyword.intern(null, "start-line"),
                        (object) 478,
                        Keyword.intern(null, "start-column"),
                        (object) 5,
                        Keyword.intern(null, "end-line"),
                        (object) 480,
                        Keyword.intern(null, "end-column"),
                        (object) 51 }))
                    }))
                    )
                )
            );
            // The Var metadata carries only source position and file, with no arglists or doc.
            var.setMeta(
                (IPersistentMap) ((object) RT.mapUniqueKeys(
                    new object[] {
                Keyword.intern(null, "source-span"),
                (APersistentMap) ((object) RT.mapUniqueKeys(
                    new object[] {
                Keyword.intern(null, "start-line"),
                (object) 476,
                Keyword.intern(null, "start-column"),
                (object) 2,
                Keyword.intern(null, "end-line"),
                (object) 480,
                Keyword.intern(null, "end-column"),
                (object) 53 })),
            Keyword.intern(null, "column"),
            (object) 2,
            Keyword.intern(null, "line"),
            (object) 476,
            Keyword.intern(null, "file"),
                    "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/game/card/card_area/layout.clj" }))
            );
        }
    }
}
/// <summary>
/// Area-level layout for the bottom area, taking (ctx event card-area). It chooses between the
/// expanded and stacked bottom layouts and forwards all three arguments unchanged to the chosen
/// one.
/// </summary>
public class AreaWithBottomLayout : AFunction
{
    internal static Keyword DbStateKey;

    internal static Keyword GameInfluenceMoveKey;

    internal static Keyword CardAnimKey;

    internal static Keyword BottomExpandedKey;

    internal static Keyword ShowBottomKey;

    internal static Var BottomExpandedLayoutVar;

    internal static Var BottomStackedLayoutVar;

    internal static Var EqualsVar;

    static AreaWithBottomLayout()
    {
        DbStateKey = Keyword.intern(null, "db-kv");
        GameInfluenceMoveKey = Keyword.intern(null, "game-influence-move");
        CardAnimKey = Keyword.intern(null, "card-anim");
        BottomExpandedKey = Keyword.intern(null, "bottom-expanded?");
        // A namespaced keyword, compared by value against the event's :card-anim entry.
        ShowBottomKey = Keyword.intern("card-anim", "show-bottom");
        BottomExpandedLayoutVar = RT.var("nornerio.integrated-client.design.game.card.card-area.layout", "bottom-expanded-layout");
        BottomStackedLayoutVar = RT.var("nornerio.integrated-client.design.game.card.card-area.layout", "bottom-stacked-layout");
        EqualsVar = RT.var("clojure.core", "=");
    }

    public AreaWithBottomLayout()
    {
    }

    public override object invoke(object ctx, object @event, object cardArea)
    {
        // Invoking a keyword looks it up in its argument, so a ctx that is nil or has no :db-kv
        // gives nil and skips the db branch.
        object dbState = ((IFn) ((object) DbStateKey)).invoke(ctx);
        object dbStateTest = dbState;
        object persistedExpanded;

        // This is Clojure truthiness: a boxed bool is unwrapped, and any other value counts as
        // true unless null. Only nil and false are false, and the same test recurs in every class
        // below.
        if (!((dbState is bool ? (bool) dbStateTest : dbStateTest != null)))
        {
            persistedExpanded = null;
        }
        else
        {
            object db = dbState;
            // The db value is itself invoked with :game-influence-move, so it must be callable,
            // such as a map. :bottom-expanded? is then read from whatever that returns, and a
            // missing entry gives nil.
            persistedExpanded = ((IFn) ((object) BottomExpandedKey)).invoke(((IFn) db).invoke(GameInfluenceMoveKey));
        }

        object expanded = persistedExpanded;
        object expandedTest = expanded;
        // A persisted nil or false does not force stacking; control falls through to the event
        // check. Example: db gives false and the event has :card-anim :card-anim/show-bottom, so
        // the result is true and the area expands. With db false and any other :card-anim, the =
        // check returns false.
        object showExpanded = (expandedTest is bool ? (bool) expandedTest : expandedTest != null) ? expanded : ((IFn) ((object) EqualsVar.getRawRoot())).invoke(ShowBottomKey, ((IFn) ((object) CardAnimKey)).invoke(@event));
        object showExpandedTest = showExpanded;
        // Both branches receive the same ctx, event and card-area, so either layout can replace
        // the other without changing the call.
        return (showExpandedTest is bool ? (bool) showExpandedTest : showExpandedTest != null) ? ((IFn) ((object) BottomExpandedLayoutVar.getRawRoot())).invoke(ctx, @event, cardArea) : ((IFn) ((object) BottomStackedLayoutVar.getRawRoot())).invoke(ctx, @event, cardArea);
    }

    /// <summary>
    /// Accepts exactly three arguments: ctx, event and card-area.
    /// </summary>
    public override bool HasArity(int arity)
    {
        if (arity != 3)
        {
            return false;
        }

        return true;
    }
}
namespace nornerio.integrated_client.design.game.card.card_area
{
    public static class layout_expr_43
    {
        public static void Define()
        {
            // This root must be bound before layout_expr_45 runs, because that map stores the
            // value read from this Var at that time.
            Var var = RT.var("nornerio.integrated-client.design.game.card.card-area.layout", "area-with-bottom-layout");
            var.bindRoot(new AreaWithBottomLayout());
            // Attaches arglists and the doc string to the Var, so tooling that reads Var metadata
            // can show the expected (ctx event card-area) call.
            var.setMeta(
                (IPersistentMap) ((object) RT.mapUniqueKeys(
                    new object[] {
                Keyword.intern(null, "arglists"),
                PersistentList.create(
                    new object[] {
                    RT.vector(
                        (object) Symbol.intern(null, "ctx"),
                        (object) Symbol.intern(null, "event"),
                        (object) Symbol.intern(null, "card-area"))
                }),
            Keyword.intern(null, "doc"),
                "底牌区布局。展开时横向摊开并翻正面，否则堆叠。\n  展开来源：db持久状态(:bottom-expanded?) 或 临时动画(:card-anim/show-bottom)。",
            Keyword.intern(null, "source-span"),
            (APersistentMap) ((object) RT.mapUniqueKeys(
                new object[] {
            Keyword.intern(null, "start-line"),
            (object) 482,
            Keyword.intern(null, "start-column"),
            (object) 2,
            Keyword.intern(null, "end-line"),
            (object) 491,
            Keyword.intern(null, "end-column"),
            (object) 53 })),
        Keyword.intern(null, "column"),
        (object) 2,
        Keyword.intern(null, "line"),
        (object) 482,
        Keyword.intern(null, "file"),
                "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/game/card/card_area/layout.clj" }))
            );
        }
    }
}
namespace nornerio.integrated_client.design.game.card.card_area
{
    public static class layout_expr_44
    {
        /// <summary>
        /// The body is empty, so running this Define binds nothing.
        /// </summary>
        public static void Define()
        {
        }
    }
}
namespace nornerio.integrated_client.design.game.card.card_area
{
    /// <summary>
    /// Binds area-type-&gt;layout, the table that AreaWithLayoutTransform consults by the first
    /// element of an area id. Every value is invoked with (ctx event card-area).
    /// </summary>
    public static class layout_expr_45
    {
        public static void Define()
        {
            // Keys are :card-area-type/... keywords. hand, discard and disappear each get their
            // own area-with-cards-updater wrapper around cards-with-hide-layout. hand-for-show and
            // hand-for-open share hand-show-layout. init-deck and deal-hand wrap partially applied
            // linear layouts, and their card sequence fills the last argument slot.
            Var var = RT.var("nornerio.integrated-client.design.game.card.card-area.layout", "area-type->layout");
            // Each value is the Var root read while this map is built, not the Var itself. So
            // area-with-bottom-layout, bottom-expanded-layout and the other referenced Vars must
            // already be bound. Rebinding one of them later leaves this map holding the old value.
            var.bindRoot(
                (APersistentMap) ((object) RT.mapUniqueKeys(
                    new object[] {
                Keyword.intern("card-area-type", "hand"),
                ((IFn) ((object) RT.var("nornerio.integrated-client.design.game.card.card-area.layout", "area-with-cards-updater")
                .getRawRoot()))
                .invoke(
                    RT.var("nornerio.integrated-client.design.game.card.card-area.layout", "cards-with-hide-layout")
                    .getRawRoot()
                ),
            Keyword.intern("card-area-type", "bottom"),
            RT.var("nornerio.integrated-client.design.game.card.card-area.layout", "area-with-bottom-layout")
            .getRawRoot(),
        Keyword.intern("card-area-type", "hand-for-show"),
        RT.var("nornerio.integrated-client.design.game.card.card-area.layout", "hand-show-layout")
        .getRawRoot(),
    Keyword.intern("card-area-type", "hand-for-open"),
    RT.var("nornerio.integrated-client.design.game.card.card-area.layout", "hand-show-layout")
    .getRawRoot(),
Keyword.intern("card-area-type", "hand-for-share"),
                RT.var("nornerio.integrated-client.design.game.card.card-area.layout", "area-with-hand-layout")
                .getRawRoot(),
            Keyword.intern("card-area-type", "discard"),
            ((IFn) ((object) RT.var("nornerio.integrated-client.design.game.card.card-area.layout", "area-with-cards-updater")
            .getRawRoot()))
            .invoke(
                RT.var("nornerio.integrated-client.design.game.card.card-area.layout", "cards-with-hide-layout")
                .getRawRoot()
            ),
        Keyword.intern("card-area-type", "disappear"),
        ((IFn) ((object) RT.var("nornerio.integrated-client.design.game.card.card-area.layout", "area-with-cards-updater")
        .getRawRoot()))
        .invoke(
            RT.var("nornerio.integrated-client.design.game.card.card-area.layout", "cards-with-hide-layout")
            .getRawRoot()
        ),
    Keyword.intern("card-area-type", "init-deck"),
    ((IFn) ((object) RT.var("nornerio.integrated-client.design.game.card.card-area.layout", "area-with-cards-updater")
    .getRawRoot()))
    .invoke(
        ((IFn) ((object) RT.var("clojure.core", "partial").getRawRoot()))
        .invoke(
            RT.var("nornerio.integrated-client.design.game.card.card-area.layout", "cards-with-linear-layout").getRawRoot(),
            (APersistentVector) ((object) RT.vector((object) 0L, (object) 1L, (object) 0L)),
            RT.var("nornerio.integrated-client.design.game.card.card-area.layout", "v000")
            .getRawRoot(),
        RT.var("nornerio.integrated-client.design.game.card.card-area.layout", "v111")
        .getRawRoot(),
    RT.var("nornerio.integrated-client.design.game.card.card-area.layout", "v000")
    .getRawRoot()
)
),
Keyword.intern("card-area-type", "score"),
RT.var("nornerio.integrated-client.design.game.card.card-area.layout", "area-with-score-layout")
.getRawRoot(),
Keyword.intern("card-area-type", "take-bottom-show"),
RT.var("nornerio.integrated-client.design.game.card.card-area.layout", "bottom-expanded-layout")
.getRawRoot(),
            Keyword.intern("card-area-type", "deal-hand"),
            ((IFn) ((object) RT.var("nornerio.integrated-client.design.game.card.card-area.layout", "area-with-cards-updater")
            .getRawRoot()))
            .invoke(
                ((IFn) ((object) RT.var("clojure.core", "partial").getRawRoot()))
                .invoke(
                    RT.var("nornerio.integrated-client.design.game.card.card-area.layout", "cards-with-linear-center-horizon-layout").getRawRoot(),
                    (APersistentVector) ((object) RT.vector((object) 0.13, (object) 1L, (object) 0L)),
                    RT.var("nornerio.integrated-client.design.game.card.card-area.layout", "v111")
                    .getRawRoot(),
                RT.var("nornerio.integrated-client.design.game.card.card-area.layout", "v000")
                .getRawRoot()
            )
        ),
Keyword.intern("card-area-type", "out"),
RT.var("nornerio.integrated-client.design.game.card.card-area.layout", "area-with-default-layout")
.getRawRoot()
        }))
            );
            // Records only the source location for area-type->layout.
            var.setMeta(
                (IPersistentMap) ((object) RT.mapUniqueKeys(
                    new object[] {
                Keyword.intern(null, "source-span"),
                (APersistentMap) ((object) RT.mapUniqueKeys(
                    new object[] {
                Keyword.intern(null, "start-line"),
                (object) 520,
                Keyword.intern(null, "start-column"),
                (object) 2,
                Keyword.intern(null, "end-line"),
                (object) 532,
                Keyword.intern(null, "end-column"),
                (object) 59 })),
            Keyword.intern(null, "column"),
            (object) 2,
            Keyword.intern(null, "line"),
            (object) 520,
            Keyword.intern(null, "file"),
                    "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/game/card/card_area/layout.clj" }))
            );
        }
    }
}
/// <summary>
/// Dispatches one card area to its layout function and returns that function's result. The
/// arguments are (ctx event card-area), and the area is normalised to a map first.
/// </summary>
public class AreaWithLayoutTransform : AFunction
{
    internal static Keyword AreaIdKey;

    internal static Var FirstVar;

    internal static Var AreaIdLayoutVar;

    internal static Var AreaTypeLayoutVar;

    internal static Var SeqVar;

    internal static Var AreaWithDefaultLayoutVar;

    internal static Var IsSeqVar;

    /// <summary>
    /// Resolves the Vars once per type; the lookup maps and the default layout are read from their
    /// roots on each invoke.
    /// </summary>
    static AreaWithLayoutTransform()
    {
        AreaIdKey = Keyword.intern(null, "area-id");
        FirstVar = RT.var("clojure.core", "first");
        AreaIdLayoutVar = RT.var("nornerio.integrated-client.design.game.card.card-area.layout", "area-id->layout");
        AreaTypeLayoutVar = RT.var("nornerio.integrated-client.design.game.card.card-area.layout", "area-type->layout");
        SeqVar = RT.var("clojure.core", "seq");
        AreaWithDefaultLayoutVar = RT.var("nornerio.integrated-client.design.game.card.card-area.layout", "area-with-default-layout");
        IsSeqVar = RT.var("clojure.core", "seq?");
    }

    public AreaWithLayoutTransform()
    {
    }

    public override object invoke(object ctx, object @event, object cardAreaArg)
    {
        object cardAreaInput = cardAreaArg;
        // A seq of alternating keys and values, the form that Clojure map destructuring accepts,
        // is rebuilt into a hash map. Maps and vectors are not seq?, so they pass through
        // unchanged.
        object isSeq = ((IFn) ((object) IsSeqVar.getRawRoot())).invoke(cardAreaInput);
        object cardArea = (isSeq is bool ? (bool) isSeq : isSeq != null) ? (object) PersistentHashMap.create((ISeq) ((object) ((IFn) ((object) SeqVar.getRawRoot())).invoke((ISeq) ((object) cardAreaInput)))) : cardAreaInput;
        object area = cardArea;
        // RT.get returns nil for a nil area or a missing :area-id, and that nil then flows into
        // both lookups below.
        object areaId = RT.get(cardArea, (object) AreaIdKey);
        // A match on the whole id takes precedence over the type table. area-id->layout is invoked
        // as a function, so it may be a map or a fn.
        object byId = ((IFn) ((object) AreaIdLayoutVar.getRawRoot())).invoke(areaId);
        object byIdTest = byId;
        object byType;
        object layoutFn;

        if (!((byId is bool ? (bool) byIdTest : byIdTest != null)))
        {
            // The type is the first element of the id. Example: id [:card-area-type/bottom 0] with
            // no whole-id match selects area-with-bottom-layout's captured value. A nil id gives
            // (first nil) = nil, which misses the map and falls to the default.
            byType = ((IFn) ((object) AreaTypeLayoutVar.getRawRoot())).invoke(((IFn) ((object) FirstVar.getRawRoot())).invoke(areaId));
            object byTypeTest = byType;
            // The default is read from its Var on every call, unlike the captured values inside
            // area-type->layout.
            layoutFn = (byTypeTest is bool ? (bool) byTypeTest : byTypeTest != null) ? byType : AreaWithDefaultLayoutVar.getRawRoot();
        }
        else
        {
            layoutFn = byId;
        }

        object layout = layoutFn;
        // The normalised map is passed on, not the original seq, so every layout receives a map.
        return ((IFn) layout).invoke(ctx, @event, area);
    }

    public override bool HasArity(int arity)
    {
        if (arity != 3)
        {
            return false;
        }

        return true;
    }
}
namespace nornerio.integrated_client.design.game.card.card_area
{
    public static class layout_expr_46
    {
        public static void Define()
        {
            // Binds the dispatcher as the area-with-layout-transform root.
            Var var = RT.var("nornerio.integrated-client.design.game.card.card-area.layout", "area-with-layout-transform");
            var.bindRoot(new AreaWithLayoutTransform());
            // The arglists record map destructuring of :area-id with :as card-area, which matches
            // the seq-to-map conversion done in invoke.
            var.setMeta(
                (IPersistentMap) ((object) RT.mapUniqueKeys(
                    new object[] {
                Keyword.intern(null, "arglists"),
                PersistentList.create(
                    new object[] {
                    RT.vector(
                        (object) Symbol.intern(null, "ctx"),
                        (object) Symbol.intern(null, "event"),
                        (object) RT.mapUniqueKeys(
                            new object[] {
                            Keyword.intern(null, "keys"),
                            RT.vector(
                                (object) Symbol.intern(null, "area-id")),
                            Keyword.intern(null, "as"),
                            (object) Symbol.intern(null, "card-area") }))
                }),
        Keyword.intern(null, "source-span"),
        (APersistentMap) ((object) RT.mapUniqueKeys(
            new object[] {
        Keyword.intern(null, "start-line"),
        (object) 534,
        Keyword.intern(null, "start-column"),
        (object) 2,
        Keyword.intern(null, "end-line"),
        (object) 539,
        Keyword.intern(null, "end-column"),
        (object) 30 })),
    Keyword.intern(null, "column"),
    (object) 2,
    Keyword.intern(null, "line"),
    (object) 534,
    Keyword.intern(null, "file"),
                    "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/game/card/card_area/layout.clj" }))
            );
        }
    }
}
namespace nornerio.integrated_client.design.game.card.card_area
{
    public static class layout_expr_47
    {
        public static void Define()
        {
            // clojure.core/mapv multiplies element-wise and stops at the shorter input. Example:
            // if card-size were [6 1 9], flip-offset becomes [0 0 4.5]. It is computed once here,
            // so card-size must be bound first, and later changes to card-size are not seen.
            Var var = RT.var("nornerio.integrated-client.design.game.card.card-area.layout", "flip-offset");
            var.bindRoot(
                ((IFn) ((object) RT.var("clojure.core", "mapv").getRawRoot()))
                .invoke(
                    RT.var("clojure.core", "*").getRawRoot(),
                    (APersistentVector) ((object) RT.vector((object) 0L, (object) 0L, (object) 0.5)),
                    RT.var("nornerio.integrated-client.design.game.card.card-area.utils", "card-size")
                    .getRawRoot()
                )
            );
            // Records only the source location for flip-offset.
            var.setMeta(
                (IPersistentMap) ((object) RT.mapUniqueKeys(
                    new object[] {
                Keyword.intern(null, "source-span"),
                (APersistentMap) ((object) RT.mapUniqueKeys(
                    new object[] {
                Keyword.intern(null, "start-line"),
                (object) 543,
                Keyword.intern(null, "start-column"),
                (object) 2,
                Keyword.intern(null, "end-line"),
                (object) 543,
                Keyword.intern(null, "end-column"),
                (object) 49 })),
            Keyword.intern(null, "column"),
            (object) 2,
            Keyword.intern(null, "line"),
            (object) 543,
            Keyword.intern(null, "file"),
                    "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/game/card/card_area/layout.clj" }))
            );
        }
    }
    public static class layout_expr_48
    {
        public static void Define()
        {
            // The same construction at a factor of 0.25, so it is half of flip-offset's third
            // component. With the card-size of [6 1 9] above it is [0 0 2.25]; as above, it is
            // fixed when this Define runs.
            Var var = RT.var("nornerio.integrated-client.design.game.card.card-area.layout", "selected-offset");
            var.bindRoot(
                ((IFn) ((object) RT.var("clojure.core", "mapv").getRawRoot()))
                .invoke(
                    RT.var("clojure.core", "*").getRawRoot(),
                    (APersistentVector) ((object) RT.vector((object) 0L, (object) 0L, (object) 0.25)),
                    RT.var("nornerio.integrated-client.design.game.card.card-area.utils", "card-size")
                    .getRawRoot()
                )
            );
            var.setMeta(
                (IPersistentMap) ((object) RT.mapUniqueKeys(
                    new object[] {
                Keyword.intern(null, "source-span"),
                (APersistentMap) ((object) RT.mapUniqueKeys(
                    new object[] {
                Keyword.intern(null, "start-line"),
                (object) 544,
                Keyword.intern(null, "start-column"),
                (object) 2,
                Keyword.intern(null, "end-line"),
                (object) 544,
                Keyword.intern(null, "end-column"),
                (object) 54 })),
            Keyword.intern(null, "column"),
            (object) 2,
            Keyword.intern(null, "line"),
            (object) 544,
            Keyword.intern(null, "file"),
                    "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/game/card/card_area/layout.clj" }))
            );
        }
    }
}
/// <summary>
/// Adjusts one laid-out card after layout. It takes a flip-id lookup, a selected-up? flag and the
/// card map, and returns the card with the position and rotation changes applied.
/// </summary>
public class CardWithPostOffset : AFunction
{
    internal static Keyword RotationKey;

    internal static Keyword CardKey;

    internal static Keyword IdKey;

    internal static Keyword PositionKey;

    internal static Keyword SelectedKey;

    internal static Var SelectedOffsetVar;

    internal static Var MapVVar;

    internal static Var UpdateVar;

    internal static Var PartialVar;

    internal static Var AssocVar;

    internal static Var PlusVar;

    internal static Var FlipOffsetVar;

    static CardWithPostOffset()
    {
        RotationKey = Keyword.intern(null, "rotation");
        CardKey = Keyword.intern(null, "card");
        IdKey = Keyword.intern(null, "id");
        PositionKey = Keyword.intern(null, "position");
        SelectedKey = Keyword.intern(null, "selected?");
        SelectedOffsetVar = RT.var("nornerio.integrated-client.design.game.card.card-area.layout", "selected-offset");
        MapVVar = RT.var("clojure.core", "mapv");
        UpdateVar = RT.var("clojure.core", "update");
        PartialVar = RT.var("clojure.core", "partial");
        AssocVar = RT.var("clojure.core", "assoc");
        PlusVar = RT.var("clojure.core", "+");
        FlipOffsetVar = RT.var("nornerio.integrated-client.design.game.card.card-area.layout", "flip-offset");
    }

    public CardWithPostOffset()
    {
    }

    /// <summary>
    /// The card map carries :position, :rotation and :selected? at its top level and the card id
    /// under :card :id. flipId and selectedUp come partially applied from AreaWithPostLayoutOffset.
    /// </summary>
    public override object invoke(object flipId, object selectedUp, object card)
    {
        object cardEntry = card;
        object flip = flipId;
        object flipTest = flip;
        // flipId is invoked with the nested id. A set, as AreaWithPostLayoutOffset builds it,
        // returns the element or nil. A nil flipId stays nil, so no flip happens.
        object flipped = (flip is bool ? (bool) flipTest : flipTest != null) ? ((IFn) flipId).invoke(((IFn) ((object) IdKey)).invoke(((IFn) ((object) CardKey)).invoke(card))) : flip;
        // A flipped card's position becomes (mapv + flip-offset position) and its :rotation is
        // replaced by [0 0 360]. Example: position [1 2 3] with flip-offset [0 0 4.5] gives [1 2
        // 7.5]. A position shorter than the offset is truncated by mapv.
        object withFlip = (flipped is bool ? (bool) flipped : flipped != null) ? ((IFn) ((object) AssocVar.getRawRoot()))
            .invoke(
                ((IFn) ((object) UpdateVar.getRawRoot()))
                .invoke(cardEntry, PositionKey, ((IFn) ((object) PartialVar.getRawRoot()))
                .invoke(MapVVar.getRawRoot(), PlusVar.getRawRoot(), FlipOffsetVar.getRawRoot())),
                RotationKey,
                (object) RT.vector((object) 0L, (object) 0L, (object) 360L)
            ) : cardEntry;
        object selectedUpValue = selectedUp;
        object selectedUpTest = selectedUpValue;
        // :selected? is read from the original card; the assoc and update above do not touch that
        // key, so the result matches reading it from withFlip.
        object lifted = (selectedUpTest is bool ? (bool) selectedUpTest : selectedUpTest != null) ? ((IFn) ((object) SelectedKey)).invoke(card) : selectedUpValue;
        // The selected offset is added on top of any flip shift. Example: [1 2 7.5] plus [0 0
        // 2.25] gives [1 2 9.75]. When lifted is falsy, withFlip is returned as is.
        return (lifted is bool ? (bool) lifted : lifted != null) ? ((IFn) ((object) UpdateVar.getRawRoot())).invoke(withFlip, PositionKey, ((IFn) ((object) PartialVar.getRawRoot())).invoke(MapVVar.getRawRoot(), PlusVar.getRawRoot(), SelectedOffsetVar.getRawRoot())) : withFlip;
    }

    public override bool HasArity(int arity)
    {
        if (arity != 3)
        {
            return false;
        }

        return true;
    }
}
namespace nornerio.integrated_client.design.game.card.card_area
{
    public static class layout_expr_49
    {
        public static void Define()
        {
            // Marks the Var private (:private true) and records its (flip-id selected-up? card)
            // arglist.
            Var var = RT.var("nornerio.integrated-client.design.game.card.card-area.layout", "card-with-post-offset");
            var.bindRoot(new CardWithPostOffset());
            var.setMeta(
                (IPersistentMap) ((object) RT.mapUniqueKeys(
                    new object[] {
                Keyword.intern(null, "private"),
                RT.T,
            Keyword.intern(null, "arglists"),
            PersistentList.create(
                new object[] {
                RT.vector(
                    (object) Symbol.intern(null, "flip-id"),
                    (object) Symbol.intern(null, "selected-up?"),
                    (object) Symbol.intern(null, "card"))
            }),
        Keyword.intern(null, "source-span"),
        (APersistentMap) ((object) RT.mapUniqueKeys(
            new object[] {
        Keyword.intern(null, "start-line"),
        (object) 546,
        Keyword.intern(null, "start-column"),
        (object) 2,
        Keyword.intern(null, "end-line"),
        (object) 554,
        Keyword.intern(null, "end-column"),
        (object) 58 })),
    Keyword.intern(null, "column"),
    (object) 2,
    Keyword.intern(null, "line"),
    (object) 546,
    Keyword.intern(null, "file"),
                    "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/game/card/card_area/layout.clj" }))
            );
        }
    }
}
/// <summary>
/// Post-layout pass for a whole area that ignores its first argument. It decides per area which
/// flip ids and raise flag apply, then hands a one-card function to update-area-cards.
/// </summary>
public class AreaWithPostLayoutOffset : AFunction
{
    internal static Keyword FlopCardsKey;

    internal static Keyword HandAreaTypeKey;

    internal static Keyword MoveKey;

    internal static Keyword AreaIdKey;

    internal static Keyword FlopCardKey;

    internal static Keyword GameTypeKey;

    internal static Keyword CardKey;

    internal static Keyword GdKey;

    internal static Keyword IdKey;

    internal static Keyword DealHandAreaTypeKey;

    internal static Var NthVar;

    internal static Var IntoVar;

    internal static Var CardWithPostOffsetVar;

    internal static Var PartialVar;

    internal static Var CompVar;

    internal static Var SeqVar;

    internal static Var MapVar;

    internal static Var EqualsVar;

    internal static Var IsSeqVar;

    internal static Var NotEqualsVar;

    internal static Var UpdateAreaCardsVar;

    static AreaWithPostLayoutOffset()
    {
        FlopCardsKey = Keyword.intern(null, "flop-cards");
        HandAreaTypeKey = Keyword.intern("card-area-type", "hand");
        MoveKey = Keyword.intern(null, "move");
        AreaIdKey = Keyword.intern(null, "area-id");
        FlopCardKey = Keyword.intern(null, "flop-card");
        GameTypeKey = Keyword.intern(null, "game-type");
        CardKey = Keyword.intern(null, "card");
        GdKey = Keyword.intern(null, "gd");
        IdKey = Keyword.intern(null, "id");
        DealHandAreaTypeKey = Keyword.intern("card-area-type", "deal-hand");
        NthVar = RT.var("clojure.core", "nth");
        IntoVar = RT.var("clojure.core", "into");
        CardWithPostOffsetVar = RT.var("nornerio.integrated-client.design.game.card.card-area.layout", "card-with-post-offset");
        PartialVar = RT.var("clojure.core", "partial");
        CompVar = RT.var("clojure.core", "comp");
        SeqVar = RT.var("clojure.core", "seq");
        MapVar = RT.var("clojure.core", "map");
        EqualsVar = RT.var("clojure.core", "=");
        IsSeqVar = RT.var("clojure.core", "seq?");
        NotEqualsVar = RT.var("clojure.core", "not=");
        UpdateAreaCardsVar = RT.var("nornerio.integrated-client.design.game.card.card-area.utils", "update-area-cards");
    }

    public AreaWithPostLayoutOffset()
    {
    }

    /// <summary>
    /// Flips the dealt hand cards that the event turns over (:flop-cards, or the :flop-card of its
    /// :move) and raises the selected hand cards where selection is not shown by colour (all games but
    /// gd).
    /// </summary>
    public override object invoke(object _, object @event, object cardAreaArg)
    {
        // Applies the same seq-to-map normalisation as AreaWithLayoutTransform, so :area-id and
        // :game-type can be read with RT.get.
        object isSeq = ((IFn)IsSeqVar.getRawRoot()).invoke(cardAreaArg);
        object cardArea = (isSeq is bool ? (bool)isSeq : isSeq != null) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke(cardAreaArg)) : cardAreaArg;
        // nth with a nil default returns nil for a nil or empty area id instead of throwing, and a
        // nil type matches neither area type below.
        object areaType = ((IFn)NthVar.getRawRoot()).invoke(RT.get(cardArea, AreaIdKey), 0L, null);
        object gameType = RT.get(cardArea, GameTypeKey);
        // flipId stays nil outside deal-hand areas, so CardWithPostOffset flips no card there.
        object flipId = null;
        if (RT.booleanCast(((IFn)EqualsVar.getRawRoot()).invoke(areaType, DealHandAreaTypeKey)))
        {
            object flopCard = FlopCardKey.invoke(MoveKey.invoke(@event));
            object flopCards = FlopCardsKey.invoke(@event);
            // (comp :id :card) applies :card first, so each :flop-cards entry must nest its id
            // under :card. A nil :flop-cards yields an empty set, which is truthy but matches no
            // card.
            object ids = ((IFn)IntoVar.getRawRoot()).invoke(PersistentHashSet.EMPTY, ((IFn)MapVar.getRawRoot()).invoke(((IFn)CompVar.getRawRoot()).invoke(IdKey, CardKey), flopCards));
            // The move's :flop-card contributes its own :id, not a nested one. Example:
            // :flop-cards [{:card {:id 3}}] and :move {:flop-card {:id 7}} give #{3 7}.
            flipId = flopCard == null ? ids : ((IFn)IntoVar.getRawRoot()).invoke(ids, RT.vector(IdKey.invoke(flopCard)));
        }
        // Raising applies only in hand areas whose game type is not :gd; a nil :game-type counts
        // as not :gd, so those cards are raised. An area type cannot equal both keywords, so no
        // single area gets both a flip set and raising.
        object selectedUp = RT.booleanCast(((IFn)EqualsVar.getRawRoot()).invoke(areaType, HandAreaTypeKey)) ? ((IFn)NotEqualsVar.getRawRoot()).invoke(gameType, GdKey) : (object)false;
        // The partial fixes flipId and selectedUp, leaving only the card argument of
        // CardWithPostOffset's three-argument form open.
        return ((IFn)UpdateAreaCardsVar.getRawRoot()).invoke(cardArea, ((IFn)PartialVar.getRawRoot()).invoke(CardWithPostOffsetVar.getRawRoot(), flipId, selectedUp));
    }

    public override bool HasArity(int arity)
    {
        if (arity != 3)
        {
            return false;
        }

        return true;
    }
}
namespace nornerio.integrated_client.design.game.card.card_area
{
    public static class layout_expr_50
    {
        public static void Define()
        {
            // Binds the post-layout offset pass as the root of area-with-post-layout-offset.
            Var var = RT.var("nornerio.integrated-client.design.game.card.card-area.layout", "area-with-post-layout-offset");
            var.bindRoot(new AreaWithPostLayoutOffset());
            // The arglists record that the first argument is ignored and that :area-id and
            // :game-type are destructured from the area.
            var.setMeta(
                (IPersistentMap) ((object) RT.mapUniqueKeys(
                    new object[] {
                Keyword.intern(null, "arglists"),
                PersistentList.create(
                    new object[] {
                    RT.vector(
                        (object) Symbol.intern(null, "_"),
                        (object) Symbol.intern(null, "event"),
                        (object) RT.mapUniqueKeys(
                            new object[] {
                            Keyword.intern(null, "keys"),
                            RT.vector(
                                (object) Symbol.intern(null, "area-id"),
                                (object) Symbol.intern(null, "game-type")),
                            Keyword.intern(null, "as"),
                            (object) Symbol.intern(null, "card-area") }))
                }),
        Keyword.intern(null, "doc"),
        "布局后的位置修正：翻牌位移、选中上浮等。",
        Keyword.intern(null, "source-span"),
        (APersistentMap) ((object) RT.mapUniqueKeys(
            new object[] {
        Keyword.intern(null, "start-line"),
        (object) 556,
        Keyword.intern(null, "start-column"),
        (object) 2,
        Keyword.intern(null, "end-line"),
        (object) 571,
        Keyword.intern(null, "end-column"),
        (object) 19 })),
    Keyword.intern(null, "column"),
    (object) 2,
    Keyword.intern(null, "line"),
    (object) 556,
    Keyword.intern(null, "file"),
                    "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/game/card/card_area/layout.clj" }))
            );
        }
    }
}
namespace nornerio.integrated_client.design.game.card.card_area
{
    public static class layout_expr_51
    {
        /// <summary>
        /// The body is empty, so running this Define binds nothing.
        /// </summary>
        public static void Define()
        {
        }
    }
}
namespace nornerio.integrated_client.design.game.card.card_area
{
    public static class layout_expr_52
    {
        /// <summary>
        /// The body is empty, so running this Define binds nothing.
        /// </summary>
        public static void Define()
        {
        }
    }
}

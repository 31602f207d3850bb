/*
 * Builds per-seat visual-effect tables as Clojure maps keyed by seat, and binds them to vars in
 * the pos-fx namespace. Each entry function takes a `[seat-key entity-map]` pair and returns
 * `[seat-key effect-map]`. The effect map has a fixed hyperlink type, a duration, and an entity
 * map. That entity map merges defaults (entity type, a generated id keyword, scale) with the
 * seat's own entity data. `MkSeatFx` builds such a table from the `bomb-rotation` var, while the
 * lightning and throw-card tables are built from seat maps written inline. The `pos_fx_expr_*`
 * classes must run in numeric order, because later ones read var roots that earlier ones bind.
 */
using System;
using clojure.lang;

/// <summary>
/// Entry function whose defaults (entity type, id prefix, duration, scale) come from instance
/// fields rather than constants. `MkSeatFx` fills those fields, so one class serves every table
/// `MkSeatFx` builds.
/// </summary>
public class SeatEffectEntry : AFunction {
    internal static Keyword HyperlinkTypeKey;
    internal static Keyword EntityTypeKey;
    internal static Keyword ScaleKey;
    internal static Keyword DurationKey;
    internal static Keyword EntityIdKey;
    internal static Keyword EntityLinkKey;
    internal static Keyword EntityKey;
    internal static Var NthVar;
    internal static Var KeywordVar;
    internal static Var MergeVar;
    internal static Var StrVar;
    internal static Var NameVar;
    /// <summary>
    /// These four fields are set by `MkSeatFx.invoke` right after construction and before the
    /// instance is mapped over anything. An instance used with them unset puts nulls into the
    /// result.
    /// </summary>
    internal object duration;
    internal object EntityType;
    internal object IdPrefix;
    internal object scale;
    /// <summary>
    /// Keywords and vars are resolved once per class. Calls then go through `getRawRoot`, so they
    /// pick up whatever the var's root is at call time.
    /// </summary>
    static SeatEffectEntry() {
        HyperlinkTypeKey = Keyword.intern("hyperlink", "type");
        EntityTypeKey = Keyword.intern(null, "entity-type");
        ScaleKey = Keyword.intern(null, "scale");
        DurationKey = Keyword.intern(null, "duration");
        EntityIdKey = Keyword.intern(null, "entity-id");
        EntityLinkKey = Keyword.intern("hyperlink.type", "entity");
        EntityKey = Keyword.intern(null, "entity");
        NthVar = RT.var("clojure.core", "nth");
        KeywordVar = RT.var("clojure.core", "keyword");
        MergeVar = RT.var("clojure.core", "merge");
        StrVar = RT.var("clojure.core", "str");
        NameVar = RT.var("clojure.core", "name");
    }
    public SeatEffectEntry() {}
    /// <summary>
    /// Example: with IdPrefix "tractor-" and entry `[:bottom {:position p}]`, `name` gives
    /// "bottom", `str` gives "tractor-bottom", and `keyword` gives `:tractor-bottom`. The result is
    /// `[:bottom {:hyperlink/type :hyperlink.type/entity, :duration d, :entity {:entity-type t,
    /// :entity-id :tractor-bottom, :scale s, :position p}}]`.
    /// </summary>
    public override APersistentVector invokeTyped(object entry) {
        object pair = entry;
        // `nth` with a null not-found value yields null instead of throwing when the pair has
        // fewer than two elements. Map entries produced by mapping over a map satisfy this shape.
        object type = ((IFn)NthVar.getRawRoot()).invoke(pair,0L,null);
        object entity = ((IFn)NthVar.getRawRoot()).invoke(pair,1L,null);
        // `merge` lets the seat's entity map override the defaults, because the right-hand map
        // wins on shared keys. A seat map that carries its own `:scale` therefore replaces the
        // configured one.
        return (APersistentVector)RT.vector(type,RT.mapUniqueKeys(HyperlinkTypeKey, EntityLinkKey, DurationKey, duration, EntityKey, ((IFn)MergeVar.getRawRoot()).invoke(RT.mapUniqueKeys(EntityTypeKey, EntityType, EntityIdKey, ((IFn)KeywordVar.getRawRoot()).invoke(((IFn)StrVar.getRawRoot()).invoke(IdPrefix,((IFn)NameVar.getRawRoot()).invoke(type))), ScaleKey, scale), entity)));
    }
    
    /// <summary>
    /// The untyped entry point simply forwards, so `map` and other callers get the same vector as
    /// typed callers.
    /// </summary>
    public override object invoke(object entry){
        return invokeTyped(entry);
    }
    
    /// <summary>
    /// Only the one-argument arity is reported, matching the single `invoke` override.
    /// </summary>
    public override Boolean HasArity(int n){
        if (n == 1) {
            return true;
        }
        return false;
    }
}

/// <summary>
/// Factory taking (entity-type, id-prefix, duration, scale) and returning a map from seat key to
/// effect map. Each of the bomb-straight-flush, bomb-rocket and tractor tables is produced by one
/// call of this factory.
/// </summary>
public class MkSeatFx : AFunction {
    internal static Keyword HyperlinkTypeKey;
    internal static Keyword StartLineKey;
    internal static Keyword EntityTypeKey;
    internal static Keyword SourceSpanKey;
    internal static Keyword ScaleKey;
    internal static Keyword EndColumnKey;
    internal static Keyword DurationKey;
    internal static Keyword EntityIdKey;
    internal static Keyword ColumnKey;
    internal static Keyword LineKey;
    internal static Keyword EndLineKey;
    internal static Keyword StartColumnKey;
    internal static Keyword EntityLinkKey;
    internal static Keyword EntityKey;
    internal static Var NthVar;
    internal static Var IntoVar;
    internal static Var KeywordVar;
    internal static Var MergeVar;
    internal static Var StrVar;
    internal static Var MapVar;
    internal static Var NameVar;
    internal static Var BombRotationVar;
    static MkSeatFx() {
        HyperlinkTypeKey = Keyword.intern("hyperlink", "type");
        StartLineKey = Keyword.intern(null, "start-line");
        EntityTypeKey = Keyword.intern(null, "entity-type");
        SourceSpanKey = Keyword.intern(null, "source-span");
        ScaleKey = Keyword.intern(null, "scale");
        EndColumnKey = Keyword.intern(null, "end-column");
        DurationKey = Keyword.intern(null, "duration");
        EntityIdKey = Keyword.intern(null, "entity-id");
        ColumnKey = Keyword.intern(null, "column");
        LineKey = Keyword.intern(null, "line");
        EndLineKey = Keyword.intern(null, "end-line");
        StartColumnKey = Keyword.intern(null, "start-column");
        EntityLinkKey = Keyword.intern("hyperlink.type", "entity");
        EntityKey = Keyword.intern(null, "entity");
        NthVar = RT.var("clojure.core", "nth");
        IntoVar = RT.var("clojure.core", "into");
        KeywordVar = RT.var("clojure.core", "keyword");
        MergeVar = RT.var("clojure.core", "merge");
        StrVar = RT.var("clojure.core", "str");
        MapVar = RT.var("clojure.core", "map");
        NameVar = RT.var("clojure.core", "name");
        // The var is looked up by name here, but its root is read only inside `invoke`.
        // `bomb-rotation` therefore has to be bound before the factory is first called.
        BombRotationVar = RT.var("nornerio.integrated-client.design.game.game-perform.pos-fx", "bomb-rotation");
    }
    public MkSeatFx() {}
    /// <summary>
    /// Arguments are copied into a new `SeatEffectEntry`, so separate calls never share
    /// configuration.
    /// </summary>
    public override object invoke(object entityType, object idPrefix, object duration, object scale) {
        SeatEffectEntry entryFn = new SeatEffectEntry();
        entryFn.duration = duration;
        entryFn.EntityType = entityType;
        entryFn.IdPrefix = idPrefix;
        entryFn.scale = scale;
        // `map` walks the `bomb-rotation` collection (as pairs), and `into` with an empty map
        // collects each returned `[seat effect]` vector as a key/value. A seat key that appears
        // twice keeps its last entry. The metadata attached here records only source-position keys
        // and does not change what the function computes.
        return ((IFn)IntoVar.getRawRoot()).invoke(PersistentArrayMap.EMPTY, ((IFn)MapVar.getRawRoot()).invoke(((IObj)entryFn).withMeta(RT.mapUniqueKeys(LineKey, 44, ColumnKey, 14, SourceSpanKey, RT.mapUniqueKeys(StartLineKey, 44, StartColumnKey, 14, EndLineKey, 50, EndColumnKey, 47))),BombRotationVar.getRawRoot()));
    }
    public override Boolean HasArity(int n){
        if (n == 4) {
            return true;
        }
        return false;
    }
}

/// <summary>
/// Same shape as `SeatEffectEntry`, but every default is a constant: entity type
/// `:entity-type/effect-lightning`, id prefix "lightning-", duration 2000, scale 0.2.
/// </summary>
public class LightningEffectEntry : AFunction {
    internal static Keyword HyperlinkTypeKey;
    internal static Keyword EntityTypeKey;
    internal static Keyword ScaleKey;
    internal static Keyword DurationKey;
    internal static Keyword EntityIdKey;
    internal static Keyword EffectLightningKey;
    internal static Keyword EntityLinkKey;
    internal static Keyword EntityKey;
    internal static Var NthVar;
    internal static Var KeywordVar;
    internal static Var MergeVar;
    internal static Var StrVar;
    internal static Var NameVar;
    static LightningEffectEntry() {
        HyperlinkTypeKey = Keyword.intern("hyperlink", "type");
        EntityTypeKey = Keyword.intern(null, "entity-type");
        ScaleKey = Keyword.intern(null, "scale");
        DurationKey = Keyword.intern(null, "duration");
        EntityIdKey = Keyword.intern(null, "entity-id");
        EffectLightningKey = Keyword.intern("entity-type", "effect-lightning");
        EntityLinkKey = Keyword.intern("hyperlink.type", "entity");
        EntityKey = Keyword.intern(null, "entity");
        NthVar = RT.var("clojure.core", "nth");
        KeywordVar = RT.var("clojure.core", "keyword");
        MergeVar = RT.var("clojure.core", "merge");
        StrVar = RT.var("clojure.core", "str");
        NameVar = RT.var("clojure.core", "name");
    }
    public LightningEffectEntry() {}
    public override APersistentVector invokeTyped(object entry) {
        object pair = entry;
        object type = ((IFn)NthVar.getRawRoot()).invoke(pair,0L,null);
        object entity = ((IFn)NthVar.getRawRoot()).invoke(pair,1L,null);
        // Example: entry `[:right {:position [0.478 0.016 0.053]}]` yields `:entity-id
        // :lightning-right`. The seat's `:position` is merged beside the constant scale and entity
        // type.
        return (APersistentVector)RT.vector(type,RT.mapUniqueKeys(HyperlinkTypeKey, EntityLinkKey, DurationKey, 2000L, EntityKey, ((IFn)MergeVar.getRawRoot()).invoke(RT.mapUniqueKeys(EntityTypeKey, EffectLightningKey, EntityIdKey, ((IFn)KeywordVar.getRawRoot()).invoke(((IFn)StrVar.getRawRoot()).invoke("lightning-",((IFn)NameVar.getRawRoot()).invoke(type))), ScaleKey, 0.2), entity)));
    }
    
    public override object invoke(object entry){
        return invokeTyped(entry);
    }
    
    public override Boolean HasArity(int n){
        if (n == 1) {
            return true;
        }
        return false;
    }
}

/// <summary>
/// Constant-default entry function for throw-card tracks: entity type
/// `:entity-type/effect-throw-track`, id prefix "throw-card-track-", duration 1500, scale 0.02.
/// </summary>
public class ThrowCardTrackEntry : AFunction {
    internal static Keyword EffectThrowTrackKey;
    internal static Keyword HyperlinkTypeKey;
    internal static Keyword EntityTypeKey;
    internal static Keyword ScaleKey;
    internal static Keyword DurationKey;
    internal static Keyword EntityIdKey;
    internal static Keyword EntityLinkKey;
    internal static Keyword EntityKey;
    internal static Var NthVar;
    internal static Var KeywordVar;
    internal static Var MergeVar;
    internal static Var StrVar;
    internal static Var NameVar;
    static ThrowCardTrackEntry() {
        EffectThrowTrackKey = Keyword.intern("entity-type", "effect-throw-track");
        HyperlinkTypeKey = Keyword.intern("hyperlink", "type");
        EntityTypeKey = Keyword.intern(null, "entity-type");
        ScaleKey = Keyword.intern(null, "scale");
        DurationKey = Keyword.intern(null, "duration");
        EntityIdKey = Keyword.intern(null, "entity-id");
        EntityLinkKey = Keyword.intern("hyperlink.type", "entity");
        EntityKey = Keyword.intern(null, "entity");
        NthVar = RT.var("clojure.core", "nth");
        KeywordVar = RT.var("clojure.core", "keyword");
        MergeVar = RT.var("clojure.core", "merge");
        StrVar = RT.var("clojure.core", "str");
        NameVar = RT.var("clojure.core", "name");
    }
    public ThrowCardTrackEntry() {}
    public override APersistentVector invokeTyped(object entry) {
        object pair = entry;
        object type = ((IFn)NthVar.getRawRoot()).invoke(pair,0L,null);
        object entity = ((IFn)NthVar.getRawRoot()).invoke(pair,1L,null);
        // Seat maps here carry both `:position` and `:rotation`, and `merge` keeps both in the
        // resulting entity map alongside the defaults.
        return (APersistentVector)RT.vector(type,RT.mapUniqueKeys(HyperlinkTypeKey, EntityLinkKey, DurationKey, 1500L, EntityKey, ((IFn)MergeVar.getRawRoot()).invoke(RT.mapUniqueKeys(EntityTypeKey, EffectThrowTrackKey, EntityIdKey, ((IFn)KeywordVar.getRawRoot()).invoke(((IFn)StrVar.getRawRoot()).invoke("throw-card-track-",((IFn)NameVar.getRawRoot()).invoke(type))), ScaleKey, 0.02), entity)));
    }
    
    public override object invoke(object entry){
        return invokeTyped(entry);
    }
    
    public override Boolean HasArity(int n){
        if (n == 1) {
            return true;
        }
        return false;
    }
}

/// <summary>
/// Two-argument function resolving an entity to a value in `cfg`. It reads the showing-position
/// function from `design`, maps the entity's `:pos` to a seat, then looks that seat up in `cfg`.
/// </summary>
public class SeatPositionLookup : AFunction {
    internal static Keyword PosKey;
    internal static Keyword ShowingGameUserPosKey;
    internal static Keyword SeatKey;
    internal static Var SeqVar;
    internal static Var IsSeqVar;
    /// <summary>
    /// Lookup table indexed by whatever the showing-position function returns; its keys must match
    /// those seat values.
    /// </summary>
    internal object cfg;
    static SeatPositionLookup() {
        PosKey = Keyword.intern(null, "pos");
        ShowingGameUserPosKey = Keyword.intern("design", "showing-game-user-pos");
        SeatKey = Keyword.intern(null, "seat");
        SeqVar = RT.var("clojure.core", "seq");
        IsSeqVar = RT.var("clojure.core", "seq?");
    }
    public SeatPositionLookup() {}
    public override object invoke(object design, object entity) {
        // When `design` is a seq rather than a map, it is turned into a hash map from its
        // alternating keys and values. A map is used as it is.
        object designIsSeq = ((IFn)IsSeqVar.getRawRoot()).invoke(design);
        // Mirrors Clojure truthiness: a boolean result is taken as is, and any other value counts
        // as true unless it is null.
        bool designTruthy = designIsSeq is bool ? (bool)designIsSeq : designIsSeq != null;
        object designMap = designTruthy ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke(design)) : design;
        object showingGameUserPos = RT.get(designMap, ShowingGameUserPosKey);
        // The same seq-to-map step is applied to `entity`, so either argument may arrive as a map
        // or as a key/value seq.
        object entityIsSeq = ((IFn)IsSeqVar.getRawRoot()).invoke(entity);
        bool entityTruthy = entityIsSeq is bool ? (bool)entityIsSeq : entityIsSeq != null;
        object entityMap = entityTruthy ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke(entity)) : entity;
        object pos = RT.get(entityMap, PosKey);
        // The `:design/showing-game-user-pos` value is invoked as a three-argument function with
        // `:pos`, the entity's position and `:seat`. If it is absent, the null cast to `IFn` makes
        // this call throw.
        object seat = ((IFn)showingGameUserPos).invoke(PosKey, pos, SeatKey);
        // `RT.get` yields null when `cfg` is null or has no entry for the seat, so unknown seats
        // return null instead of failing here.
        return RT.get(cfg, seat);
    }
    public override Boolean HasArity(int n){
        if (n == 2) {
            return true;
        }
        return false;
    }
}

namespace nornerio.integrated_client.design.game.game_perform {
    /// <summary>
    /// Binds the `mk-seat-fx` var to a `MkSeatFx` instance. It also marks the var private and
    /// records its four-argument arglist. Expressions 7 to 9 read this root, so this class must run
    /// before them.
    /// </summary>
    public static class pos_fx_expr_6 {
        public static void eval() {
            Var mkSeatFx = RT.var("nornerio.integrated-client.design.game.game-perform.pos-fx", "mk-seat-fx");
            // The root is bound before the metadata is set. Callers that only read the root see
            // the function as soon as this line runs.
            mkSeatFx.bindRoot(new MkSeatFx());
            IPersistentVector arglist = RT.vector(Symbol.intern(null, "entity-type"), Symbol.intern(null, "id-prefix"), Symbol.intern(null, "duration"), Symbol.intern(null, "scale"));
            IPersistentMap sourceSpan = RT.mapUniqueKeys(Keyword.intern(null, "start-line"), 41, Keyword.intern(null, "start-column"), 2, Keyword.intern(null, "end-line"), 51, Keyword.intern(null, "end-column"), 19);
            // `:arglists` is a list holding the one vector of parameter symbols, matching the
            // single arity `MkSeatFx.HasArity` accepts.
            mkSeatFx.setMeta(RT.mapUniqueKeys(Keyword.intern(null, "private"), Magic.Constants.True, Keyword.intern(null, "arglists"), PersistentList.create(new object[] { arglist }), Keyword.intern(null, "source-span"), sourceSpan, Keyword.intern(null, "column"), 2, Keyword.intern(null, "line"), 41, Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/game/game_perform/pos_fx.clj"));
        }
    }
    /// <summary>
    /// Builds the bomb-straight-flush table through `mk-seat-fx`, and stores the resulting seat map
    /// as the `bomb-straight-flush` var's root.
    /// </summary>
    public static class pos_fx_expr_7 {
        public static void eval() {
            Var bombStraightFlush = RT.var("nornerio.integrated-client.design.game.game-perform.pos-fx", "bomb-straight-flush");
            // Reading the root here is why this class depends on `pos_fx_expr_6` having bound
            // `mk-seat-fx` first.
            IFn mkSeatFx = (IFn)RT.var("nornerio.integrated-client.design.game.game-perform.pos-fx", "mk-seat-fx").getRawRoot();
            // Ids come out as the prefix plus the seat name, for example
            // `:bomb-straight-flush-bottom` for a `:bottom` seat in `bomb-rotation`.
            bombStraightFlush.bindRoot(mkSeatFx.invoke(Keyword.intern("entity-type", "effect-bomb-straight-flush"), "bomb-straight-flush-", 2000L, 0.21));
            IPersistentMap sourceSpan = RT.mapUniqueKeys(Keyword.intern(null, "start-line"), 53, Keyword.intern(null, "start-column"), 2, Keyword.intern(null, "end-line"), 53, Keyword.intern(null, "end-column"), 112);
            bombStraightFlush.setMeta(RT.mapUniqueKeys(Keyword.intern(null, "source-span"), sourceSpan, Keyword.intern(null, "column"), 2, Keyword.intern(null, "line"), 53, Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/game/game_perform/pos_fx.clj"));
        }
    }
    /// <summary>
    /// Same pattern as the previous expression, producing the `bomb-rocket` table with its own
    /// entity type, prefix, duration and scale.
    /// </summary>
    public static class pos_fx_expr_8 {
        public static void eval() {
            Var bombRocket = RT.var("nornerio.integrated-client.design.game.game-perform.pos-fx", "bomb-rocket");
            IFn mkSeatFx = (IFn)RT.var("nornerio.integrated-client.design.game.game-perform.pos-fx", "mk-seat-fx").getRawRoot();
            // The scale passed here becomes the `:scale` default in each entity map, unless a
            // seat's entity data supplies its own.
            bombRocket.bindRoot(mkSeatFx.invoke(Keyword.intern("entity-type", "effect-rocket"), "bomb-rocket-", 2500L, 0.004));
            IPersistentMap sourceSpan = RT.mapUniqueKeys(Keyword.intern(null, "start-line"), 54, Keyword.intern(null, "start-column"), 2, Keyword.intern(null, "end-line"), 54, Keyword.intern(null, "end-column"), 84);
            bombRocket.setMeta(RT.mapUniqueKeys(Keyword.intern(null, "source-span"), sourceSpan, Keyword.intern(null, "column"), 2, Keyword.intern(null, "line"), 54, Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/game/game_perform/pos_fx.clj"));
        }
    }
    /// <summary>
    /// Produces the `tractor` table the same way. The scale argument here is the integer 1 instead
    /// of a double, and it is stored unchanged.
    /// </summary>
    public static class pos_fx_expr_9 {
        public static void eval() {
            Var tractor = RT.var("nornerio.integrated-client.design.game.game-perform.pos-fx", "tractor");
            IFn mkSeatFx = (IFn)RT.var("nornerio.integrated-client.design.game.game-perform.pos-fx", "mk-seat-fx").getRawRoot();
            // The id prefix "tractor-" yields ids such as `:tractor-left` for a `:left` seat in
            // `bomb-rotation`.
            tractor.bindRoot(mkSeatFx.invoke(Keyword.intern("entity-type", "effect-tractor"), "tractor-", 3000L, 1L));
            IPersistentMap sourceSpan = RT.mapUniqueKeys(Keyword.intern(null, "start-line"), 56, Keyword.intern(null, "start-column"), 2, Keyword.intern(null, "end-line"), 56, Keyword.intern(null, "end-column"), 73);
            tractor.setMeta(RT.mapUniqueKeys(Keyword.intern(null, "source-span"), sourceSpan, Keyword.intern(null, "column"), 2, Keyword.intern(null, "line"), 56, Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/game/game_perform/pos_fx.clj"));
        }
    }
    /// <summary>
    /// Builds the `lightning` table directly with `LightningEffectEntry` over an inline four-seat
    /// map, without going through `mk-seat-fx`. This expression has no dependency on the earlier
    /// var bindings.
    /// </summary>
    public static class pos_fx_expr_10 {
        public static void eval() {
            Var lightning = RT.var("nornerio.integrated-client.design.game.game-perform.pos-fx", "lightning");
            IFn into = (IFn)RT.var("clojure.core", "into").getRawRoot();
            IFn map = (IFn)RT.var("clojure.core", "map").getRawRoot();
            Keyword positionKey = Keyword.intern(null, "position");
            IPersistentMap fnMeta = RT.mapUniqueKeys(Keyword.intern(null, "line"), 63, Keyword.intern(null, "column"), 14, Keyword.intern(null, "source-span"), RT.mapUniqueKeys(Keyword.intern(null, "start-line"), 63, Keyword.intern(null, "start-column"), 14, Keyword.intern(null, "end-line"), 69, Keyword.intern(null, "end-column"), 47));
            // The metadata-bearing function is the one passed to `map` below. That metadata holds
            // only source-position keys.
            object entryFn = ((IObj)new LightningEffectEntry()).withMeta(fnMeta);
            // Each seat maps to an entity fragment holding only `:position`. The other entity
            // fields come from the entry function's constants.
            IPersistentMap seats = RT.mapUniqueKeys(
                Keyword.intern(null, "bottom"), RT.mapUniqueKeys(positionKey, RT.vector(0L, 0.016, -0.364)),
                Keyword.intern(null, "right"), RT.mapUniqueKeys(positionKey, RT.vector(0.478, 0.016, 0.053)),
                Keyword.intern(null, "top"), RT.mapUniqueKeys(positionKey, RT.vector(0L, 0.016, 0.596)),
                Keyword.intern(null, "left"), RT.mapUniqueKeys(positionKey, RT.vector(-0.486, 0.016, 0.0726)));
            // The result has keys `:bottom`, `:right`, `:top` and `:left`, each paired with the
            // effect map built for that seat.
            lightning.bindRoot(into.invoke(PersistentArrayMap.EMPTY, map.invoke(entryFn, seats)));
            IPersistentMap sourceSpan = RT.mapUniqueKeys(Keyword.intern(null, "start-line"), 58, Keyword.intern(null, "start-column"), 2, Keyword.intern(null, "end-line"), 70, Keyword.intern(null, "end-column"), 19);
            lightning.setMeta(RT.mapUniqueKeys(Keyword.intern(null, "source-span"), sourceSpan, Keyword.intern(null, "column"), 2, Keyword.intern(null, "line"), 58, Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/game/game_perform/pos_fx.clj"));
        }
    }
    /// <summary>
    /// Builds the `throw-card-track` table with `ThrowCardTrackEntry` over an inline seat map,
    /// following the same pattern as the lightning table.
    /// </summary>
    public static class pos_fx_expr_11 {
        public static void eval() {
            Var throwCardTrack = RT.var("nornerio.integrated-client.design.game.game-perform.pos-fx", "throw-card-track");
            IFn into = (IFn)RT.var("clojure.core", "into").getRawRoot();
            IFn map = (IFn)RT.var("clojure.core", "map").getRawRoot();
            Keyword positionKey = Keyword.intern(null, "position");
            Keyword rotationKey = Keyword.intern(null, "rotation");
            IPersistentMap fnMeta = RT.mapUniqueKeys(Keyword.intern(null, "line"), 77, Keyword.intern(null, "column"), 14, Keyword.intern(null, "source-span"), RT.mapUniqueKeys(Keyword.intern(null, "start-line"), 77, Keyword.intern(null, "start-column"), 14, Keyword.intern(null, "end-line"), 83, Keyword.intern(null, "end-column"), 47));
            object entryFn = ((IObj)new ThrowCardTrackEntry()).withMeta(fnMeta);
            // Each seat supplies a `:position` and a `:rotation` vector, both of which are merged
            // unchanged into that seat's entity map.
            IPersistentMap seats = RT.mapUniqueKeys(
                Keyword.intern(null, "bottom"), RT.mapUniqueKeys(positionKey, RT.vector(-1.74, -0.4980001, -0.3639088), rotationKey, RT.vector(0L, -51.728, 0L)),
                Keyword.intern(null, "right"), RT.mapUniqueKeys(positionKey, RT.vector(-0.06599982, 1.550118, -1.428), rotationKey, RT.vector(-66.881, -122.29, 4.811)),
                Keyword.intern(null, "top"), RT.mapUniqueKeys(positionKey, RT.vector(1.224, 1.550118, -0.186), rotationKey, RT.vector(-66.881, 147.71, 4.811)),
                Keyword.intern(null, "left"), RT.mapUniqueKeys(positionKey, RT.vector(-0.4259998, -0.4980001, 1.644), rotationKey, RT.vector(0L, 32.604, 0L)));
            // Like the lightning table, the result has the four seat keys. For example, `:top`
            // gets `:entity-id :throw-card-track-top`.
            throwCardTrack.bindRoot(into.invoke(PersistentArrayMap.EMPTY, map.invoke(entryFn, seats)));
            IPersistentMap sourceSpan = RT.mapUniqueKeys(Keyword.intern(null, "start-line"), 72, Keyword.intern(null, "start-column"), 2, Keyword.intern(null, "end-line"), 84, Keyword.intern(null, "end-column"), 19);
            throwCardTrack.setMeta(RT.mapUniqueKeys(Keyword.intern(null, "source-span"), sourceSpan, Keyword.intern(null, "column"), 2, Keyword.intern(null, "line"), 72, Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/game/game_perform/pos_fx.clj"));
        }
    }
}

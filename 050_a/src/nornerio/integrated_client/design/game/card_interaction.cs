/*
 * Turns card swipe selection and collapsible card areas into returned transaction maps rather than
 * changing state directly: each result carries a :db-tx vector of db operations and may add
 * :events or follow-up :hyperlink entries. The swipe handler registered on open-hyperlink reads
 * the stored swipe session from the env's db-kv. It then starts a session through start-swipe,
 * records a newly hit card through toggle-hit, returns nil, or clears the session when the drag
 * stops. The area-toggle handler writes a flag under :game-influence-move. On expand it attaches a
 * timer link that carries a collapse link; on collapse it attaches a timer-closer link. The
 * remaining getters and selectors read the selection list, the drag state and db-kv itself back
 * out of an env. The eval classes bind these functions to vars and add the handlers to the
 * multimethod, and the swipe handler resolves the vars only when it is called, so they must be
 * bound before a swipe link is opened.
 */
#pragma warning disable 109
using clojure.lang;
using Magic;

/// <summary>
/// Builds the transaction for the first frame of a swipe: it creates the session, and the anchor
/// card counts as the first selected card.
/// </summary>
public class StartSwipeFunction : AFunction {
    /// <summary>
    /// Keywords are interned once in the static constructor and shared by every call. The two keys
    /// in the card-interaction namespace, the session and the selection, are the same keys the
    /// handler and getters read, so writes and reads line up.
    /// </summary>
    internal static Keyword LastHitIdKey;
    internal static Keyword CardSelectionKey;
    internal static Keyword EventsKey;
    internal static Keyword RawAreaIdKey;
    internal static Keyword AreaIdKey;
    internal static Keyword CardIdKey;
    internal static Keyword AnchorIdKey;
    internal static Keyword DbAssocKey;
    internal static Keyword DbAppendInKey;
    internal static Keyword DbTxKey;
    internal static Keyword CardSwipeSessionKey;
    /// <summary>
    /// Only the var is held here; its root is read on each call, so the event placed in :events is
    /// whatever the var is bound to at that moment.
    /// </summary>
    internal static Var SwipeSelectEventVar;
    static StartSwipeFunction() {
        LastHitIdKey = Keyword.intern(null, "last-hit-id");
        CardSelectionKey = Keyword.intern("nornerio.integrated-client.design.game.card-interaction", "card-selection");
        EventsKey = Keyword.intern(null, "events");
        RawAreaIdKey = Keyword.intern(null, "raw-area-id");
        AreaIdKey = Keyword.intern(null, "area-id");
        CardIdKey = Keyword.intern(null, "card-id");
        AnchorIdKey = Keyword.intern(null, "anchor-id");
        DbAssocKey = Keyword.intern("db", "assoc");
        DbAppendInKey = Keyword.intern("db", "append-in");
        DbTxKey = Keyword.intern(null, "db-tx");
        CardSwipeSessionKey = Keyword.intern("nornerio.integrated-client.design.game.card-interaction", "card-swipe-session");
        SwipeSelectEventVar = RT.var("nornerio.integrated-client.design.game.card-interaction", "swipe-select-event");
    }
    /// <summary>
    /// Example: with anchor_id 5 and card_entity {5 {:raw-area-id :a}}, the session is {:anchor-id
    /// 5 :area-id :a :last-hit-id 5}. The tx assocs that session under the session key and appends
    /// {:card-id 5} at the path [card-selection].
    /// </summary>
    public override APersistentMap invokeTyped(object card_entity, object anchor_id) {
        // card_entity is looked up by id. If the anchor is missing this gives nil, the keyword
        // lookup below also gives nil, and the session is still created with a nil area-id.
        object anchor_card = RT.get(card_entity, anchor_id);
        object area_id = ((IFn)RawAreaIdKey).invoke(anchor_card);
        // last-hit-id starts as the anchor, so when the raycast keeps reporting the anchor on
        // later frames the handler sees an equal id and does not append it a second time.
        APersistentMap session = (APersistentMap)RT.mapUniqueKeys(AnchorIdKey, anchor_id, AreaIdKey, area_id, LastHitIdKey, anchor_id);
        // The inner vector [CardSelectionKey] is the key path for append-in, and the map {:card-id
        // id} is the item appended; toggle-hit emits the same shape.
        return (APersistentMap)RT.mapUniqueKeys(DbTxKey, RT.vector(RT.vector(DbAssocKey, CardSwipeSessionKey, session), RT.vector(DbAppendInKey, RT.vector(CardSelectionKey), RT.mapUniqueKeys(CardIdKey, anchor_id))), EventsKey, RT.vector(SwipeSelectEventVar.getRawRoot()));
    }
    /// <summary>
    /// Untyped calls go through invokeTyped so both entry points share one body.
    /// </summary>
    public override object invoke(object card_entity, object anchor_id) {
        return invokeTyped(card_entity, anchor_id);
    }
    /// <summary>
    /// Only two arguments are accepted, which matches the two-element arglists set on the var.
    /// </summary>
    public override bool HasArity(int arity) {
        if (2 != arity) {
            return false;
        }
        return true;
    }
}

namespace nornerio.integrated_client.design.game {
    public static class card_interaction_expr_7 {
        public static void eval() {
            // The swipe handler calls this function through the var's root, so the var has to be
            // bound here before any swipe link is opened.
            Var var = RT.var("nornerio.integrated-client.design.game.card-interaction", "start-swipe");
            var.bindRoot(new StartSwipeFunction());
            // Metadata marks the var private and records its arglists and doc string, so tools and
            // Clojure code see it like a defn.
            var.setMeta((IPersistentMap)RT.mapUniqueKeys(Keyword.intern(null, "private"), Constants.True, Keyword.intern(null, "arglists"), PersistentList.create(new object[] { RT.vector(Symbol.intern(null, "card-entity"), Symbol.intern(null, "anchor-id")) } ), Keyword.intern(null, "doc"), "会话首帧：按 anchor 翻一次，初始化 session（last-hit = anchor）。", Keyword.intern(null, "source-span"), RT.mapUniqueKeys(Keyword.intern(null, "start-line"), (object)66, Keyword.intern(null, "start-column"), (object)2, Keyword.intern(null, "end-line"), (object)76, Keyword.intern(null, "end-column"), (object)37), Keyword.intern(null, "column"), (object)2, Keyword.intern(null, "line"), (object)66, Keyword.intern(null, "file"), @"/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/game/card_interaction.clj"));
        }
    }

    public static class card_interaction_expr_8 {
        public static void eval() {
        }
    }
}

/// <summary>
/// Builds the transaction for a newly hit card in an existing session: it moves last-hit-id and
/// appends one selection entry.
/// </summary>
public class ToggleHitFunction : AFunction {
    internal static Keyword LastHitIdKey;
    internal static Keyword CardSelectionKey;
    internal static Keyword EventsKey;
    internal static Keyword CardIdKey;
    internal static Keyword DbAssocKey;
    internal static Keyword DbAppendInKey;
    internal static Keyword DbTxKey;
    internal static Keyword CardSwipeSessionKey;
    /// <summary>
    /// assoc is taken from the clojure.core var's root at call time.
    /// </summary>
    internal static Var AssocVar;
    internal static Var SwipeSelectEventVar;
    static ToggleHitFunction() {
        LastHitIdKey = Keyword.intern(null, "last-hit-id");
        CardSelectionKey = Keyword.intern("nornerio.integrated-client.design.game.card-interaction", "card-selection");
        EventsKey = Keyword.intern(null, "events");
        CardIdKey = Keyword.intern(null, "card-id");
        DbAssocKey = Keyword.intern("db", "assoc");
        DbAppendInKey = Keyword.intern("db", "append-in");
        DbTxKey = Keyword.intern(null, "db-tx");
        CardSwipeSessionKey = Keyword.intern("nornerio.integrated-client.design.game.card-interaction", "card-swipe-session");
        AssocVar = RT.var("clojure.core", "assoc");
        SwipeSelectEventVar = RT.var("nornerio.integrated-client.design.game.card-interaction", "swipe-select-event");
    }
    /// <summary>
    /// Example: session {:anchor-id 5 :area-id :a :last-hit-id 5} with hit_id 7 becomes {...
    /// :last-hit-id 7}, and {:card-id 7} is appended. Anchor and area are carried over unchanged.
    /// </summary>
    public override APersistentMap invokeTyped(object session, object hit_id) {
        // assoc returns a new persistent map; the session object that was passed in is not
        // modified.
        object updated_session = ((IFn)AssocVar.getRawRoot()).invoke(session, (object)LastHitIdKey, hit_id);
        // The whole updated session is written back under the session key, so the next frame
        // compares hits against the new last-hit-id.
        return (APersistentMap)RT.mapUniqueKeys(DbTxKey, RT.vector(RT.vector(DbAssocKey, CardSwipeSessionKey, updated_session), RT.vector(DbAppendInKey, RT.vector(CardSelectionKey), RT.mapUniqueKeys(CardIdKey, hit_id))), EventsKey, RT.vector(SwipeSelectEventVar.getRawRoot()));
    }
    public override object invoke(object session, object hit_id) {
        return invokeTyped(session, hit_id);
    }
    public override bool HasArity(int arity) {
        if (2 != arity) {
            return false;
        }
        return true;
    }
}

namespace nornerio.integrated_client.design.game {
    public static class card_interaction_expr_9 {
        public static void eval() {
            Var var = RT.var("nornerio.integrated-client.design.game.card-interaction", "toggle-hit");
            // The handler calls toggle-hit through this var's root, so it must be bound before a
            // swipe continues past its first frame.
            var.bindRoot(new ToggleHitFunction());
            var.setMeta((IPersistentMap)RT.mapUniqueKeys(Keyword.intern(null, "private"), Constants.True, Keyword.intern(null, "arglists"), PersistentList.create(new object[] { RT.vector(Symbol.intern(null, "session"), Symbol.intern(null, "hit-id")) } ), Keyword.intern(null, "doc"), "新命中牌：翻一次（append 一次 selection），更新 session.last-hit-id。", Keyword.intern(null, "source-span"), RT.mapUniqueKeys(Keyword.intern(null, "start-line"), (object)89, Keyword.intern(null, "start-column"), (object)2, Keyword.intern(null, "end-line"), (object)95, Keyword.intern(null, "end-column"), (object)37), Keyword.intern(null, "column"), (object)2, Keyword.intern(null, "line"), (object)89, Keyword.intern(null, "file"), @"/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/game/card_interaction.clj"));
        }
    }

    public static class card_interaction_expr_10 {
        public static void eval() {
        }
    }
}

/// <summary>
/// Handles the card-swipe-selector hyperlink type on each drag frame and picks one of four outcomes
/// from the drag-stop flag, the stored session and the raycast hit.
/// </summary>
public class CardSwipeSelectorHandler : AFunction {
    internal static Keyword DbKvKey;
    internal static Keyword LastHitIdKey;
    internal static Keyword ElseKey;
    internal static Keyword CardIdKey;
    internal static Keyword CardKey;
    internal static Keyword DbAssocKey;
    internal static Keyword IdKey;
    internal static Keyword CardEntityKey;
    internal static Keyword HyperlinkKey;
    internal static Keyword DragStopKey;
    internal static Keyword RaycastHitKey;
    internal static Keyword DbTxKey;
    internal static Keyword CardSwipeSessionKey;
    /// <summary>
    /// These vars are dereferenced inside invoke rather than here, so rebinding start-swipe or
    /// toggle-hit takes effect on the next frame.
    /// </summary>
    internal static Var ToggleHitVar;
    internal static Var SeqVar;
    internal static Var EqualsVar;
    internal static Var SeqPredicateVar;
    internal static Var StartSwipeVar;
    static CardSwipeSelectorHandler() {
        DbKvKey = Keyword.intern(null, "db-kv");
        LastHitIdKey = Keyword.intern(null, "last-hit-id");
        ElseKey = Keyword.intern(null, "else");
        CardIdKey = Keyword.intern(null, "card-id");
        CardKey = Keyword.intern(null, "card");
        DbAssocKey = Keyword.intern("db", "assoc");
        IdKey = Keyword.intern(null, "id");
        CardEntityKey = Keyword.intern("design", "card-entity");
        HyperlinkKey = Keyword.intern(null, "hyperlink");
        DragStopKey = Keyword.intern("drag", "stop?");
        RaycastHitKey = Keyword.intern("drag", "raycast-hit");
        DbTxKey = Keyword.intern(null, "db-tx");
        CardSwipeSessionKey = Keyword.intern("nornerio.integrated-client.design.game.card-interaction", "card-swipe-session");
        ToggleHitVar = RT.var("nornerio.integrated-client.design.game.card-interaction", "toggle-hit");
        SeqVar = RT.var("clojure.core", "seq");
        EqualsVar = RT.var("clojure.core", "=");
        SeqPredicateVar = RT.var("clojure.core", "seq?");
        StartSwipeVar = RT.var("nornerio.integrated-client.design.game.card-interaction", "start-swipe");
    }
    /// <summary>
    /// env must supply db-kv and the card entity, and payload must carry the hyperlink map with
    /// :card-id, :drag/stop? and :drag/raycast-hit.
    /// </summary>
    public override object invoke(object env, object payload) {
        object env_map = env;
        object env_is_seq = ((IFn)SeqPredicateVar.getRawRoot()).invoke(env_map);
        // A seq argument, such as keyword-style key/value pairs, is turned into a hash map so the
        // key lookups below work; a map is passed through unchanged.
        env_map = (env_is_seq is bool ? (bool)env_is_seq : env_is_seq != null) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((object)(ISeq)env_map)) : env_map;
        object db_kv = RT.get(env_map, (object)DbKvKey);
        object payload_map = payload;
        object payload_is_seq = ((IFn)SeqPredicateVar.getRawRoot()).invoke(payload_map);
        // The payload gets the same treatment as env, because it too may arrive as a seq of pairs.
        payload_map = (payload_is_seq is bool ? (bool)payload_is_seq : payload_is_seq != null) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((object)(ISeq)payload_map)) : payload_map;
        object hyperlink = RT.get(payload_map, (object)HyperlinkKey);
        object hyperlink_is_seq = ((IFn)SeqPredicateVar.getRawRoot()).invoke(hyperlink);
        // The nested hyperlink value is normalized as well before its three fields are read.
        hyperlink = (hyperlink_is_seq is bool ? (bool)hyperlink_is_seq : hyperlink_is_seq != null) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((object)(ISeq)hyperlink)) : hyperlink;
        object anchor_id = RT.get(hyperlink, (object)CardIdKey);
        object drag_stop = RT.get(hyperlink, (object)DragStopKey);
        object raycast_hit = RT.get(hyperlink, (object)RaycastHitKey);
        // The hit id comes from (:id (:card raycast-hit)). A nil raycast hit or a hit without a
        // card yields nil, which the continuing-swipe branch treats as nothing hit.
        object hit_id = ((IFn)IdKey).invoke((object)((IFn)CardKey).invoke(raycast_hit));
        // db_kv is called as a function with the session key, so it must be callable. A nil result
        // means no swipe is in progress.
        object session = ((IFn)db_kv).invoke((object)CardSwipeSessionKey);
        object result;
        // Clojure truthiness applies here: only nil and false count as not stopped.
        if (!(drag_stop is bool ? (bool)drag_stop : drag_stop != null)) {
            // Session present: this is a later frame of a swipe that has already started.
            if (!Util.identical((object)session, (object)null)) {
                bool no_hit = Util.identical((object)hit_id, (object)null);
                // A nil hit short-circuits to true without comparing. Otherwise hit_id is compared
                // with the session's last-hit-id using clojure.core/=.
                object same_or_none = no_hit ? (object)Constants.True : (object)((IFn)EqualsVar.getRawRoot()).invoke(hit_id, (object)((IFn)LastHitIdKey).invoke(session));
                // Example: with last-hit-id 7, hit 7 or no hit returns nil and nothing is written;
                // hit 9 calls toggle-hit. Going back to 7 afterwards appends 7 again, because only
                // the last hit is compared.
                result = (same_or_none is bool ? (bool)same_or_none : same_or_none != null) ? (object)null : (object)((IFn)ToggleHitVar.getRawRoot()).invoke(session, hit_id);
            } else {
                // On the first frame the anchor id from the hyperlink is selected and the raycast
                // hit is ignored. The card entity is read from the normalized env under
                // :design/card-entity.
                result = ((IFn)StartSwipeVar.getRawRoot()).invoke((object)((IFn)CardEntityKey).invoke((object)env_map), anchor_id);
            }
        } else {
            // A stopped drag sets the session to nil so the next swipe starts fresh. The selection
            // list is left as it is, no events are emitted, and this branch runs even if no
            // session existed.
            result = RT.mapUniqueKeys(DbTxKey, RT.vector(RT.vector(DbAssocKey, CardSwipeSessionKey, null)));
        }
        return result;
    }
    /// <summary>
    /// Accepts exactly two arguments, env and payload, which is the calling shape open-hyperlink
    /// uses here.
    /// </summary>
    public override bool HasArity(int arity) {
        if (2 != arity) {
            return false;
        }
        return true;
    }
}

namespace nornerio.integrated_client.design.game {
    public static class card_interaction_expr_11 {
        /// <summary>
        /// The var's root must already be a MultiFn or the cast throws. After this call, hyperlinks
        /// whose dispatch value is card-swipe-selector are routed to the handler.
        /// </summary>
        public static void eval() {
            ((MultiFn)(RT.var("nornerio.hyperlink", "open-hyperlink").getRawRoot())).addMethod((object)Keyword.intern("hyperlink.type", "card-swipe-selector"), (IFn)new CardSwipeSelectorHandler());
        }
    }

    public static class card_interaction_expr_12 {
        public static void eval() {
        }
    }
}

/// <summary>
/// Handles the card-area-toggle hyperlink type: it writes an expanded flag and emits a refresh-card
/// event, plus one follow-up hyperlink whose kind depends on the direction.
/// </summary>
public class CardAreaToggleHandler : AFunction {
    internal static Keyword HyperlinkTypeKey;
    internal static Keyword EventIdKey;
    internal static Keyword CardAreaToggleKey;
    internal static Keyword TimerKey;
    internal static Keyword GameInfluenceMoveKey;
    internal static Keyword CollapseKey;
    internal static Keyword TimerIdKey;
    internal static Keyword EventsKey;
    internal static Keyword DbAssocInKey;
    internal static Keyword HyperlinkKey;
    internal static Keyword DbTxKey;
    internal static Keyword TimerCloserKey;
    internal static Keyword DbKeyKey;
    internal static Keyword DelayKey;
    internal static Keyword RefreshCardKey;
    internal static Var NotVar;
    internal static Var AssocVar;
    internal static Var SeqVar;
    internal static Var SeqPredicateVar;
    static CardAreaToggleHandler() {
        HyperlinkTypeKey = Keyword.intern("hyperlink", "type");
        EventIdKey = Keyword.intern(null, "event-id");
        CardAreaToggleKey = Keyword.intern("hyperlink.type", "card-area-toggle");
        TimerKey = Keyword.intern("hyperlink.type", "timer");
        GameInfluenceMoveKey = Keyword.intern(null, "game-influence-move");
        CollapseKey = Keyword.intern(null, "collapse?");
        TimerIdKey = Keyword.intern(null, "timer-id");
        EventsKey = Keyword.intern(null, "events");
        DbAssocInKey = Keyword.intern("db", "assoc-in");
        HyperlinkKey = Keyword.intern(null, "hyperlink");
        DbTxKey = Keyword.intern(null, "db-tx");
        TimerCloserKey = Keyword.intern("hyperlink.type", "timer-closer");
        DbKeyKey = Keyword.intern(null, "db-key");
        DelayKey = Keyword.intern(null, "delay");
        RefreshCardKey = Keyword.intern("event-id", "refresh-card");
        NotVar = RT.var("clojure.core", "not");
        AssocVar = RT.var("clojure.core", "assoc");
        SeqVar = RT.var("clojure.core", "seq");
        SeqPredicateVar = RT.var("clojure.core", "seq?");
    }
    /// <summary>
    /// The env argument is ignored; everything comes from the payload's hyperlink map.
    /// </summary>
    public override object invoke(object _, object payload) {
        object payload_map = payload;
        object payload_is_seq = ((IFn)SeqPredicateVar.getRawRoot()).invoke(payload_map);
        // A payload given as a seq of pairs is turned into a map before :hyperlink is read.
        payload_map = (payload_is_seq is bool ? (bool)payload_is_seq : payload_is_seq != null) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((object)(ISeq)payload_map)) : payload_map;
        object hyperlink = RT.get(payload_map, (object)HyperlinkKey);
        object hyperlink_is_seq = ((IFn)SeqPredicateVar.getRawRoot()).invoke(hyperlink);
        // The nested hyperlink is normalized the same way before its fields are read.
        hyperlink = (hyperlink_is_seq is bool ? (bool)hyperlink_is_seq : hyperlink_is_seq != null) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((object)(ISeq)hyperlink)) : hyperlink;
        object db_key = RT.get(hyperlink, (object)DbKeyKey);
        object timer_id = RT.get(hyperlink, (object)TimerIdKey);
        object delay = RT.get(hyperlink, (object)DelayKey);
        // A missing or nil :collapse? counts as expand. Links built from the config vars below
        // carry no :collapse?, so opening one expands the area.
        object collapse = RT.get(hyperlink, (object)CollapseKey);
        bool expand = !(collapse is bool ? (bool)collapse : collapse != null);
        // The flag is written at [:game-influence-move db-key] as true or false, and the
        // refresh-card event is emitted in both directions.
        object result = RT.mapUniqueKeys(DbTxKey, RT.vector(RT.vector(DbAssocInKey, RT.vector(GameInfluenceMoveKey, db_key), expand ? (object)Constants.True : (object)Constants.False)), EventsKey, RT.vector(RT.mapUniqueKeys(EventIdKey, RefreshCardKey)));
        // Expanding attaches a timer link with the same delay and timer-id. Its nested
        // card-area-toggle link has :collapse? true, so if that nested link is opened it takes the
        // collapse branch.
        object with_timer = expand ? (object)((IFn)AssocVar.getRawRoot()).invoke((object)result, (object)HyperlinkKey, (object)RT.vector(RT.mapUniqueKeys(HyperlinkTypeKey, TimerKey, DelayKey, delay, TimerIdKey, timer_id, HyperlinkKey, RT.vector(RT.mapUniqueKeys(HyperlinkTypeKey, CardAreaToggleKey, DbKeyKey, db_key, TimerIdKey, timer_id, DelayKey, delay, CollapseKey, Constants.True))))) : result;
        // Collapsing attaches a timer-closer link for the same timer-id instead. Exactly one
        // :hyperlink entry is set, because the two branches test opposite values of expand.
        return !expand ? (object)((IFn)AssocVar.getRawRoot()).invoke(with_timer, (object)HyperlinkKey, (object)RT.vector(RT.mapUniqueKeys(HyperlinkTypeKey, TimerCloserKey, TimerIdKey, timer_id))) : with_timer;
    }
    /// <summary>
    /// Accepts exactly two arguments, matching the open-hyperlink calling shape.
    /// </summary>
    public override bool HasArity(int arity) {
        if (2 != arity) {
            return false;
        }
        return true;
    }
}

namespace nornerio.integrated_client.design.game {
    public static class card_interaction_expr_13 {
        public static void eval() {
            ((MultiFn)(RT.var("nornerio.hyperlink", "open-hyperlink").getRawRoot())).addMethod((object)Keyword.intern("hyperlink.type", "card-area-toggle"), (IFn)new CardAreaToggleHandler());
        }
    }

    public static class card_interaction_expr_14 {
        public static void eval() {
            // Binds a ready-made card-area-toggle link for the score area: db-key
            // :score-expanded?, its own timer-id, and 3000 under :delay.
            Var var = RT.var("nornerio.integrated-client.design.game.card-interaction", "score-area-toggle-cfg");
            // Example: opening this link makes the tx set [:game-influence-move :score-expanded?]
            // to true and attaches a timer with delay 3000. The nested link with :collapse? true
            // later writes false and closes timer-id/score-area-collapse.
            var.bindRoot(RT.mapUniqueKeys(Keyword.intern("hyperlink", "type"), Keyword.intern("hyperlink.type", "card-area-toggle"), Keyword.intern(null, "db-key"), Keyword.intern(null, "score-expanded?"), Keyword.intern(null, "timer-id"), Keyword.intern("timer-id", "score-area-collapse"), Keyword.intern(null, "delay"), (object)3000L));
            var.setMeta((IPersistentMap)RT.mapUniqueKeys(Keyword.intern(null, "source-span"), RT.mapUniqueKeys(Keyword.intern(null, "start-line"), (object)208, Keyword.intern(null, "start-column"), (object)2, Keyword.intern(null, "end-line"), (object)212, Keyword.intern(null, "end-column"), (object)26), Keyword.intern(null, "column"), (object)2, Keyword.intern(null, "line"), (object)208, Keyword.intern(null, "file"), @"/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/game/card_interaction.clj"));
        }
    }

    public static class card_interaction_expr_15 {
        public static void eval() {
            // Same shape for the bottom area, with db-key :bottom-expanded?, its own timer-id and
            // 30000 under :delay.
            Var var = RT.var("nornerio.integrated-client.design.game.card-interaction", "bottom-area-toggle-cfg");
            var.bindRoot(RT.mapUniqueKeys(Keyword.intern("hyperlink", "type"), Keyword.intern("hyperlink.type", "card-area-toggle"), Keyword.intern(null, "db-key"), Keyword.intern(null, "bottom-expanded?"), Keyword.intern(null, "timer-id"), Keyword.intern("timer-id", "bottom-area-collapse"), Keyword.intern(null, "delay"), (object)30000L));
            var.setMeta((IPersistentMap)RT.mapUniqueKeys(Keyword.intern(null, "source-span"), RT.mapUniqueKeys(Keyword.intern(null, "start-line"), (object)214, Keyword.intern(null, "start-column"), (object)2, Keyword.intern(null, "end-line"), (object)218, Keyword.intern(null, "end-column"), (object)27), Keyword.intern(null, "column"), (object)2, Keyword.intern(null, "line"), (object)214, Keyword.intern(null, "file"), @"/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/game/card_interaction.clj"));
        }
    }

    public static class card_interaction_expr_16 {
        public static void eval() {
        }
    }
}

/// <summary>
/// Returns the stored card selection, the list that start-swipe and toggle-hit append to, by
/// calling db-kv with the selection key.
/// </summary>
public class CardSelectionGetter : AFunction {
    internal static Keyword DbKvKey;
    internal static Keyword CardSelectionKey;
    static CardSelectionGetter() {
        DbKvKey = Keyword.intern(null, "db-kv");
        CardSelectionKey = Keyword.intern("nornerio.integrated-client.design.game.card-interaction", "card-selection");
    }
    /// <summary>
    /// env is used as a map directly, with no seq normalization. The second argument is ignored,
    /// and db-kv must be callable.
    /// </summary>
    public override object invoke(object env, object _) {
        object db_kv = RT.get(env, (object)DbKvKey);
        return ((IFn)db_kv).invoke((object)CardSelectionKey);
    }
    public override bool HasArity(int arity) {
        if (2 != arity) {
            return false;
        }
        return true;
    }
}

/// <summary>
/// Reads db-kv from env and wraps it in a one-element vector; the vector holds nil if env has no
/// db-kv.
/// </summary>
public class DbKvListSelector : AFunction {
    internal static Keyword DbKvKey;
    internal static Var SeqVar;
    internal static Var SeqPredicateVar;
    static DbKvListSelector() {
        DbKvKey = Keyword.intern(null, "db-kv");
        SeqVar = RT.var("clojure.core", "seq");
        SeqPredicateVar = RT.var("clojure.core", "seq?");
    }
    public override APersistentVector invokeTyped(object env) {
        object env_map = env;
        object is_seq = ((IFn)SeqPredicateVar.getRawRoot()).invoke(env_map);
        // A seq env is converted to a map first, as in the handlers.
        env_map = (is_seq is bool ? (bool)is_seq : is_seq != null) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((object)(ISeq)env_map)) : env_map;
        object db_kv = RT.get(env_map, (object)DbKvKey);
        return (APersistentVector)RT.vector(db_kv);
    }
    public override object invoke(object env) {
        return invokeTyped(env);
    }
    public override bool HasArity(int arity) {
        if (1 != arity) {
            return false;
        }
        return true;
    }
}

/// <summary>
/// Reads the stored selection and passes it through card-selected-ids, whose root is read at call
/// time, and returns that result.
/// </summary>
public class CardSelectedIdsSelector : AFunction {
    internal static Keyword DbKvKey;
    internal static Keyword CardSelectionKey;
    internal static Var CardSelectedIdsVar;
    static CardSelectedIdsSelector() {
        DbKvKey = Keyword.intern(null, "db-kv");
        CardSelectionKey = Keyword.intern("nornerio.integrated-client.design.game.card-interaction", "card-selection");
        CardSelectedIdsVar = RT.var("nornerio.integrated-client.design.game.card-interaction", "card-selected-ids");
    }
    public override object invoke(object env, object _) {
        object db_kv = RT.get(env, (object)DbKvKey);
        // If no selection is stored, card-selected-ids receives nil.
        return ((IFn)CardSelectedIdsVar.getRawRoot()).invoke((object)((IFn)db_kv).invoke((object)CardSelectionKey));
    }
    public override bool HasArity(int arity) {
        if (2 != arity) {
            return false;
        }
        return true;
    }
}

/// <summary>
/// Normalizes env, then returns [db-kv] as a one-element vector.
/// </summary>
public class DbKvSeqSelector : AFunction {
    internal static Keyword DbKvKey;
    internal static Var SeqVar;
    internal static Var SeqPredicateVar;
    static DbKvSeqSelector() {
        DbKvKey = Keyword.intern(null, "db-kv");
        SeqVar = RT.var("clojure.core", "seq");
        SeqPredicateVar = RT.var("clojure.core", "seq?");
    }
    public override APersistentVector invokeTyped(object env) {
        object env_map = env;
        object is_seq = ((IFn)SeqPredicateVar.getRawRoot()).invoke(env_map);
        env_map = (is_seq is bool ? (bool)is_seq : is_seq != null) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((object)(ISeq)env_map)) : env_map;
        object db_kv = RT.get(env_map, (object)DbKvKey);
        return (APersistentVector)RT.vector(db_kv);
    }
    public override object invoke(object env) {
        return invokeTyped(env);
    }
    public override bool HasArity(int arity) {
        if (1 != arity) {
            return false;
        }
        return true;
    }
}

/// <summary>
/// Returns the value stored under the card-drag key in db-kv; the second argument is ignored.
/// </summary>
public class CardDragSelector : AFunction {
    internal static Keyword DbKvKey;
    internal static Keyword CardDragKey;
    static CardDragSelector() {
        DbKvKey = Keyword.intern(null, "db-kv");
        CardDragKey = Keyword.intern("nornerio.integrated-client.design.game.card-interaction", "card-drag");
    }
    public override object invoke(object env, object _) {
        object db_kv = RT.get(env, (object)DbKvKey);
        // db-kv must be callable; a missing key gives whatever db-kv returns for an absent key.
        return ((IFn)db_kv).invoke((object)CardDragKey);
    }
    public override bool HasArity(int arity) {
        if (2 != arity) {
            return false;
        }
        return true;
    }
}

/// <summary>
/// Normalizes a seq env into a map, then returns db-kv wrapped in a one-element vector.
/// </summary>
public class DbKvTupleSelector : AFunction {
    internal static Keyword DbKvKey;
    internal static Var SeqVar;
    internal static Var SeqPredicateVar;
    static DbKvTupleSelector() {
        DbKvKey = Keyword.intern(null, "db-kv");
        SeqVar = RT.var("clojure.core", "seq");
        SeqPredicateVar = RT.var("clojure.core", "seq?");
    }
    public override APersistentVector invokeTyped(object env) {
        object env_map = env;
        object is_seq = ((IFn)SeqPredicateVar.getRawRoot()).invoke(env_map);
        env_map = (is_seq is bool ? (bool)is_seq : is_seq != null) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((object)(ISeq)env_map)) : env_map;
        object db_kv = RT.get(env_map, (object)DbKvKey);
        return (APersistentVector)RT.vector(db_kv);
    }
    public override object invoke(object env) {
        return invokeTyped(env);
    }
    public override bool HasArity(int arity) {
        if (1 != arity) {
            return false;
        }
        return true;
    }
}

/// <summary>
/// Reads the card-drag value from db-kv and returns the result of passing it to card-dragging.
/// </summary>
public class CardDraggingSelector : AFunction {
    internal static Keyword DbKvKey;
    internal static Keyword CardDragKey;
    internal static Var CardDraggingVar;
    static CardDraggingSelector() {
        DbKvKey = Keyword.intern(null, "db-kv");
        CardDragKey = Keyword.intern("nornerio.integrated-client.design.game.card-interaction", "card-drag");
        CardDraggingVar = RT.var("nornerio.integrated-client.design.game.card-interaction", "card-dragging");
    }
    public override object invoke(object env, object _) {
        object db_kv = RT.get(env, (object)DbKvKey);
        // card-dragging is resolved through its var on each call, so it must be bound before this
        // runs.
        return ((IFn)CardDraggingVar.getRawRoot()).invoke((object)((IFn)db_kv).invoke((object)CardDragKey));
    }
    public override bool HasArity(int arity) {
        if (2 != arity) {
            return false;
        }
        return true;
    }
}

/*
 * Chooses the hyperlink to show after a queue sync event. The design context and the event may
 * each come as maps or as key/value seqs, and AsMap turns both into maps. A truthy :sync-result,
 * or the reason :user-in-game-now, gives nil. Every other path returns a map under :hyperlink.
 * Each of those maps includes a message-box link built from the context's
 * :design/f-sync-event->user-msg function. For :balance-not-enough, RecordFieldGetter resolves
 * fields through :design/game-field-map. Then field-min-wuxing from the sync-after-queue namespace
 * picks the field with the lowest value.
 */
using Clojure = clojure.lang;

public class FieldMinWuxingSelector : Clojure.AFunction {
    internal static Clojure.Keyword BridgeViewIdKey;
    internal static Clojure.Keyword BridgeViewLinkType;
    internal static Clojure.Keyword HyperlinkTypeKey;
    internal static Clojure.Keyword BalanceNotEnoughKey;
    internal static Clojure.Keyword SyncDataKey;
    internal static Clojure.Keyword SyncEventToUserMsgKey;
    internal static Clojure.Keyword FieldIdsKey;
    internal static Clojure.Keyword RechargeGuideKey;
    internal static Clojure.Keyword ShowSelectionKey;
    internal static Clojure.Keyword FieldKey;
    internal static Clojure.Keyword FromEffectKey;
    internal static Clojure.Keyword ShowFieldKey;
    internal static Clojure.Keyword SyncResultKey;
    internal static Clojure.Keyword ReasonKey;
    internal static Clojure.Keyword UserInGameNowKey;
    internal static Clojure.Keyword HyperlinkKey;
    internal static Clojure.Keyword NoFieldKey;
    internal static Clojure.Keyword GameFieldMapKey;
    internal static Clojure.Keyword OnInvalidGuideKey;
    internal static Clojure.Keyword GameEntranceKey;
    internal static Clojure.Keyword MessageKey;
    internal static Clojure.Keyword MessageBoxKey;
    internal static Clojure.Keyword FieldIdKey;
    internal static Clojure.Var MinKeyVar;
    internal static Clojure.Var IsSeqVar;
    internal static Clojure.Var MapVar;
    internal static Clojure.Var ApplyVar;
    internal static Clojure.Var SeqVar;
    internal static Clojure.Var FieldMinWuxingVar;

    static FieldMinWuxingSelector() {

        BridgeViewIdKey = ((Clojure.Keyword)(Clojure.Keyword.intern(null, "bridge-view-id")));
        BridgeViewLinkType = ((Clojure.Keyword)(Clojure.Keyword.intern("hyperlink.type", "bridge-view")));
        HyperlinkTypeKey = ((Clojure.Keyword)(Clojure.Keyword.intern("hyperlink", "type")));
        BalanceNotEnoughKey = ((Clojure.Keyword)(Clojure.Keyword.intern(null, "balance-not-enough")));
        SyncDataKey = ((Clojure.Keyword)(Clojure.Keyword.intern(null, "sync-data")));
        SyncEventToUserMsgKey = ((Clojure.Keyword)(Clojure.Keyword.intern("design", "f-sync-event->user-msg")));
        FieldIdsKey = ((Clojure.Keyword)(Clojure.Keyword.intern("field", "ids")));
        RechargeGuideKey = ((Clojure.Keyword)(Clojure.Keyword.intern("bridge-view-id", "recharge-guide")));
        ShowSelectionKey = ((Clojure.Keyword)(Clojure.Keyword.intern(null, "show-selection")));
        FieldKey = ((Clojure.Keyword)(Clojure.Keyword.intern(null, "field")));
        FromEffectKey = ((Clojure.Keyword)(Clojure.Keyword.intern(null, "from-effect")));
        ShowFieldKey = ((Clojure.Keyword)(Clojure.Keyword.intern(null, "show-field")));
        SyncResultKey = ((Clojure.Keyword)(Clojure.Keyword.intern(null, "sync-result")));
        ReasonKey = ((Clojure.Keyword)(Clojure.Keyword.intern(null, "reason")));
        UserInGameNowKey = ((Clojure.Keyword)(Clojure.Keyword.intern(null, "user-in-game-now")));
        HyperlinkKey = ((Clojure.Keyword)(Clojure.Keyword.intern(null, "hyperlink")));
        NoFieldKey = ((Clojure.Keyword)(Clojure.Keyword.intern(null, "no-field")));
        GameFieldMapKey = ((Clojure.Keyword)(Clojure.Keyword.intern("design", "game-field-map")));
        OnInvalidGuideKey = ((Clojure.Keyword)(Clojure.Keyword.intern(null, "on-invalid-guide")));
        GameEntranceKey = ((Clojure.Keyword)(Clojure.Keyword.intern("bridge-view-id", "game-entrance")));
        MessageKey = ((Clojure.Keyword)(Clojure.Keyword.intern(null, "message")));
        MessageBoxKey = ((Clojure.Keyword)(Clojure.Keyword.intern("bridge-view-id", "message-box")));
        FieldIdKey = ((Clojure.Keyword)(Clojure.Keyword.intern("field", "id")));
        MinKeyVar = ((Clojure.Var)Clojure.RT.var("clojure.core", "min-key"));
        IsSeqVar = ((Clojure.Var)Clojure.RT.var("clojure.core", "seq?"));
        MapVar = ((Clojure.Var)Clojure.RT.var("clojure.core", "map"));
        ApplyVar = ((Clojure.Var)Clojure.RT.var("clojure.core", "apply"));
        SeqVar = ((Clojure.Var)Clojure.RT.var("clojure.core", "seq"));
        // Used only as the key function for min-key when a recharge field is picked.
        FieldMinWuxingVar = ((Clojure.Var)Clojure.RT.var("nornerio.integrated-client.design.game.sync-after-queue", "field-min-wuxing"));
    }

    public FieldMinWuxingSelector() {
    }
    /// <summary>
    /// Follows Clojure truthiness: only nil and false are falsy. 0 and empty collections count as
    /// true.
    /// </summary>
    static bool Truthy(object x) {
        return x is bool ? (bool)x : x != null;
    }
    /// <summary>
    /// Only a seq? value is rebuilt as a hash map from its alternating key/value items. Maps,
    /// vectors and nil pass through unchanged, so RT.get still works on a map or nil.
    /// </summary>
    static object AsMap(object x) {
        object is_seq = ((Clojure.IFn)(IsSeqVar.getRawRoot())).invoke(x);
        return Truthy(is_seq) ? Clojure.PersistentHashMap.create(((Clojure.ISeq)(((Clojure.IFn)(SeqVar.getRawRoot())).invoke(((Clojure.ISeq)x))))) : x;
    }
    /// <summary>
    /// After a failed queue request: too little wuxing opens the recharge guide for the cheapest of
    /// the fields queued for (or the failure's message when the guide cannot show); no field left
    /// reopens the game entrance; a user already in a game is left to the game data; any other
    /// failure shows its message.
    /// </summary>
    public override object invoke(object context, object @event) {
        object ctx = AsMap(context);
        object gameFieldMap = Clojure.RT.get(ctx, GameFieldMapKey);
        object fUserMsg = Clojure.RT.get(ctx, SyncEventToUserMsgKey);
        object ev = AsMap(@event);
        object syncResult = Clojure.RT.get(ev, SyncResultKey);
        object syncData = Clojure.RT.get(ev, SyncDataKey);
        object fromEffect = Clojure.RT.get(ev, FromEffectKey);
        // Any truthy sync-result counts as success. This returns before the reason is read and
        // before the user-message function is called.
        if (Truthy(syncResult)) {
            return null;
        }
        // The keyword is invoked as a lookup on sync-data. Missing sync-data, or a missing
        // :reason, gives nil, and nil reaches the final message-box return.
        object reason = ((Clojure.IFn)ReasonKey).invoke(syncData);
        // The message-box link is built before the reason branches because three of the four
        // outcomes embed it. It is also built on the :user-in-game-now path, where it is
        // discarded. The function receives the raw event, not the converted map. If the context
        // has no such function, this call fails.
        Clojure.IPersistentMap messageBox = (Clojure.IPersistentMap)Clojure.RT.mapUniqueKeys(HyperlinkTypeKey, BridgeViewLinkType, BridgeViewIdKey, MessageBoxKey, MessageKey, ((Clojure.IFn)fUserMsg).invoke(@event));
        if (Clojure.Util.equiv(reason, UserInGameNowKey)) {
            return null;
        }
        if (Clojure.Util.equiv(reason, BalanceNotEnoughKey)) {
            // The getter is bound to the game-field map. It turns each entry's :field/id into the
            // field stored under that id.
            RecordFieldGetter fieldOf = new RecordFieldGetter();
            fieldOf.Source = gameFieldMap;
            // Each item in from-effect's :field/ids must carry :field/id. An id missing from the
            // map yields nil for that item.
            object fields = ((Clojure.IFn)(MapVar.getRawRoot())).invoke(fieldOf, ((Clojure.IFn)FieldIdsKey).invoke(fromEffect));
            // min-key returns the field with the smallest field-min-wuxing value. For values 300
            // and 100 it picks the second field. On a tie it returns the last of the tied fields.
            // A single field is returned without calling the key function, and an empty list makes
            // apply fail for lack of arguments.
            object field = ((Clojure.IFn)(ApplyVar.getRawRoot())).invoke(MinKeyVar.getRawRoot(), FieldMinWuxingVar.getRawRoot(), fields);
            // The recharge-guide link carries the chosen field. The message box sits in
            // :on-invalid-guide as a one-item vector to use when the guide cannot show.
            return Clojure.RT.mapUniqueKeys(HyperlinkKey, Clojure.RT.mapUniqueKeys(HyperlinkTypeKey, BridgeViewLinkType, BridgeViewIdKey, RechargeGuideKey, FieldKey, field, OnInvalidGuideKey, Clojure.RT.vector(messageBox)));
        }
        if (Clojure.Util.equiv(reason, NoFieldKey)) {
            // Here :hyperlink holds a vector of two links in order: first the game entrance, with
            // the field shown and the selection hidden, then the message box.
            return Clojure.RT.mapUniqueKeys(HyperlinkKey, Clojure.RT.vector(Clojure.RT.mapUniqueKeys(HyperlinkTypeKey, BridgeViewLinkType, BridgeViewIdKey, GameEntranceKey, ShowFieldKey, Magic.Constants.True, ShowSelectionKey, Magic.Constants.False), messageBox));
        }
        // Any other reason, including nil, shows only the message box.
        return Clojure.RT.mapUniqueKeys(HyperlinkKey, messageBox);
    }

    public override bool HasArity(int arity) {
        if (arity != 2) return false;
        return true;
    }
}

/*
 * Builds animation timelines for five move kinds, :trump, :give-up, :take-bottom, :bury and
 * :declare-score, by registering one AFunction subclass per kind on the move-timeline multimethod.
 * Each builder takes a context, a move-info value and a state link, and returns a map with a
 * :duration and a :triggers vector. Each trigger holds :hyperlinks and may also hold a
 * :start-offset. The state link goes into one of those hyperlink vectors next to view, audio,
 * event or card-selection links, except in one branch where it is handed to pure-state-timeline.
 * Most builders shorten or change their output when :in-game-history? is truthy. The eval
 * registrations must run before the multimethod is called with these dispatch values.
 */
namespace nornerio.integrated_client.design.game.game_perform {
    /// <summary>
    /// Stores a new TrumpMove under dispatch value :trump in the multimethod held at the root of
    /// the move-timeline var. MultiFn.addMethod replaces any method already stored for that value,
    /// so running this again swaps in a fresh instance.
    /// </summary>
    public static class eqw_moves_expr_11 {
        public static void eval() {
            ((global::clojure.lang.MultiFn)global::clojure.lang.RT.@var("nornerio.integrated-client.design.game.game-perform.move-timeline", "move-timeline").getRawRoot()).addMethod(global::clojure.lang.Keyword.intern((string)null, "trump"), new global::TrumpMove());
        }
    }
    public static class eqw_moves_expr_12 {
        public static void eval() {
        }
    }
    public static class eqw_moves_expr_13 {
        public static void eval() {
        }
    }
}
/// <summary>
/// Timeline for a :trump move. It holds a trump bridge view, the caller's state link and, only when
/// :in-game-history? is falsy, a player voice built from the trumped suit.
/// </summary>
public class TrumpMove : global::clojure.lang.AFunction {
    public TrumpMove() {
    }
    /// <summary>
    /// Interns every keyword and resolves every var once per type. Keyword.intern returns the
    /// shared instance for a given namespace and name, so these maps hold the same keys that code
    /// elsewhere uses. Only the vars are cached here. Their roots are read on each call, so a
    /// redefined function is picked up without reloading this class.
    /// </summary>
    static TrumpMove() {
        SuitKeyword = global::clojure.lang.Keyword.intern((string)null, "suit");
        BridgeViewIdKeyword = global::clojure.lang.Keyword.intern((string)null, "bridge-view-id");
        BridgeViewTypeKeyword = global::clojure.lang.Keyword.intern("hyperlink.type", "bridge-view");
        HyperlinkTypeKeyword = global::clojure.lang.Keyword.intern("hyperlink", "type");
        InGameHistoryKeyword = global::clojure.lang.Keyword.intern((string)null, "in-game-history?");
        MoveKeyword = global::clojure.lang.Keyword.intern((string)null, "move");
        PosKeyword = global::clojure.lang.Keyword.intern((string)null, "pos");
        DurationKeyword = global::clojure.lang.Keyword.intern((string)null, "duration");
        StateKeyword = global::clojure.lang.Keyword.intern((string)null, "state");
        TriggersKeyword = global::clojure.lang.Keyword.intern((string)null, "triggers");
        IsHistoryKeyword = global::clojure.lang.Keyword.intern((string)null, "is-history");
        TrumpViewKeyword = global::clojure.lang.Keyword.intern("bridge-view-id", "trump-view");
        HyperlinksKeyword = global::clojure.lang.Keyword.intern((string)null, "hyperlinks");
        SuitTrumpDescriptionVar = global::clojure.lang.RT.@var("nornerio.integrated-client.design.game.game-audio", "suit->trump-description");
        PlayerVoiceFromCtxVar = global::clojure.lang.RT.@var("nornerio.integrated-client.design.game.game-audio", "player-voice-from-ctx");
        SeqVar = global::clojure.lang.RT.@var("clojure.core", "seq");
        IsSeqVar = global::clojure.lang.RT.@var("clojure.core", "seq?");
        ConjVar = global::clojure.lang.RT.@var("clojure.core", "conj");
    }
    /// <summary>
    /// Result shape is {:duration d :triggers [{:hyperlinks links}]}, with a single trigger and no
    /// :start-offset. Example: if :in-game-history? is falsy and the voice call returns a value,
    /// links is [view-map stateLink voice] and d is 1800. If it is truthy, no voice is requested,
    /// links is [view-map stateLink] with :is-history true, and d is 0.
    /// </summary>
    public override global::clojure.lang.APersistentMap invokeTyped(object ctx, object moveInfo, object stateLink) {
        // A seq? move info is read as alternating keys and values and packed into a hash map, so
        // both a keyword-argument list and a plain map work. Any other value is used as is; nil
        // yields nil for every key.
        object infoIsSeq = ((global::clojure.lang.IFn)IsSeqVar.getRawRoot()).invoke(moveInfo);
        object info = global::clojure.lang.RT.booleanCast(infoIsSeq) ? (object)global::clojure.lang.PersistentHashMap.create((global::clojure.lang.ISeq)((global::clojure.lang.IFn)SeqVar.getRawRoot()).invoke(moveInfo)) : moveInfo;
        object move = global::clojure.lang.RT.get(info, MoveKeyword);
        object state = global::clojure.lang.RT.get(info, StateKeyword);
        object inGameHistory = global::clojure.lang.RT.get(info, InGameHistoryKeyword);
        // The move gets the same seq-to-map treatment before :pos and :suit are read. The
        // unconverted move is still what goes into the view link below.
        object moveIsSeq = ((global::clojure.lang.IFn)IsSeqVar.getRawRoot()).invoke(move);
        object moveMap = global::clojure.lang.RT.booleanCast(moveIsSeq) ? (object)global::clojure.lang.PersistentHashMap.create((global::clojure.lang.ISeq)((global::clojure.lang.IFn)SeqVar.getRawRoot()).invoke(move)) : move;
        object pos = global::clojure.lang.RT.get(moveMap, PosKeyword);
        object suit = global::clojure.lang.RT.get(moveMap, SuitKeyword);
        // Outside history, player-voice-from-ctx receives the context, the state, the mover's
        // position and whatever suit->trump-description returns for the suit. In history the voice
        // stays nil and neither function is called.
        bool isHistory = global::clojure.lang.RT.booleanCast(inGameHistory);
        object voice = isHistory ? null : ((global::clojure.lang.IFn)PlayerVoiceFromCtxVar.getRawRoot()).invoke(ctx, state, pos, ((global::clojure.lang.IFn)SuitTrumpDescriptionVar.getRawRoot()).invoke(suit));
        // The view link names :bridge-view-id/trump-view and carries the raw move. It marks
        // :is-history with an explicit true or false, and the state link sits second.
        global::clojure.lang.APersistentVector links = (global::clojure.lang.APersistentVector)global::clojure.lang.RT.vector(
            global::clojure.lang.RT.mapUniqueKeys(HyperlinkTypeKeyword, BridgeViewTypeKeyword, BridgeViewIdKeyword, TrumpViewKeyword, MoveKeyword, move, IsHistoryKeyword, isHistory ? (object)Magic.Constants.True : (object)Magic.Constants.False),
            stateLink);
        // conj on a vector appends, so a truthy voice becomes the third and last hyperlink. A nil
        // or false voice leaves the two links untouched.
        object hyperlinks = global::clojure.lang.RT.booleanCast(voice) ? ((global::clojure.lang.IFn)ConjVar.getRawRoot()).invoke(links, voice) : links;
        return (global::clojure.lang.APersistentMap)global::clojure.lang.RT.mapUniqueKeys(
            DurationKeyword, isHistory ? 0L : 1800L,
            TriggersKeyword, global::clojure.lang.RT.vector(global::clojure.lang.RT.mapUniqueKeys(HyperlinksKeyword, hyperlinks)));
    }
    /// <summary>
    /// Untyped entry point that MultiFn reaches when it calls the method. It forwards the three
    /// arguments unchanged to invokeTyped.
    /// </summary>
    public override object invoke(object ctx, object moveInfo, object stateLink) {
        return invokeTyped(ctx, moveInfo, stateLink);
    }
    /// <summary>
    /// Only arity 3 answers true, matching the single invoke overload.
    /// </summary>
    public override bool HasArity(int arity) {
        if ((arity != 3)) {
            return false;
        }
        return true;
    }
    /// <summary>
    /// Namespaces matter in these keys: :hyperlink/type, :hyperlink.type/bridge-view and
    /// :bridge-view-id/trump-view differ from unqualified keywords with the same name.
    /// </summary>
    internal static  global::clojure.lang.Keyword SuitKeyword;
    internal static  global::clojure.lang.Keyword BridgeViewIdKeyword;
    internal static  global::clojure.lang.Keyword BridgeViewTypeKeyword;
    internal static  global::clojure.lang.Keyword HyperlinkTypeKeyword;
    internal static  global::clojure.lang.Keyword InGameHistoryKeyword;
    internal static  global::clojure.lang.Keyword MoveKeyword;
    internal static  global::clojure.lang.Keyword PosKeyword;
    internal static  global::clojure.lang.Keyword DurationKeyword;
    internal static  global::clojure.lang.Keyword StateKeyword;
    internal static  global::clojure.lang.Keyword TriggersKeyword;
    internal static  global::clojure.lang.Keyword IsHistoryKeyword;
    internal static  global::clojure.lang.Keyword TrumpViewKeyword;
    internal static  global::clojure.lang.Keyword HyperlinksKeyword;
    internal static  global::clojure.lang.Var SuitTrumpDescriptionVar;
    internal static  global::clojure.lang.Var PlayerVoiceFromCtxVar;
    internal static  global::clojure.lang.Var SeqVar;
    internal static  global::clojure.lang.Var IsSeqVar;
    internal static  global::clojure.lang.Var ConjVar;
}
namespace nornerio.integrated_client.design.game.game_perform {
    /// <summary>
    /// Registers a new GiveUpMove under dispatch value :give-up on the same move-timeline
    /// multimethod.
    /// </summary>
    public static class eqw_moves_expr_14 {
        public static void eval() {
            ((global::clojure.lang.MultiFn)global::clojure.lang.RT.@var("nornerio.integrated-client.design.game.game-perform.move-timeline", "move-timeline").getRawRoot()).addMethod(global::clojure.lang.Keyword.intern((string)null, "give-up"), new global::GiveUpMove());
        }
    }
    public static class eqw_moves_expr_15 {
        public static void eval() {
        }
    }
    public static class eqw_moves_expr_16 {
        public static void eval() {
        }
    }
}
/// <summary>
/// Timeline for a :give-up move. One trigger carries a give-up view, background audio, the state
/// link, an emptied card selection and possibly a voice, over a fixed duration of 3000.
/// </summary>
public class GiveUpMove : global::clojure.lang.AFunction {
    public GiveUpMove() {
    }
    /// <summary>
    /// Same once-per-type keyword and var setup as the trump builder, plus the card-selection keys
    /// and the audio-give-up-bgm var.
    /// </summary>
    static GiveUpMove() {
        BridgeViewIdKeyword = global::clojure.lang.Keyword.intern((string)null, "bridge-view-id");
        BridgeViewTypeKeyword = global::clojure.lang.Keyword.intern("hyperlink.type", "bridge-view");
        HyperlinkTypeKeyword = global::clojure.lang.Keyword.intern("hyperlink", "type");
        MoveKeyword = global::clojure.lang.Keyword.intern((string)null, "move");
        PosKeyword = global::clojure.lang.Keyword.intern((string)null, "pos");
        DurationKeyword = global::clojure.lang.Keyword.intern((string)null, "duration");
        StateKeyword = global::clojure.lang.Keyword.intern((string)null, "state");
        TriggersKeyword = global::clojure.lang.Keyword.intern((string)null, "triggers");
        GiveUpViewKeyword = global::clojure.lang.Keyword.intern("bridge-view-id", "give-up-view");
        HyperlinksKeyword = global::clojure.lang.Keyword.intern((string)null, "hyperlinks");
        CardSelectionKeyword = global::clojure.lang.Keyword.intern((string)null, "card-selection");
        CardSelectionTypeKeyword = global::clojure.lang.Keyword.intern("hyperlink.type", "card-selection");
        PlayerVoiceFromCtxVar = global::clojure.lang.RT.@var("nornerio.integrated-client.design.game.game-audio", "player-voice-from-ctx");
        SeqVar = global::clojure.lang.RT.@var("clojure.core", "seq");
        AudioGiveUpBgmVar = global::clojure.lang.RT.@var("nornerio.integrated-client.design.game.game-audio", "audio-give-up-bgm");
        IsSeqVar = global::clojure.lang.RT.@var("clojure.core", "seq?");
        ConjVar = global::clojure.lang.RT.@var("clojure.core", "conj");
    }
    /// <summary>
    /// :in-game-history? is never read here, so the result is the same whether or not the move is
    /// replayed. Only whether the voice call returns a truthy value changes the link count, four or
    /// five.
    /// </summary>
    public override global::clojure.lang.APersistentMap invokeTyped(object ctx, object moveInfo, object stateLink) {
        object infoIsSeq = ((global::clojure.lang.IFn)IsSeqVar.getRawRoot()).invoke(moveInfo);
        object info = global::clojure.lang.RT.booleanCast(infoIsSeq) ? (object)global::clojure.lang.PersistentHashMap.create((global::clojure.lang.ISeq)((global::clojure.lang.IFn)SeqVar.getRawRoot()).invoke(moveInfo)) : moveInfo;
        object move = global::clojure.lang.RT.get(info, MoveKeyword);
        object state = global::clojure.lang.RT.get(info, StateKeyword);
        // The move is converted from a seq to a map only to read :pos. The view link below
        // receives the unconverted move.
        object moveIsSeq = ((global::clojure.lang.IFn)IsSeqVar.getRawRoot()).invoke(move);
        object moveMap = global::clojure.lang.RT.booleanCast(moveIsSeq) ? (object)global::clojure.lang.PersistentHashMap.create((global::clojure.lang.ISeq)((global::clojure.lang.IFn)SeqVar.getRawRoot()).invoke(move)) : move;
        object pos = global::clojure.lang.RT.get(moveMap, PosKeyword);
        // The voice is requested unconditionally. A fixed string literal fills the fourth
        // argument, the slot where the trump builder passes a suit description.
        object voice = ((global::clojure.lang.IFn)PlayerVoiceFromCtxVar.getRawRoot()).invoke(ctx, state, pos, "投降");
        // Link order is the give-up bridge view holding the raw move, then the current root value
        // of audio-give-up-bgm, then the state link, then a card-selection link whose
        // :card-selection is an empty vector.
        global::clojure.lang.APersistentVector links = (global::clojure.lang.APersistentVector)global::clojure.lang.RT.vector(
            global::clojure.lang.RT.mapUniqueKeys(HyperlinkTypeKeyword, BridgeViewTypeKeyword, BridgeViewIdKeyword, GiveUpViewKeyword, MoveKeyword, move),
            AudioGiveUpBgmVar.getRawRoot(),
            stateLink,
            global::clojure.lang.RT.mapUniqueKeys(HyperlinkTypeKeyword, CardSelectionTypeKeyword, CardSelectionKeyword, global::clojure.lang.PersistentVector.EMPTY));
        // A truthy voice is appended as the fifth link. Otherwise the four links stand.
        object hyperlinks = global::clojure.lang.RT.booleanCast(voice) ? ((global::clojure.lang.IFn)ConjVar.getRawRoot()).invoke(links, voice) : links;
        // A single trigger without :start-offset, so every link in it shares one start.
        return (global::clojure.lang.APersistentMap)global::clojure.lang.RT.mapUniqueKeys(
            DurationKeyword, 3000L,
            TriggersKeyword, global::clojure.lang.RT.vector(global::clojure.lang.RT.mapUniqueKeys(HyperlinksKeyword, hyperlinks)));
    }
    public override object invoke(object ctx, object moveInfo, object stateLink) {
        return invokeTyped(ctx, moveInfo, stateLink);
    }
    public override bool HasArity(int arity) {
        if ((arity != 3)) {
            return false;
        }
        return true;
    }
    internal static  global::clojure.lang.Keyword BridgeViewIdKeyword;
    internal static  global::clojure.lang.Keyword BridgeViewTypeKeyword;
    internal static  global::clojure.lang.Keyword HyperlinkTypeKeyword;
    internal static  global::clojure.lang.Keyword MoveKeyword;
    internal static  global::clojure.lang.Keyword PosKeyword;
    internal static  global::clojure.lang.Keyword DurationKeyword;
    internal static  global::clojure.lang.Keyword StateKeyword;
    internal static  global::clojure.lang.Keyword TriggersKeyword;
    internal static  global::clojure.lang.Keyword GiveUpViewKeyword;
    internal static  global::clojure.lang.Keyword HyperlinksKeyword;
    internal static  global::clojure.lang.Keyword CardSelectionKeyword;
    internal static  global::clojure.lang.Keyword CardSelectionTypeKeyword;
    internal static  global::clojure.lang.Var PlayerVoiceFromCtxVar;
    internal static  global::clojure.lang.Var SeqVar;
    internal static  global::clojure.lang.Var AudioGiveUpBgmVar;
    internal static  global::clojure.lang.Var IsSeqVar;
    internal static  global::clojure.lang.Var ConjVar;
}
namespace nornerio.integrated_client.design.game.game_perform {
    /// <summary>
    /// Registers a new TakeBottomMove under dispatch value :take-bottom on the move-timeline
    /// multimethod.
    /// </summary>
    public static class eqw_moves_expr_17 {
        public static void eval() {
            ((global::clojure.lang.MultiFn)global::clojure.lang.RT.@var("nornerio.integrated-client.design.game.game-perform.move-timeline", "move-timeline").getRawRoot()).addMethod(global::clojure.lang.Keyword.intern((string)null, "take-bottom"), new global::TakeBottomMove());
        }
    }
    public static class eqw_moves_expr_18 {
        public static void eval() {
        }
    }
    public static class eqw_moves_expr_19 {
        public static void eval() {
        }
    }
}
/// <summary>
/// Timeline for a :take-bottom move. It picks among three results: a show-bottom card animation
/// followed by the state link, the state link alone after a short duration, or the result of
/// pure-state-timeline.
/// </summary>
public class TakeBottomMove : global::clojure.lang.AFunction {
    public TakeBottomMove() {
    }
    /// <summary>
    /// Once-per-type setup. :card-anim/show-bottom and :event-id/refresh-card are namespaced values
    /// placed in the event map, and :design/showing-game-user-pos is the namespaced key read from
    /// the context.
    /// </summary>
    static TakeBottomMove() {
        HyperlinkTypeKeyword = global::clojure.lang.Keyword.intern("hyperlink", "type");
        InGameHistoryKeyword = global::clojure.lang.Keyword.intern((string)null, "in-game-history?");
        EventIdKeyword = global::clojure.lang.Keyword.intern((string)null, "event-id");
        EventsKeyword = global::clojure.lang.Keyword.intern((string)null, "events");
        MoveKeyword = global::clojure.lang.Keyword.intern((string)null, "move");
        PosKeyword = global::clojure.lang.Keyword.intern((string)null, "pos");
        DurationKeyword = global::clojure.lang.Keyword.intern((string)null, "duration");
        TriggersKeyword = global::clojure.lang.Keyword.intern((string)null, "triggers");
        EventsTypeKeyword = global::clojure.lang.Keyword.intern("hyperlink.type", "events");
        CardAnimKeyword = global::clojure.lang.Keyword.intern((string)null, "card-anim");
        IsPublicKeyword = global::clojure.lang.Keyword.intern((string)null, "public?");
        StartOffsetKeyword = global::clojure.lang.Keyword.intern((string)null, "start-offset");
        HyperlinksKeyword = global::clojure.lang.Keyword.intern((string)null, "hyperlinks");
        ShowingGameUserPosKeyword = global::clojure.lang.Keyword.intern("design", "showing-game-user-pos");
        RefreshCardKeyword = global::clojure.lang.Keyword.intern("event-id", "refresh-card");
        FirstPersonPosKeyword = global::clojure.lang.Keyword.intern((string)null, "first-person-pos");
        ShowBottomKeyword = global::clojure.lang.Keyword.intern("card-anim", "show-bottom");
        PureStateTimelineVar = global::clojure.lang.RT.@var("nornerio.integrated-client.design.game.game-perform.move-timeline", "pure-state-timeline");
        NotVar = global::clojure.lang.RT.@var("clojure.core", "not");
        SeqVar = global::clojure.lang.RT.@var("clojure.core", "seq");
        EqualVar = global::clojure.lang.RT.@var("clojure.core", "=");
        IsSeqVar = global::clojure.lang.RT.@var("clojure.core", "seq?");
    }
    /// <summary>
    /// Overrides invoke directly and returns whatever the chosen branch yields. In the history
    /// branch this is whatever pure-state-timeline returns, so unlike the other builders the result
    /// is not cast to a map.
    /// </summary>
    public override object invoke(object ctx, object moveInfo, object stateLink) {
        // Unlike the other builders, this one destructures the context as well, so a seq of
        // alternating keys and values works here too.
        object ctxIsSeq = ((global::clojure.lang.IFn)IsSeqVar.getRawRoot()).invoke(ctx);
        object ctxMap = global::clojure.lang.RT.booleanCast(ctxIsSeq) ? (object)global::clojure.lang.PersistentHashMap.create((global::clojure.lang.ISeq)((global::clojure.lang.IFn)SeqVar.getRawRoot()).invoke(ctx)) : ctx;
        // Read before any branch is chosen, but only the public, non-history branch uses it.
        object showingGameUserPos = global::clojure.lang.RT.get(ctxMap, ShowingGameUserPosKeyword);
        object infoIsSeq = ((global::clojure.lang.IFn)IsSeqVar.getRawRoot()).invoke(moveInfo);
        object info = global::clojure.lang.RT.booleanCast(infoIsSeq) ? (object)global::clojure.lang.PersistentHashMap.create((global::clojure.lang.ISeq)((global::clojure.lang.IFn)SeqVar.getRawRoot()).invoke(moveInfo)) : moveInfo;
        object move = global::clojure.lang.RT.get(info, MoveKeyword);
        object inGameHistory = global::clojure.lang.RT.get(info, InGameHistoryKeyword);
        object result;
        // The non-history path splits on (:public? move). Keyword invocation works on a map move,
        // and a nil move yields nil, which counts as not public.
        if (!global::clojure.lang.RT.booleanCast(inGameHistory)) {
            object isPublic = ((global::clojure.lang.IFn)IsPublicKeyword).invoke(move);
            if (global::clojure.lang.RT.booleanCast(isPublic)) {
                // The value under :design/showing-game-user-pos is called as a function with
                // :first-person-pos, so in this branch it must be a map or other IFn. Null would
                // throw here. Example: (:pos move) 2 against a first-person-pos of 2 gives true.
                object isOwnBottom = ((global::clojure.lang.IFn)EqualVar.getRawRoot()).invoke(((global::clojure.lang.IFn)PosKeyword).invoke(move), ((global::clojure.lang.IFn)showingGameUserPos).invoke(FirstPersonPosKeyword));
                // Example: when the bottom belongs to the shown player, duration is 1500.
                // Otherwise it is 3500, giving other players' bottoms a longer display.
                long duration = global::clojure.lang.RT.booleanCast(isOwnBottom) ? 1500L : 3500L;
                // The first trigger has no :start-offset and fires a refresh-card event with
                // :card-anim/show-bottom. The second trigger's :start-offset equals the whole
                // duration, so the state link lands at the end. For example, with a duration of
                // 3500, the state link fires at 3500.
                result = global::clojure.lang.RT.mapUniqueKeys(
                    DurationKeyword, duration,
                    TriggersKeyword, global::clojure.lang.RT.vector(
                        global::clojure.lang.RT.mapUniqueKeys(HyperlinksKeyword, global::clojure.lang.RT.vector(
                            global::clojure.lang.RT.mapUniqueKeys(HyperlinkTypeKeyword, EventsTypeKeyword, EventsKeyword, global::clojure.lang.RT.vector(
                                global::clojure.lang.RT.mapUniqueKeys(EventIdKeyword, RefreshCardKeyword, CardAnimKeyword, ShowBottomKeyword))))),
                        global::clojure.lang.RT.mapUniqueKeys(StartOffsetKeyword, duration, HyperlinksKeyword, global::clojure.lang.RT.vector(stateLink))));
            } else {
                // A non-public bottom gets no card event, only the state link in a single trigger
                // with duration 500.
                result = global::clojure.lang.RT.mapUniqueKeys(
                    DurationKeyword, 500L,
                    TriggersKeyword, global::clojure.lang.RT.vector(
                        global::clojure.lang.RT.mapUniqueKeys(HyperlinksKeyword, global::clojure.lang.RT.vector(stateLink))));
            }
        } else {
            // In history, the whole result comes from pure-state-timeline applied to the state
            // link. None of the durations above apply.
            result = ((global::clojure.lang.IFn)PureStateTimelineVar.getRawRoot()).invoke(stateLink);
        }
        return result;
    }
    public override bool HasArity(int arity) {
        if ((arity != 3)) {
            return false;
        }
        return true;
    }
    internal static  global::clojure.lang.Keyword HyperlinkTypeKeyword;
    internal static  global::clojure.lang.Keyword InGameHistoryKeyword;
    internal static  global::clojure.lang.Keyword EventIdKeyword;
    internal static  global::clojure.lang.Keyword EventsKeyword;
    internal static  global::clojure.lang.Keyword MoveKeyword;
    internal static  global::clojure.lang.Keyword PosKeyword;
    internal static  global::clojure.lang.Keyword DurationKeyword;
    internal static  global::clojure.lang.Keyword TriggersKeyword;
    internal static  global::clojure.lang.Keyword EventsTypeKeyword;
    internal static  global::clojure.lang.Keyword CardAnimKeyword;
    internal static  global::clojure.lang.Keyword IsPublicKeyword;
    internal static  global::clojure.lang.Keyword StartOffsetKeyword;
    internal static  global::clojure.lang.Keyword HyperlinksKeyword;
    internal static  global::clojure.lang.Keyword ShowingGameUserPosKeyword;
    internal static  global::clojure.lang.Keyword RefreshCardKeyword;
    internal static  global::clojure.lang.Keyword FirstPersonPosKeyword;
    internal static  global::clojure.lang.Keyword ShowBottomKeyword;
    internal static  global::clojure.lang.Var PureStateTimelineVar;
    internal static  global::clojure.lang.Var NotVar;
    internal static  global::clojure.lang.Var SeqVar;
    internal static  global::clojure.lang.Var EqualVar;
    internal static  global::clojure.lang.Var IsSeqVar;
}
namespace nornerio.integrated_client.design.game.game_perform {
    /// <summary>
    /// Registers a new BuryMove under dispatch value :bury on the move-timeline multimethod.
    /// </summary>
    public static class eqw_moves_expr_20 {
        public static void eval() {
            ((global::clojure.lang.MultiFn)global::clojure.lang.RT.@var("nornerio.integrated-client.design.game.game-perform.move-timeline", "move-timeline").getRawRoot()).addMethod(global::clojure.lang.Keyword.intern((string)null, "bury"), new global::BuryMove());
        }
    }
    public static class eqw_moves_expr_21 {
        public static void eval() {
        }
    }
    public static class eqw_moves_expr_22 {
        public static void eval() {
        }
    }
}
/// <summary>
/// Timeline for a :bury move. It applies the state link and clears the card selection, with a
/// duration that depends only on :in-game-history?.
/// </summary>
public class BuryMove : global::clojure.lang.AFunction {
    public BuryMove() {
    }
    /// <summary>
    /// Once-per-type setup, limited to the keys this builder writes, the history flag and the seq
    /// helpers.
    /// </summary>
    static BuryMove() {
        HyperlinkTypeKeyword = global::clojure.lang.Keyword.intern("hyperlink", "type");
        InGameHistoryKeyword = global::clojure.lang.Keyword.intern((string)null, "in-game-history?");
        DurationKeyword = global::clojure.lang.Keyword.intern((string)null, "duration");
        TriggersKeyword = global::clojure.lang.Keyword.intern((string)null, "triggers");
        HyperlinksKeyword = global::clojure.lang.Keyword.intern((string)null, "hyperlinks");
        CardSelectionKeyword = global::clojure.lang.Keyword.intern((string)null, "card-selection");
        CardSelectionTypeKeyword = global::clojure.lang.Keyword.intern("hyperlink.type", "card-selection");
        SeqVar = global::clojure.lang.RT.@var("clojure.core", "seq");
        IsSeqVar = global::clojure.lang.RT.@var("clojure.core", "seq?");
    }
    /// <summary>
    /// Only :in-game-history? is read, and the context and move are not inspected. Example: a falsy
    /// flag gives {:duration 500 ...}, and a truthy flag gives {:duration 0 ...}. The single
    /// trigger's links are the same in both cases.
    /// </summary>
    public override global::clojure.lang.APersistentMap invokeTyped(object ctx, object moveInfo, object stateLink) {
        object infoIsSeq = ((global::clojure.lang.IFn)IsSeqVar.getRawRoot()).invoke(moveInfo);
        object info = global::clojure.lang.RT.booleanCast(infoIsSeq) ? (object)global::clojure.lang.PersistentHashMap.create((global::clojure.lang.ISeq)((global::clojure.lang.IFn)SeqVar.getRawRoot()).invoke(moveInfo)) : moveInfo;
        object inGameHistory = global::clojure.lang.RT.get(info, InGameHistoryKeyword);
        // The state link comes before the card-selection link whose :card-selection is an empty
        // vector, so the new state is in place when the selection is cleared within the same
        // trigger.
        return (global::clojure.lang.APersistentMap)global::clojure.lang.RT.mapUniqueKeys(
            DurationKeyword, global::clojure.lang.RT.booleanCast(inGameHistory) ? 0L : 500L,
            TriggersKeyword, global::clojure.lang.RT.vector(
                global::clojure.lang.RT.mapUniqueKeys(HyperlinksKeyword, global::clojure.lang.RT.vector(
                    stateLink,
                    global::clojure.lang.RT.mapUniqueKeys(HyperlinkTypeKeyword, CardSelectionTypeKeyword, CardSelectionKeyword, global::clojure.lang.PersistentVector.EMPTY)))));
    }
    public override object invoke(object ctx, object moveInfo, object stateLink) {
        return invokeTyped(ctx, moveInfo, stateLink);
    }
    public override bool HasArity(int arity) {
        if ((arity != 3)) {
            return false;
        }
        return true;
    }
    internal static  global::clojure.lang.Keyword HyperlinkTypeKeyword;
    internal static  global::clojure.lang.Keyword InGameHistoryKeyword;
    internal static  global::clojure.lang.Keyword DurationKeyword;
    internal static  global::clojure.lang.Keyword TriggersKeyword;
    internal static  global::clojure.lang.Keyword HyperlinksKeyword;
    internal static  global::clojure.lang.Keyword CardSelectionKeyword;
    internal static  global::clojure.lang.Keyword CardSelectionTypeKeyword;
    internal static  global::clojure.lang.Var SeqVar;
    internal static  global::clojure.lang.Var IsSeqVar;
}
namespace nornerio.integrated_client.design.game.game_perform {
    /// <summary>
    /// Registers a new DeclareScoreMove under dispatch value :declare-score on the move-timeline
    /// multimethod.
    /// </summary>
    public static class eqw_moves_expr_23 {
        public static void eval() {
            ((global::clojure.lang.MultiFn)global::clojure.lang.RT.@var("nornerio.integrated-client.design.game.game-perform.move-timeline", "move-timeline").getRawRoot()).addMethod(global::clojure.lang.Keyword.intern((string)null, "declare-score"), new global::DeclareScoreMove());
        }
    }
    public static class eqw_moves_expr_24 {
        public static void eval() {
        }
    }
    public static class eqw_moves_expr_25 {
        public static void eval() {
        }
    }
}
/// <summary>
/// Timeline for a :declare-score move. It highlights the round's score cards, shows the score view
/// with audio partway through, then clears the highlight. It shortens to a single step when there
/// are no score cards or when replaying history.
/// </summary>
public class DeclareScoreMove : global::clojure.lang.AFunction {
    public DeclareScoreMove() {
    }
    /// <summary>
    /// Once-per-type setup. The :card-anim/... and :bridge-view-id/... values are namespaced
    /// keywords that end up inside the event and view maps.
    /// </summary>
    static DeclareScoreMove() {
        BridgeViewIdKeyword = global::clojure.lang.Keyword.intern((string)null, "bridge-view-id");
        BridgeViewTypeKeyword = global::clojure.lang.Keyword.intern("hyperlink.type", "bridge-view");
        HyperlinkTypeKeyword = global::clojure.lang.Keyword.intern("hyperlink", "type");
        InGameHistoryKeyword = global::clojure.lang.Keyword.intern((string)null, "in-game-history?");
        EventIdKeyword = global::clojure.lang.Keyword.intern((string)null, "event-id");
        RoundScoreKeyword = global::clojure.lang.Keyword.intern((string)null, "round-score");
        HighlightScoreCardsKeyword = global::clojure.lang.Keyword.intern("card-anim", "highlight-score-cards");
        ElseKeyword = global::clojure.lang.Keyword.intern((string)null, "else");
        GetScoreViewKeyword = global::clojure.lang.Keyword.intern("bridge-view-id", "get-score-view");
        EventsKeyword = global::clojure.lang.Keyword.intern((string)null, "events");
        TotalScoreKeyword = global::clojure.lang.Keyword.intern((string)null, "total-score");
        MoveKeyword = global::clojure.lang.Keyword.intern((string)null, "move");
        DurationKeyword = global::clojure.lang.Keyword.intern((string)null, "duration");
        TriggersKeyword = global::clojure.lang.Keyword.intern((string)null, "triggers");
        RoundScoreCardsKeyword = global::clojure.lang.Keyword.intern((string)null, "round-score-cards");
        EventsTypeKeyword = global::clojure.lang.Keyword.intern("hyperlink.type", "events");
        RankUpKeyword = global::clojure.lang.Keyword.intern((string)null, "rank-up?");
        StyleKeyword = global::clojure.lang.Keyword.intern((string)null, "style");
        ClearHighlightKeyword = global::clojure.lang.Keyword.intern("card-anim", "clear-highlight");
        IsHistoryKeyword = global::clojure.lang.Keyword.intern((string)null, "is-history");
        CardAnimKeyword = global::clojure.lang.Keyword.intern((string)null, "card-anim");
        StartOffsetKeyword = global::clojure.lang.Keyword.intern((string)null, "start-offset");
        ChallengerScoreKeyword = global::clojure.lang.Keyword.intern((string)null, "challenger-score");
        HyperlinksKeyword = global::clojure.lang.Keyword.intern((string)null, "hyperlinks");
        RefreshCardKeyword = global::clojure.lang.Keyword.intern("event-id", "refresh-card");
        AudioGotScoreVar = global::clojure.lang.RT.@var("nornerio.integrated-client.design.game.game-audio", "audio-got-score");
        AudioRankUpVar = global::clojure.lang.RT.@var("nornerio.integrated-client.design.game.game-audio", "audio-rank-up");
        SeqVar = global::clojure.lang.RT.@var("clojure.core", "seq");
        PlusVar = global::clojure.lang.RT.@var("clojure.core", "+");
        IsSeqVar = global::clojure.lang.RT.@var("clojure.core", "seq?");
        ConjVar = global::clojure.lang.RT.@var("clojure.core", "conj");
        IsEmptyVar = global::clojure.lang.RT.@var("clojure.core", "empty?");
    }
    /// <summary>
    /// Produces one of three maps. A non-history move with score cards takes 2300 and has three
    /// triggers. A non-history move with none takes 1000 and has one offset trigger. A history move
    /// takes 0 and has one trigger that also shows the score view.
    /// </summary>
    public override global::clojure.lang.APersistentMap invokeTyped(object ctx, object moveInfo, object stateLink) {
        object infoIsSeq = ((global::clojure.lang.IFn)IsSeqVar.getRawRoot()).invoke(moveInfo);
        object info = global::clojure.lang.RT.booleanCast(infoIsSeq) ? (object)global::clojure.lang.PersistentHashMap.create((global::clojure.lang.ISeq)((global::clojure.lang.IFn)SeqVar.getRawRoot()).invoke(moveInfo)) : moveInfo;
        object move = global::clojure.lang.RT.get(info, MoveKeyword);
        object inGameHistory = global::clojure.lang.RT.get(info, InGameHistoryKeyword);
        object moveIsSeq = ((global::clojure.lang.IFn)IsSeqVar.getRawRoot()).invoke(move);
        object moveMap = global::clojure.lang.RT.booleanCast(moveIsSeq) ? (object)global::clojure.lang.PersistentHashMap.create((global::clojure.lang.ISeq)((global::clojure.lang.IFn)SeqVar.getRawRoot()).invoke(move)) : move;
        // These five values come from the move after seq-to-map conversion. Missing keys are nil,
        // and a nil :rank-up? means no rank-up audio.
        object roundScoreCards = global::clojure.lang.RT.get(moveMap, RoundScoreCardsKeyword);
        object roundScore = global::clojure.lang.RT.get(moveMap, RoundScoreKeyword);
        object challengerScore = global::clojure.lang.RT.get(moveMap, ChallengerScoreKeyword);
        object style = global::clojure.lang.RT.get(moveMap, StyleKeyword);
        object rankUp = global::clojure.lang.RT.get(moveMap, RankUpKeyword);
        // Start of the score-view trigger. The highlight-clear offset below is derived from it.
        long scoreViewOffset = 1000L;
        global::clojure.lang.APersistentMap result;
        if (!global::clojure.lang.RT.booleanCast(inGameHistory)) {
            // empty? is true for nil as well as for an empty collection, so a missing
            // :round-score-cards takes the short else branch.
            object noScoreCards = ((global::clojure.lang.IFn)IsEmptyVar.getRawRoot()).invoke(roundScoreCards);
            if (!global::clojure.lang.RT.booleanCast(noScoreCards)) {
                // 1300 plus the 1000 view offset gives 2300. This is both the clear trigger's
                // start and the total duration, so changing scoreViewOffset moves both.
                long clearOffset = checked(1300L + scoreViewOffset);
                // First trigger, with no :start-offset. It fires a refresh-card event with
                // :card-anim/highlight-score-cards and passes the round's score cards along for
                // highlighting.
                object highlightTrigger = global::clojure.lang.RT.mapUniqueKeys(HyperlinksKeyword, global::clojure.lang.RT.vector(
                    global::clojure.lang.RT.mapUniqueKeys(HyperlinkTypeKeyword, EventsTypeKeyword, EventsKeyword, global::clojure.lang.RT.vector(
                        global::clojure.lang.RT.mapUniqueKeys(EventIdKeyword, RefreshCardKeyword, CardAnimKeyword, HighlightScoreCardsKeyword, RoundScoreCardsKeyword, roundScoreCards)))));
                // Fires at 1000. The state link goes first, then the score view, which maps
                // :round-score from the move and fills :total-score from :challenger-score, along
                // with :style. Then comes the current root of audio-got-score. This map has no
                // :is-history key.
                global::clojure.lang.APersistentVector scoreLinks = (global::clojure.lang.APersistentVector)global::clojure.lang.RT.vector(
                    stateLink,
                    global::clojure.lang.RT.mapUniqueKeys(HyperlinkTypeKeyword, BridgeViewTypeKeyword, BridgeViewIdKeyword, GetScoreViewKeyword, RoundScoreKeyword, roundScore, TotalScoreKeyword, challengerScore, StyleKeyword, style),
                    AudioGotScoreVar.getRawRoot());
                // A truthy :rank-up? appends the root of audio-rank-up as a fourth link. Otherwise
                // the three links stand.
                object scoreHyperlinks = global::clojure.lang.RT.booleanCast(rankUp) ? ((global::clojure.lang.IFn)ConjVar.getRawRoot()).invoke(scoreLinks, AudioRankUpVar.getRawRoot()) : scoreLinks;
                object scoreTrigger = global::clojure.lang.RT.mapUniqueKeys(StartOffsetKeyword, scoreViewOffset, HyperlinksKeyword, scoreHyperlinks);
                // Third trigger at 2300. It fires a refresh-card event with
                // :card-anim/clear-highlight and carries no card list.
                object clearTrigger = global::clojure.lang.RT.mapUniqueKeys(StartOffsetKeyword, clearOffset, HyperlinksKeyword, global::clojure.lang.RT.vector(
                    global::clojure.lang.RT.mapUniqueKeys(HyperlinkTypeKeyword, EventsTypeKeyword, EventsKeyword, global::clojure.lang.RT.vector(
                        global::clojure.lang.RT.mapUniqueKeys(EventIdKeyword, RefreshCardKeyword, CardAnimKeyword, ClearHighlightKeyword)))));
                // Trigger order is highlight, score, clear. Each offset is explicit except the
                // highlight's.
                result = (global::clojure.lang.APersistentMap)global::clojure.lang.RT.mapUniqueKeys(
                    DurationKeyword, clearOffset,
                    TriggersKeyword, global::clojure.lang.RT.vector(highlightTrigger, scoreTrigger, clearTrigger));
            } else {
                // With no score cards there is no highlight, no score view and no audio. Only the
                // state link fires at offset 1000, and the duration is also 1000.
                result = (global::clojure.lang.APersistentMap)global::clojure.lang.RT.mapUniqueKeys(
                    DurationKeyword, scoreViewOffset,
                    TriggersKeyword, global::clojure.lang.RT.vector(
                        global::clojure.lang.RT.mapUniqueKeys(StartOffsetKeyword, scoreViewOffset, HyperlinksKeyword, global::clojure.lang.RT.vector(stateLink))));
            }
        } else {
            // In history there is no card animation or audio, and duration is 0. The state link
            // and the score view share one trigger with no offset, and the view is flagged
            // :is-history true.
            result = (global::clojure.lang.APersistentMap)global::clojure.lang.RT.mapUniqueKeys(
                DurationKeyword, 0L,
                TriggersKeyword, global::clojure.lang.RT.vector(
                    global::clojure.lang.RT.mapUniqueKeys(HyperlinksKeyword, global::clojure.lang.RT.vector(
                        stateLink,
                        global::clojure.lang.RT.mapUniqueKeys(HyperlinkTypeKeyword, BridgeViewTypeKeyword, BridgeViewIdKeyword, GetScoreViewKeyword, RoundScoreKeyword, roundScore, TotalScoreKeyword, challengerScore, StyleKeyword, style, IsHistoryKeyword, Magic.Constants.True)))));
        }
        // Every branch builds its map with mapUniqueKeys, so the cast back to APersistentMap
        // matches the declared return type.
        return result;
    }
    public override object invoke(object ctx, object moveInfo, object stateLink) {
        return invokeTyped(ctx, moveInfo, stateLink);
    }
    public override bool HasArity(int arity) {
        if ((arity != 3)) {
            return false;
        }
        return true;
    }
    /// <summary>
    /// Namespaced entries such as :card-anim/highlight-score-cards and
    /// :bridge-view-id/get-score-view are used as values in the maps above, while unqualified ones
    /// such as :round-score serve as keys.
    /// </summary>
    internal static  global::clojure.lang.Keyword BridgeViewIdKeyword;
    internal static  global::clojure.lang.Keyword BridgeViewTypeKeyword;
    internal static  global::clojure.lang.Keyword HyperlinkTypeKeyword;
    internal static  global::clojure.lang.Keyword InGameHistoryKeyword;
    internal static  global::clojure.lang.Keyword EventIdKeyword;
    internal static  global::clojure.lang.Keyword RoundScoreKeyword;
    internal static  global::clojure.lang.Keyword HighlightScoreCardsKeyword;
    internal static  global::clojure.lang.Keyword ElseKeyword;
    internal static  global::clojure.lang.Keyword GetScoreViewKeyword;
    internal static  global::clojure.lang.Keyword EventsKeyword;
    internal static  global::clojure.lang.Keyword TotalScoreKeyword;
    internal static  global::clojure.lang.Keyword MoveKeyword;
    internal static  global::clojure.lang.Keyword DurationKeyword;
    internal static  global::clojure.lang.Keyword TriggersKeyword;
    internal static  global::clojure.lang.Keyword RoundScoreCardsKeyword;
    internal static  global::clojure.lang.Keyword EventsTypeKeyword;
    internal static  global::clojure.lang.Keyword RankUpKeyword;
    internal static  global::clojure.lang.Keyword StyleKeyword;
    internal static  global::clojure.lang.Keyword ClearHighlightKeyword;
    internal static  global::clojure.lang.Keyword IsHistoryKeyword;
    internal static  global::clojure.lang.Keyword CardAnimKeyword;
    internal static  global::clojure.lang.Keyword StartOffsetKeyword;
    internal static  global::clojure.lang.Keyword ChallengerScoreKeyword;
    internal static  global::clojure.lang.Keyword HyperlinksKeyword;
    internal static  global::clojure.lang.Keyword RefreshCardKeyword;
    internal static  global::clojure.lang.Var AudioGotScoreVar;
    internal static  global::clojure.lang.Var AudioRankUpVar;
    internal static  global::clojure.lang.Var SeqVar;
    internal static  global::clojure.lang.Var PlusVar;
    internal static  global::clojure.lang.Var IsSeqVar;
    internal static  global::clojure.lang.Var ConjVar;
    internal static  global::clojure.lang.Var IsEmptyVar;
}

/// <summary>
/// Builds the timeline for a play move, combining player voice, card-count audio, UI resets, a pass
/// bubble and the combination's visual effect into :duration and :triggers. Outside game history it
/// first works out whether the move's position is the first-person position, and for that position
/// only, whether the pre-out cards missed. A miss delays the played links by 900, behind a timer
/// close, a tip and a pre-out update. The effect comes from play-card-effect as a [links duration]
/// pair; [[stateLink] 500] is used when it returns nil or false. In history replay, only the
/// first-person position gets its timer and UI closed, and others get pure-state-timeline.
/// </summary>
public class PlayTimelineFunction : clojure.lang.AFunction
{
    static internal readonly clojure.lang.Keyword BridgeViewIdKey;

    static internal readonly clojure.lang.Keyword PreOutTimerKey;

    static internal readonly clojure.lang.Keyword BridgeViewHyperlinkTypeKey;

    static internal readonly clojure.lang.Keyword HyperlinkTypeKey;

    static internal readonly clojure.lang.Keyword InGameHistoryFlagKey;

    static internal readonly clojure.lang.Keyword DbKvKey;

    static internal readonly clojure.lang.Keyword MissKey;

    static internal readonly clojure.lang.Keyword TimerIdKey;

    static internal readonly clojure.lang.Keyword SubGameTypeKey;

    static internal readonly clojure.lang.Keyword MoveKey;

    static internal readonly clojure.lang.Keyword PosKey;

    static internal readonly clojure.lang.Keyword DurationKey;

    static internal readonly clojure.lang.Keyword StateKey;

    static internal readonly clojure.lang.Keyword UpdateTypeKey;

    static internal readonly clojure.lang.Keyword PreOutCardsKey;

    static internal readonly clojure.lang.Keyword TriggersKey;

    static internal readonly clojure.lang.Keyword GameBubbleViewIdKey;

    static internal readonly clojure.lang.Keyword CombiTypeKey;

    static internal readonly clojure.lang.Keyword CardsKey;

    static internal readonly clojure.lang.Keyword StartOffsetKey;

    static internal readonly clojure.lang.Keyword UserOutCardEffectKey;

    static internal readonly clojure.lang.Keyword PreOutUpdaterHyperlinkTypeKey;

    static internal readonly clojure.lang.Keyword HyperlinksKey;

    static internal readonly clojure.lang.Keyword CardSelectionKey;

    static internal readonly clojure.lang.Keyword ShowingUserPosKey;

    static internal readonly clojure.lang.Keyword PassKey;

    static internal readonly clojure.lang.Keyword TimerCloserHyperlinkTypeKey;

    static internal readonly clojure.lang.Keyword CardSelectionHyperlinkTypeKey;

    static internal readonly clojure.lang.Keyword UserKey;

    static internal readonly clojure.lang.Keyword FirstPersonPosKey;

    static internal readonly clojure.lang.Keyword TextKey;

    static internal readonly clojure.lang.Var NthVar;

    static internal readonly clojure.lang.Var PlayCardEffectVar;

    static internal readonly clojure.lang.Var PureStateTimelineVar;

    static internal readonly clojure.lang.Var CombiAudioTagVar;

    static internal readonly clojure.lang.Var PlayerVoiceFromCtxVar;

    static internal readonly clojure.lang.Var TipsPreOutVar;

    static internal readonly clojure.lang.Var CombiKeyGameActionSceneVar;

    static internal readonly clojure.lang.Var NotVar;

    static internal readonly clojure.lang.Var PreOutMissVar;

    static internal readonly clojure.lang.Var CloseTimerAndUiVar;

    static internal readonly clojure.lang.Var ConcatVar;

    static internal readonly clojure.lang.Var SomeVar;

    static internal readonly clojure.lang.Var EqwGameTypesVar;

    static internal readonly clojure.lang.Var SeqVar;

    static internal readonly clojure.lang.Var FilterVar;

    static internal readonly clojure.lang.Var CountVar;

    static internal readonly clojure.lang.Var AddVar;

    static internal readonly clojure.lang.Var EqualsVar;

    static internal readonly clojure.lang.Var IsSeqVar;

    static internal readonly clojure.lang.Var ConjVar;

    static internal readonly clojure.lang.Var AudioOutCardsVar;

    static internal readonly clojure.lang.Var TextMissVar;

    static internal readonly clojure.lang.Var AudioOutCardsFewVar;

    static internal readonly clojure.lang.Var LessThanVar;

    static internal readonly clojure.lang.Var CardsCombiAudioTagVar;

    /// <summary>
    /// :timer-id/pre-out and the plain :timer-id are distinct keywords: the first is stored as a
    /// value under the second in the timer-closer hyperlink. Likewise, the :hyperlink.type/...
    /// keywords are values under :hyperlink/type.
    /// </summary>
    static PlayTimelineFunction() {
        BridgeViewIdKey = clojure.lang.Keyword.intern(null, "bridge-view-id");
        PreOutTimerKey = clojure.lang.Keyword.intern("timer-id", "pre-out");
        BridgeViewHyperlinkTypeKey = clojure.lang.Keyword.intern("hyperlink.type", "bridge-view");
        HyperlinkTypeKey = clojure.lang.Keyword.intern("hyperlink", "type");
        InGameHistoryFlagKey = clojure.lang.Keyword.intern(null, "in-game-history?");
        DbKvKey = clojure.lang.Keyword.intern(null, "db-kv");
        MissKey = clojure.lang.Keyword.intern(null, "miss");
        TimerIdKey = clojure.lang.Keyword.intern(null, "timer-id");
        SubGameTypeKey = clojure.lang.Keyword.intern("design", "f-sub-game-type");
        MoveKey = clojure.lang.Keyword.intern(null, "move");
        PosKey = clojure.lang.Keyword.intern(null, "pos");
        DurationKey = clojure.lang.Keyword.intern(null, "duration");
        StateKey = clojure.lang.Keyword.intern(null, "state");
        UpdateTypeKey = clojure.lang.Keyword.intern(null, "update-type");
        PreOutCardsKey = clojure.lang.Keyword.intern(null, "pre-out-cards");
        TriggersKey = clojure.lang.Keyword.intern(null, "triggers");
        GameBubbleViewIdKey = clojure.lang.Keyword.intern("bridge-view-id", "game-bubble");
        CombiTypeKey = clojure.lang.Keyword.intern(null, "combi-type");
        CardsKey = clojure.lang.Keyword.intern(null, "cards");
        StartOffsetKey = clojure.lang.Keyword.intern(null, "start-offset");
        UserOutCardEffectKey = clojure.lang.Keyword.intern("design", "f-user-out-card-effect");
        PreOutUpdaterHyperlinkTypeKey = clojure.lang.Keyword.intern("hyperlink.type", "pre-out-updater");
        HyperlinksKey = clojure.lang.Keyword.intern(null, "hyperlinks");
        CardSelectionKey = clojure.lang.Keyword.intern(null, "card-selection");
        ShowingUserPosKey = clojure.lang.Keyword.intern("design", "showing-game-user-pos");
        PassKey = clojure.lang.Keyword.intern(null, "pass");
        TimerCloserHyperlinkTypeKey = clojure.lang.Keyword.intern("hyperlink.type", "timer-closer");
        CardSelectionHyperlinkTypeKey = clojure.lang.Keyword.intern("hyperlink.type", "card-selection");
        UserKey = clojure.lang.Keyword.intern(null, "user");
        FirstPersonPosKey = clojure.lang.Keyword.intern(null, "first-person-pos");
        TextKey = clojure.lang.Keyword.intern(null, "text");
        NthVar = clojure.lang.RT.var("clojure.core", "nth");
        PlayCardEffectVar = clojure.lang.RT.var("nornerio.integrated-client.design.game.game-perform.play-fx", "play-card-effect");
        PureStateTimelineVar = clojure.lang.RT.var("nornerio.integrated-client.design.game.game-perform", "pure-state-timeline");
        CombiAudioTagVar = clojure.lang.RT.var("nornerio.integrated-client.design.game.game-audio", "eqw-cards-combi->audio-tag");
        PlayerVoiceFromCtxVar = clojure.lang.RT.var("nornerio.integrated-client.design.game.game-audio", "player-voice-from-ctx");
        TipsPreOutVar = clojure.lang.RT.var("nornerio.integrated-client.design.game.card.pre-out", "tips-pre-out");
        CombiKeyGameActionSceneVar = clojure.lang.RT.var("nornerio.integrated-client.design.game.game-perform.play-fx", "combi-key->game-action-scene");
        NotVar = clojure.lang.RT.var("clojure.core", "not");
        PreOutMissVar = clojure.lang.RT.var("nornerio.integrated-client.design.game.card.pre-out", "pre-out-miss?");
        CloseTimerAndUiVar = clojure.lang.RT.var("nornerio.integrated-client.design.game.card.pre-out", "close-timer-and-ui");
        ConcatVar = clojure.lang.RT.var("clojure.core", "concat");
        SomeVar = clojure.lang.RT.var("clojure.core", "some?");
        EqwGameTypesVar = clojure.lang.RT.var("nornerio.integrated-client.design.game.card.card-area.utils", "eqw-game-types");
        SeqVar = clojure.lang.RT.var("clojure.core", "seq");
        FilterVar = clojure.lang.RT.var("clojure.core", "filter");
        CountVar = clojure.lang.RT.var("clojure.core", "count");
        AddVar = clojure.lang.RT.var("clojure.core", "+");
        EqualsVar = clojure.lang.RT.var("clojure.core", "=");
        IsSeqVar = clojure.lang.RT.var("clojure.core", "seq?");
        ConjVar = clojure.lang.RT.var("clojure.core", "conj");
        AudioOutCardsVar = clojure.lang.RT.var("nornerio.integrated-client.design.game.game-audio", "audio-out-cards");
        TextMissVar = clojure.lang.RT.var("nornerio.integrated-client.design.game.card.pre-out", "text-miss");
        AudioOutCardsFewVar = clojure.lang.RT.var("nornerio.integrated-client.design.game.game-audio", "audio-out-cards-few");
        LessThanVar = clojure.lang.RT.var("clojure.core", "<");
        CardsCombiAudioTagVar = clojure.lang.RT.var("nornerio.integrated-client.design.game.game-audio", "cards-combi->audio-tag");
    }

    public PlayTimelineFunction() {
    }

    /// <summary>
    /// ctx supplies the showing-game-user-pos function, the sub-game-type getter and the user
    /// out-card effect builder. args supplies :move, :state and in-game-history?. Both ctx and args
    /// may arrive as seqs of alternating keys and values.
    /// </summary>
    public override object invoke(object ctxArg, object argsArg, object stateLink) {
        object ctxIsSeq = ((global::clojure.lang.IFn)IsSeqVar.getRawRoot()).invoke(ctxArg);
        object ctx = (ctxIsSeq is bool ? (bool)ctxIsSeq : ctxIsSeq != null) ?
            ((global::clojure.lang.IPersistentMap)clojure.lang.PersistentHashMap.create((global::clojure.lang.ISeq)((global::clojure.lang.IFn)SeqVar.getRawRoot()).invoke((object)((global::clojure.lang.ISeq)ctxArg))))
             :
            ctxArg;
        // showingUserPos is invoked as a function below, with one argument before the branch and
        // three inside it. So ctx must hold a callable here even for history replay.
        object showingUserPos = clojure.lang.RT.get((object)ctx, ShowingUserPosKey);
        object subGameTypeFn = clojure.lang.RT.get((object)ctx, SubGameTypeKey);
        object userOutCardEffect = clojure.lang.RT.get((object)ctx, UserOutCardEffectKey);
        object argsIsSeq = ((global::clojure.lang.IFn)IsSeqVar.getRawRoot()).invoke(argsArg);
        object args = (argsIsSeq is bool ? (bool)argsIsSeq : argsIsSeq != null) ?
            ((global::clojure.lang.IPersistentMap)clojure.lang.PersistentHashMap.create((global::clojure.lang.ISeq)((global::clojure.lang.IFn)SeqVar.getRawRoot()).invoke((object)((global::clojure.lang.ISeq)argsArg))))
             :
            argsArg;
        object move = clojure.lang.RT.get((object)args, MoveKey);
        object state = clojure.lang.RT.get((object)args, StateKey);
        object inGameHistory = clojure.lang.RT.get((object)args, InGameHistoryFlagKey);
        // pos is read with the keyword directly on the move as given. The history branch also
        // needs isFirstPerson, so pos and the first-person comparison are computed before
        // branching.
        object pos = ((global::clojure.lang.IFn)PosKey).invoke((object)move);
        object firstPersonPos = ((global::clojure.lang.IFn)showingUserPos).invoke((object)FirstPersonPosKey);
        // = compares by value and returns a boxed Boolean, which is tested for truthiness
        // throughout.
        object isFirstPerson = ((global::clojure.lang.IFn)EqualsVar.getRawRoot()).invoke((object)pos, firstPersonPos);
        object timeline;
        if (!(inGameHistory is bool ? (bool)inGameHistory : inGameHistory != null))
        {
            object moveIsSeq = ((global::clojure.lang.IFn)IsSeqVar.getRawRoot()).invoke(move);
            // The move is converted to a map here, as ctx and args were, before :cards and
            // :combi-type are read.
            object moveMap = (moveIsSeq is bool ? (bool)moveIsSeq : moveIsSeq != null) ?
                ((global::clojure.lang.IPersistentMap)clojure.lang.PersistentHashMap.create((global::clojure.lang.ISeq)((global::clojure.lang.IFn)SeqVar.getRawRoot()).invoke((object)((global::clojure.lang.ISeq)move))))
                 :
                move;
            object cards = clojure.lang.RT.get((object)moveMap, CardsKey);
            object combi = clojure.lang.RT.get((object)moveMap, CombiTypeKey);
            // The user is looked up only to build the card effect further down.
            object user = ((global::clojure.lang.IFn)showingUserPos).invoke((object)PosKey, pos, UserKey);
            // The state's sub-game type is passed to eqw-game-types, used as a predicate. A truthy
            // result chooses the four-argument audio-tag lookup, which also sees ctx and state.
            // Otherwise the tag comes from cards and combination only.
            object isEqwGame = ((global::clojure.lang.IFn)EqwGameTypesVar.getRawRoot()).invoke((object)((global::clojure.lang.IFn)subGameTypeFn).invoke((object)state));
            object audioTag = (isEqwGame is bool ? (bool)isEqwGame : isEqwGame != null) ? ((global::clojure.lang.IFn)CombiAudioTagVar.getRawRoot()).invoke((object)cards, combi, ctx, state) : ((global::clojure.lang.IFn)CardsCombiAudioTagVar.getRawRoot()).invoke((object)cards, combi);
            // As for the move, the combination type is nested inside the combination map.
            object combiType = ((global::clojure.lang.IFn)(object)CombiTypeKey).invoke((object)combi);
            // Only the first-person position checks pre-out. pre-out-miss? gets three things: the
            // :pre-out-cards value read from the callable at ctx :db-kv, the args map, and the
            // played cards. Other positions reuse the falsey isFirstPerson, so no miss is ever
            // reported for them.
            object preOutMiss = (isFirstPerson is bool ? (bool)isFirstPerson : isFirstPerson != null) ? ((global::clojure.lang.IFn)PreOutMissVar.getRawRoot()).invoke((object)((global::clojure.lang.IFn)(object)((global::clojure.lang.IFn)(object)DbKvKey).invoke((object)ctx)).invoke((object)PreOutCardsKey), args, cards) : isFirstPerson;
            object closeTimer;
            // closeTimer is truthy only for the first-person position without a miss. First person
            // with a miss gives False, first person without a miss gives True, and other positions
            // keep the falsey isFirstPerson.
            if (!(isFirstPerson is bool ? (bool)isFirstPerson : isFirstPerson != null))
            {
                closeTimer = isFirstPerson;
            }
            else
            {
                closeTimer = !(preOutMiss is bool ? (bool)preOutMiss : preOutMiss != null) ? global::Magic.Constants.True : global::Magic.Constants.False;
            }
            // Compares against the nested combination type, so a pass is recognised only when that
            // inner value is :pass.
            object isPass = ((global::clojure.lang.IFn)EqualsVar.getRawRoot()).invoke((object)PassKey, (object)combiType);
            // A pass plays no card audio. Otherwise fewer than five cards picks the few-cards
            // audio: 4 cards gives audio-out-cards-few, and 5 gives audio-out-cards. Both are
            // passed as var roots, not called.
            object outCardsAudio = (isPass is bool ? (bool)isPass : isPass != null) ? null : clojure.lang.RT.count((object)cards) < 5L ? AudioOutCardsFewVar.getRawRoot() : AudioOutCardsVar.getRawRoot();
            global::clojure.lang.IFn filter = (global::clojure.lang.IFn)FilterVar.getRawRoot();
            // some? drops only nil, so the filter below removes the null slots and keeps any false
            // values.
            object isSome = SomeVar.getRawRoot();
            global::clojure.lang.IFn concat = (global::clojure.lang.IFn)ConcatVar.getRawRoot();
            // close-timer-and-ui is treated as a collection here: concat splices its items ahead
            // of the other links. When closeTimer is falsey, a nil closeLinks adds nothing.
            object closeLinks = (closeTimer is bool ? (bool)closeTimer : closeTimer != null) ? CloseTimerAndUiVar.getRawRoot() : null;
            // Four fixed slots in order: player voice, card-count audio, card-selection reset and
            // pass bubble. Slots left null are filtered out.
            object[] links = new object[4];
            // The voice link is whatever player-voice-from-ctx returns for this position and audio
            // tag. A nil result is dropped by the filter.
            links[0] = ((global::clojure.lang.IFn)PlayerVoiceFromCtxVar.getRawRoot()).invoke((object)ctx, state, (object)pos, (object)audioTag);
            links[1] = outCardsAudio;
            // The first-person position also gets a card-selection hyperlink whose selection is
            // the empty vector.
            links[2] = (isFirstPerson is bool ? (bool)isFirstPerson : isFirstPerson != null) ? clojure.lang.RT.mapUniqueKeys(new object[] {HyperlinkTypeKey, CardSelectionHyperlinkTypeKey, CardSelectionKey, clojure.lang.PersistentVector.EMPTY}) : null;
            object isPassBubble = ((global::clojure.lang.IFn)EqualsVar.getRawRoot()).invoke((object)PassKey, (object)combiType);
            // A pass shows a game-bubble bridge view at the mover's position, carrying the fixed
            // text literal.
            links[3] = (isPassBubble is bool ? (bool)isPassBubble : isPassBubble != null) ? clojure.lang.RT.mapUniqueKeys(new
            object[] {HyperlinkTypeKey, BridgeViewHyperlinkTypeKey, BridgeViewIdKey, GameBubbleViewIdKey, PosKey, pos, TextKey, "不要"}) : null;
            // performLinks is a lazy sequence with the close links first, then the surviving slots
            // in slot order.
            object performLinks = filter.invoke(isSome, concat.invoke((object)closeLinks, (object)clojure.lang.RT.vector(links)));
            // A combination type missing from the combi-key->game-action-scene table gives nil.
            // Then no card effect is built, and play-card-effect still receives the nil scene and
            // nil effect.
            object actionScene = clojure.lang.RT.get(CombiKeyGameActionSceneVar.getRawRoot(), (object)combiType);
            object cardEffect = (actionScene is bool ? (bool)actionScene : actionScene != null) ? (object)((global::clojure.lang.IFn)userOutCardEffect).invoke(user, actionScene) : null;
            object effectResult = ((global::clojure.lang.IFn)PlayCardEffectVar.getRawRoot()).invoke((object)actionScene, cardEffect, ctx, (object)stateLink);
            // Any nil or false result falls back to a pair holding the state link alone with
            // duration 500.
            object effectTimeline = (effectResult is bool ? (bool)effectResult : effectResult != null) ? effectResult : clojure.lang.RT.vector(new object[] {clojure.lang.RT.vector(new object[]{stateLink}),
            500L});
            // nth with a nil default returns nil rather than throwing when the pair is shorter
            // than expected.
            object effectLinks = ((global::clojure.lang.IFn)NthVar.getRawRoot()).invoke((object)effectTimeline, 0L, null);
            object effectDuration = ((global::clojure.lang.IFn)NthVar.getRawRoot()).invoke((object)effectTimeline, 1L, null);
            // The effect's links always come after the perform links.
            object allLinks = ((global::clojure.lang.IFn)ConcatVar.getRawRoot()).invoke((object)performLinks, (object)effectLinks);
            object[] entries = new object[4];
            entries[0] = DurationKey;
            // A miss lengthens the timeline by 900, so the delayed links still fit. With the
            // fallback effect the duration becomes 500 + 900 = 1400.
            entries[1] = (preOutMiss is bool ? (bool)preOutMiss : preOutMiss != null) ? ((global::clojure.lang.IFn)AddVar.getRawRoot()).invoke((object)effectDuration, 900L) : effectDuration;
            entries[2] = TriggersKey;
            // On a miss, three triggers run. The first has no :start-offset and holds a
            // timer-closer for :timer-id/pre-out, plus the result of tips-pre-out called with 2000
            // and the text-miss root. At 400 comes a pre-out-updater hyperlink with :update-type
            // :miss. At 900 come all normal links. Without a miss, a single trigger without an
            // offset carries all links.
            entries[3] = (preOutMiss is bool ? (bool)preOutMiss : preOutMiss != null) ? clojure.lang.RT.vector(new object[] {clojure.lang.RT.mapUniqueKeys(new
            object[] {HyperlinksKey, clojure.lang.RT.vector(new object[] {clojure.lang.RT.mapUniqueKeys(new object[]{HyperlinkTypeKey,
            TimerCloserHyperlinkTypeKey, TimerIdKey, PreOutTimerKey}), ((global::clojure.lang.IFn)TipsPreOutVar.getRawRoot()).invoke((object)2000L, TextMissVar.getRawRoot())})}), clojure.lang.RT.mapUniqueKeys(new object[]{StartOffsetKey, 400L, HyperlinksKey,
            clojure.lang.RT.vector(new object[] {clojure.lang.RT.mapUniqueKeys(new object[] {HyperlinkTypeKey, PreOutUpdaterHyperlinkTypeKey, UpdateTypeKey,
            MissKey})})}),clojure.lang.RT.mapUniqueKeys(new object[] {StartOffsetKey, 900L, HyperlinksKey, allLinks}) }) : clojure.lang.RT.vector(new object[] {clojure.lang.RT.mapUniqueKeys(new object[]{HyperlinksKey, allLinks})});
            timeline = clojure.lang.RT.mapUniqueKeys(entries);
        }
        else
        {
            // In history replay, the first-person position gets a zero-duration timeline whose
            // only trigger is close-timer-and-ui with the state link added by conj. Every other
            // position gets pure-state-timeline of the state link.
            timeline = (isFirstPerson is bool ? (bool)isFirstPerson : isFirstPerson != null) ? clojure.lang.RT.mapUniqueKeys(new object[] {DurationKey, 0L, TriggersKey, clojure.lang.RT.vector(new object[] {clojure.lang.RT.mapUniqueKeys(new object[]{HyperlinksKey, ((global::clojure.lang.IFn)ConjVar.getRawRoot()).invoke(CloseTimerAndUiVar.getRawRoot(), (object)stateLink)})}) }) : ((global::clojure.lang.IFn)PureStateTimelineVar.getRawRoot()).invoke((object)stateLink);
        }
        return timeline;
    }

    /// <summary>
    /// Only the three-argument form is declared.
    /// </summary>
    public override bool HasArity(int i) {
        switch (i) {
            case 3:
                return true;
            default:
                return false;
        }
    }
}

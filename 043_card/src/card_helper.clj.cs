/*
 * Builds per-card updaters that outline straight flushes in card areas. StraightFlushAreaUpdater
 * picks one by the first element of an area's :area-id: gd hands go to the hand updater var, out
 * areas go to the out updater var, and any other area gets reset-sf-suit; the chosen function is
 * passed to update-area-cards. StraightFlushCardGrouper has the hand updater's three-argument
 * shape and packs grouped straight flushes, plus those found among the other cards, into an
 * OutlineSuitStyle. StraightFlushComboMatcher has the out updater's one-argument shape and returns
 * a marking or clearing card function based on the area's :cards-move. MoveWithCombi and
 * MovesCardIds reshape moves and extract card ids.
 */
using System;
using System.Runtime;
using System.Runtime.CompilerServices;
using clojure.lang;
using Magic;
using Symbol = clojure.lang.Symbol;
using Var = clojure.lang.Var;
using String1 = System.String;
public partial class StraightFlushCardGrouper : clojure.lang.AFunction, Magic.Function<clojure.lang.IObj, object, object, object> {
    /// <summary>
    /// Reads map-entry values. Composed with MovesCardIds, it turns each suit's group of moves into
    /// that group's card ids.
    /// </summary>
    internal static clojure.lang.Var ValVar = RT.var("clojure.core", "val");
    internal static clojure.lang.Keyword SuitKey;
    internal static clojure.lang.Keyword FCntMovesFromKey;
    internal static clojure.lang.Keyword StartLineKey;
    internal static clojure.lang.Keyword SelfUsernameKey;
    internal static clojure.lang.Keyword SourceSpanKey;
    internal static clojure.lang.Keyword CombiKey;
    internal static clojure.lang.Keyword StraightFlush2Key;
    internal static clojure.lang.Keyword ElseKey;
    internal static clojure.lang.Keyword StraightFlush4Key;
    internal static clojure.lang.Keyword EndColumnKey;
    internal static clojure.lang.Keyword CardGroupsKey;
    internal static clojure.lang.Keyword StateKey;
    internal static clojure.lang.Keyword StraightFlush1Key;
    internal static clojure.lang.Keyword ColumnKey;
    internal static clojure.lang.Keyword UserStraightFlushAssistantKey;
    internal static clojure.lang.Keyword StraightFlushKey;
    internal static clojure.lang.Keyword CardKey;
    internal static clojure.lang.Keyword LineKey;
    internal static clojure.lang.Keyword HKey;
    internal static clojure.lang.Keyword PossibleStraightFlushRankKey;
    internal static clojure.lang.Keyword IdKey;
    internal static clojure.lang.Keyword CombiTypeKey;
    internal static clojure.lang.Keyword StraightFlush3Key;
    internal static clojure.lang.Keyword CardsKey;
    internal static clojure.lang.Keyword EndLineKey;
    internal static clojure.lang.Keyword StartColumnKey;
    internal static clojure.lang.Keyword DKey;
    internal static clojure.lang.Keyword ReplaceableCardKey;
    internal static clojure.lang.Keyword OutlineSuitKey;
    internal static clojure.lang.Var MapcatVar;
    internal static clojure.lang.Var EqualVar;
    internal static clojure.lang.Var SortByVar;
    internal static clojure.lang.Var ZipmapVar;
    internal static clojure.lang.Var SfColor0Var;
    internal static clojure.lang.Var TakeVar;
    internal static clojure.lang.Var MinusVar;
    internal static clojure.lang.Var CountVar;
    internal static clojure.lang.Var NotVar;
    internal static clojure.lang.Var MultiplyVar;
    internal static clojure.lang.Var KeyVar;
    internal static clojure.lang.Var NthVar;
    internal static clojure.lang.Var SameSuitColorsVar;
    internal static clojure.lang.Var SuitRankDefaultVar;
    internal static clojure.lang.Var ComplementVar;
    internal static clojure.lang.Var FilterVar;
    internal static clojure.lang.Var SfSuitRankMulVar;
    internal static clojure.lang.Var SfColor1Var;
    internal static clojure.lang.Var HashSetVar;
    internal static clojure.lang.Var SeqPredVar;
    internal static clojure.lang.Var DropVar;
    internal static clojure.lang.Var MapVar;
    internal static clojure.lang.Var ComposeVar;
    internal static clojure.lang.Var ApplyVar;
    internal static clojure.lang.Var InvalidCardsForMovesVar;
    internal static clojure.lang.Var MapIndexedVar;
    internal static clojure.lang.Var GroupByVar;
    internal static clojure.lang.Var IntoVar;
    internal static clojure.lang.Var FirstVar;
    internal static clojure.lang.Var AssocVar;
    internal static clojure.lang.Var SeqVar;
    /// <summary>
    /// Keywords and vars are interned once, when the class is first used. Each var's root is read
    /// with getRawRoot at every call, so a function redefined later is still picked up without
    /// re-running this constructor.
    /// </summary>
    static StraightFlushCardGrouper() {
        StraightFlushCardGrouper.SuitKey = clojure.lang.Keyword.intern((string)null, "suit");
        StraightFlushCardGrouper.FCntMovesFromKey = clojure.lang.Keyword.intern("design", "f-cnt->moves-from");
        StraightFlushCardGrouper.StartLineKey = clojure.lang.Keyword.intern((string)null, "start-line");
        StraightFlushCardGrouper.SelfUsernameKey = clojure.lang.Keyword.intern("design", "self-username");
        StraightFlushCardGrouper.SourceSpanKey = clojure.lang.Keyword.intern((string)null, "source-span");
        StraightFlushCardGrouper.CombiKey = clojure.lang.Keyword.intern((string)null, "combi");
        StraightFlushCardGrouper.StraightFlush2Key = clojure.lang.Keyword.intern("game-assistant.feature", "straight-flush-2");
        StraightFlushCardGrouper.ElseKey = clojure.lang.Keyword.intern((string)null, "else");
        StraightFlushCardGrouper.StraightFlush4Key = clojure.lang.Keyword.intern("game-assistant.feature", "straight-flush-4");
        StraightFlushCardGrouper.EndColumnKey = clojure.lang.Keyword.intern((string)null, "end-column");
        StraightFlushCardGrouper.CardGroupsKey = clojure.lang.Keyword.intern((string)null, "card-groups");
        StraightFlushCardGrouper.StateKey = clojure.lang.Keyword.intern((string)null, "state");
        StraightFlushCardGrouper.StraightFlush1Key = clojure.lang.Keyword.intern("game-assistant.feature", "straight-flush-1");
        StraightFlushCardGrouper.ColumnKey = clojure.lang.Keyword.intern((string)null, "column");
        StraightFlushCardGrouper.UserStraightFlushAssistantKey = clojure.lang.Keyword.intern("design", "f-user-straight-flush-assistant");
        StraightFlushCardGrouper.StraightFlushKey = clojure.lang.Keyword.intern((string)null, "straight-flush");
        StraightFlushCardGrouper.CardKey = clojure.lang.Keyword.intern((string)null, "card");
        StraightFlushCardGrouper.LineKey = clojure.lang.Keyword.intern((string)null, "line");
        StraightFlushCardGrouper.HKey = clojure.lang.Keyword.intern((string)null, "h");
        StraightFlushCardGrouper.PossibleStraightFlushRankKey = clojure.lang.Keyword.intern((string)null, "possible-straight-flush-rank");
        StraightFlushCardGrouper.IdKey = clojure.lang.Keyword.intern((string)null, "id");
        StraightFlushCardGrouper.CombiTypeKey = clojure.lang.Keyword.intern((string)null, "combi-type");
        StraightFlushCardGrouper.StraightFlush3Key = clojure.lang.Keyword.intern("game-assistant.feature", "straight-flush-3");
        StraightFlushCardGrouper.CardsKey = clojure.lang.Keyword.intern((string)null, "cards");
        StraightFlushCardGrouper.EndLineKey = clojure.lang.Keyword.intern((string)null, "end-line");
        StraightFlushCardGrouper.StartColumnKey = clojure.lang.Keyword.intern((string)null, "start-column");
        StraightFlushCardGrouper.DKey = clojure.lang.Keyword.intern((string)null, "d");
        StraightFlushCardGrouper.ReplaceableCardKey = clojure.lang.Keyword.intern((string)null, "replaceable-card?");
        StraightFlushCardGrouper.OutlineSuitKey = clojure.lang.Keyword.intern("card-effect", "outline-suit");
        StraightFlushCardGrouper.MapcatVar = RT.var("clojure.core", "mapcat");
        StraightFlushCardGrouper.EqualVar = RT.var("clojure.core", "=");
        StraightFlushCardGrouper.SortByVar = RT.var("clojure.core", "sort-by");
        StraightFlushCardGrouper.ZipmapVar = RT.var("clojure.core", "zipmap");
        StraightFlushCardGrouper.SfColor0Var = RT.var("nornerio.integrated-client.design.game.card.card-area.card-helper", "sf-color-0");
        StraightFlushCardGrouper.TakeVar = RT.var("clojure.core", "take");
        StraightFlushCardGrouper.MinusVar = RT.var("clojure.core", "-");
        StraightFlushCardGrouper.CountVar = RT.var("clojure.core", "count");
        StraightFlushCardGrouper.NotVar = RT.var("clojure.core", "not");
        StraightFlushCardGrouper.MultiplyVar = RT.var("clojure.core", "*");
        StraightFlushCardGrouper.KeyVar = RT.var("clojure.core", "key");
        StraightFlushCardGrouper.NthVar = RT.var("clojure.core", "nth");
        StraightFlushCardGrouper.SameSuitColorsVar = RT.var("nornerio.integrated-client.design.game.card.card-area.card-helper", "same-suit?->colors");
        StraightFlushCardGrouper.SuitRankDefaultVar = RT.var("nornerio.integrated-client.design.game.card.card-area.utils", "suit-rank-default");
        StraightFlushCardGrouper.ComplementVar = RT.var("clojure.core", "complement");
        StraightFlushCardGrouper.FilterVar = RT.var("clojure.core", "filter");
        StraightFlushCardGrouper.SfSuitRankMulVar = RT.var("nornerio.integrated-client.design.game.card.card-area.card-helper", "sf-suit-rank-mul");
        StraightFlushCardGrouper.SfColor1Var = RT.var("nornerio.integrated-client.design.game.card.card-area.card-helper", "sf-color-1");
        StraightFlushCardGrouper.HashSetVar = RT.var("clojure.core", "hash-set");
        StraightFlushCardGrouper.SeqPredVar = RT.var("clojure.core", "seq?");
        StraightFlushCardGrouper.DropVar = RT.var("clojure.core", "drop");
        StraightFlushCardGrouper.MapVar = RT.var("clojure.core", "map");
        StraightFlushCardGrouper.ComposeVar = RT.var("clojure.core", "comp");
        StraightFlushCardGrouper.ApplyVar = RT.var("clojure.core", "apply");
        StraightFlushCardGrouper.InvalidCardsForMovesVar = RT.var("nornerio.integrated-client.design.game.card.card-logic", "invalid-cards-for-moves");
        StraightFlushCardGrouper.MapIndexedVar = RT.var("clojure.core", "map-indexed");
        StraightFlushCardGrouper.GroupByVar = RT.var("clojure.core", "group-by");
        StraightFlushCardGrouper.IntoVar = RT.var("clojure.core", "into");
        StraightFlushCardGrouper.FirstVar = RT.var("clojure.core", "first");
        StraightFlushCardGrouper.AssocVar = RT.var("clojure.core", "assoc");
        StraightFlushCardGrouper.SeqVar = RT.var("clojure.core", "seq");
    }
    public StraightFlushCardGrouper() : base() {
    }
    /// <summary>
    /// Forwards the three arguments in order. invokeTyped treats them as ctx, event and area.
    /// </summary>
    public override object invoke(object state, object cardArea, object options) {
        return this.invokeTyped(state, cardArea, options);
    }
    /// <summary>
    /// Only the three-argument form is supported. Any other count reports false, so callers
    /// checking arity will not route other calls here.
    /// </summary>
    /// <summary>
    /// straight-flush-hand-updater: the card updater of a gd hand for the player's straight-flush
    /// assistant. Cards of groups the player made into straight flushes get sf-color-0; at level n
    /// the straight flushes found among the other cards are outlined for up to n suits, the suits
    /// with most of them first, each suit its colour and rank.
    /// </summary>
    public clojure.lang.IObj invokeTyped(object ctxArg, object eventArg, object areaArg) {
        // A seq argument, such as a list of alternating keys and values, becomes a hash map. A map
        // is not seq?, so it passes through unchanged, and so does nil; RT.get on nil returns nil,
        // so a nil ctx simply ends up with level 0.
        object ctx = RT.booleanCast(((IFn)SeqPredVar.getRawRoot()).invoke(ctxArg)) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke(ctxArg)) : ctxArg;
        object @event = RT.booleanCast(((IFn)SeqPredVar.getRawRoot()).invoke(eventArg)) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke(eventArg)) : eventArg;
        object area = RT.booleanCast(((IFn)SeqPredVar.getRawRoot()).invoke(areaArg)) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke(areaArg)) : areaArg;
        // The assistant function is optional. Without it, feature is nil and the level lookup
        // falls back to its default.
        object fAssistant = RT.get(ctx, UserStraightFlushAssistantKey);
        object feature = fAssistant == null ? null : ((IFn)fAssistant).invoke(RT.get(ctx, SelfUsernameKey));
        // sf-assistant-level is read from its var root and indexed by the feature, defaulting to
        // 0L. An unmapped feature therefore gives level 0, which skips the search below and leaves
        // only the already grouped straight flushes outlined.
        long level = RT.longCast(RT.get(RT.var("nornerio.integrated-client.design.game.card.card-area.card-helper", "sf-assistant-level").getRawRoot(), feature, 0L));
        // Keeps only the card groups that IsStraightFlush accepts, concatenates their card ids
        // with CardIdsOf, and makes a set of them. With no matching groups, (apply hash-set ())
        // yields an empty set, so the complement filter below then lets every card through.
        object grouped = ((IFn)ApplyVar.getRawRoot()).invoke(HashSetVar.getRawRoot(), ((IFn)MapcatVar.getRawRoot()).invoke(new CardIdsOf(), ((IFn)FilterVar.getRawRoot()).invoke(new IsStraightFlush(), RT.get(area, CardGroupsKey))));
        object fMoves = RT.get(ctx, FCntMovesFromKey);
        object suits = PersistentVector.EMPTY;
        // Both a positive level and a move finder are required. Otherwise suits stays an empty
        // vector, suitKeys and the second set come out empty, and the colours are requested for
        // the one-suit case.
        if (level > 0 && fMoves != null) {
            // The set works as a predicate on (:id (:card entity)): comp applies right to left, so
            // :card runs first and :id second. Entities whose card id is already in a grouped
            // straight flush are dropped, and only the :card maps of the rest are passed on.
            object cards = ((IFn)MapVar.getRawRoot()).invoke(CardKey, ((IFn)FilterVar.getRawRoot()).invoke(((IFn)ComposeVar.getRawRoot()).invoke(((IFn)ComplementVar.getRawRoot()).invoke(grouped), ((IFn)ComposeVar.getRawRoot()).invoke(IdKey, CardKey)), RT.get(area, Keyword.intern(null, "cards-entity"))));
            // The finder gets the event's :state and the remaining cards. Only the entry under key
            // 5 of its result is used. If that entry is absent, moves is nil, map and filter
            // produce empty seqs, and no suit is outlined.
            object moves = RT.get(((IFn)fMoves).invoke(RT.get(@event, StateKey), cards), 5L);
            // Each move is first reshaped by MoveWithCombi, so IsStraightFlushNested always sees a
            // :combi-type and :cards.
            object sfMoves = ((IFn)FilterVar.getRawRoot()).invoke(new IsStraightFlushNested(), ((IFn)MapVar.getRawRoot()).invoke(new MoveWithCombi(), moves));
            // comp runs right to left: :cards, then first, then :suit, so each move is filed under
            // the suit of its first card. Within each suit, moves keep their original order.
            object bySuit = ((IFn)GroupByVar.getRawRoot()).invoke(((IFn)ComposeVar.getRawRoot()).invoke(SuitKey, FirstVar.getRawRoot(), CardsKey), sfMoves);
            // sort-by orders the map entries by the key ComputeSuitRankOffset gives each one. take
            // level then keeps at most level of them. For example, with level 2 and three suits
            // found, only the first two entries after sorting survive; with one suit found, just
            // that one is kept.
            suits = ((IFn)TakeVar.getRawRoot()).invoke(level, ((IFn)SortByVar.getRawRoot()).invoke(new ComputeSuitRankOffset(), bySuit));
        }
        // suitKeys keeps the order after sorting, and this order decides which colour and which
        // index each suit receives below.
        object suitKeys = ((IFn)MapVar.getRawRoot()).invoke(KeyVar.getRawRoot(), suits);
        // Concatenates the card ids of every kept suit's moves into one set. A card that appears
        // in several straight flushes is counted once.
        object second = ((IFn)ApplyVar.getRawRoot()).invoke(HashSetVar.getRawRoot(), ((IFn)MapcatVar.getRawRoot()).invoke(((IFn)ComposeVar.getRawRoot()).invoke(new MovesCardIds(), ValVar.getRawRoot()), suits));
        // The helper only learns whether at most one suit is outlined; zero suits counts as the
        // one-suit case.
        object colors = ((IFn)SameSuitColorsVar.getRawRoot()).invoke(RT.count(suits) <= 1 ? (object)true : (object)false);
        OutlineSuitStyle f = new OutlineSuitStyle();
        // grouped marks cards of straight flushes the player already formed, and second marks
        // cards of the straight flushes found for the kept suits. The two sets cannot overlap,
        // because found moves were built only from cards outside grouped.
        f.IsFirstSetMember = grouped;
        f.IsSecondSetMember = second;
        f.colors = colors;
        // zipmap pairs positionally and stops at the shorter input. With suitKeys (:h :d) and
        // colours (c1 c2 c3), the result is {:h c1, :d c2}.
        f.SuitColors = ((IFn)ZipmapVar.getRawRoot()).invoke(suitKeys, colors);
        // map-indexed calls SuitIndexPair with each position and suit, as (0 :h) then (1 :d). into
        // collects those results into a map, so the first suit after sorting gets position 0.
        f.SuitRanks = ((IFn)IntoVar.getRawRoot()).invoke(PersistentArrayMap.EMPTY, ((IFn)MapIndexedVar.getRawRoot()).invoke(new SuitIndexPair(), suitKeys));
        return f;
    }
    public override bool HasArity(int arity) {
        if (arity != 3) {
            return false;
        }
        return true;
    }
}
/// <summary>
/// A one-argument card updater that returns a card outlined with the sf-color-0 value and no rank.
/// </summary>
public class MarkPossibleStraightFlush : clojure.lang.AFunction {
    internal static clojure.lang.Keyword PossibleStraightFlushRankKey;
    internal static clojure.lang.Keyword OutlineSuitKey;
    internal static clojure.lang.Var SfColor0Var;
    internal static clojure.lang.Var AssocVar;
    static MarkPossibleStraightFlush() {
        MarkPossibleStraightFlush.PossibleStraightFlushRankKey = clojure.lang.Keyword.intern((string)null, "possible-straight-flush-rank");
        MarkPossibleStraightFlush.OutlineSuitKey = clojure.lang.Keyword.intern("card-effect", "outline-suit");
        MarkPossibleStraightFlush.SfColor0Var = RT.var("nornerio.integrated-client.design.game.card.card-area.card-helper", "sf-color-0");
        MarkPossibleStraightFlush.AssocVar = RT.var("clojure.core", "assoc");
    }
    public MarkPossibleStraightFlush() : base() {
    }
    public override object invoke(object card) {
        // The rank key is assoc'ed with nil, so it stays in the map, unlike
        // ClearStraightFlushMark, which removes it. For example, {:id 7} becomes {:id 7,
        // :card-effect/outline-suit <sf-color-0 root>, :possible-straight-flush-rank nil}. The
        // colour is read from the var root at each call.
        return ((IFn)MarkPossibleStraightFlush.AssocVar.getRawRoot()).invoke(card, MarkPossibleStraightFlush.OutlineSuitKey, MarkPossibleStraightFlush.SfColor0Var.getRawRoot(), MarkPossibleStraightFlush.PossibleStraightFlushRankKey, null);
    }
    /// <summary>
    /// Only the one-argument card form is supported.
    /// </summary>
    public override bool HasArity(int arity) {
        if (arity != 1) {
            return false;
        }
        return true;
    }
}
/// <summary>
/// Chooses the per-card updater for an out area from the kind of move recorded there.
/// </summary>
public class StraightFlushComboMatcher : clojure.lang.AFunction {
    internal static clojure.lang.Keyword StartLineKey;
    internal static clojure.lang.Keyword SourceSpanKey;
    internal static clojure.lang.Keyword CardsMoveKey;
    internal static clojure.lang.Keyword EndColumnKey;
    internal static clojure.lang.Keyword ColumnKey;
    internal static clojure.lang.Keyword StraightFlushKey;
    internal static clojure.lang.Keyword LineKey;
    internal static clojure.lang.Keyword PossibleStraightFlushRankKey;
    internal static clojure.lang.Keyword CombiTypeKey;
    internal static clojure.lang.Keyword EndLineKey;
    internal static clojure.lang.Keyword StartColumnKey;
    internal static clojure.lang.Keyword OutlineSuitKey;
    internal static clojure.lang.Var EqualVar;
    internal static clojure.lang.Var SfColor0Var;
    internal static clojure.lang.Var SeqPredVar;
    internal static clojure.lang.Var AssocVar;
    internal static clojure.lang.Var SeqVar;
    static StraightFlushComboMatcher() {
        StraightFlushComboMatcher.StartLineKey = clojure.lang.Keyword.intern((string)null, "start-line");
        StraightFlushComboMatcher.SourceSpanKey = clojure.lang.Keyword.intern((string)null, "source-span");
        StraightFlushComboMatcher.CardsMoveKey = clojure.lang.Keyword.intern((string)null, "cards-move");
        StraightFlushComboMatcher.EndColumnKey = clojure.lang.Keyword.intern((string)null, "end-column");
        StraightFlushComboMatcher.ColumnKey = clojure.lang.Keyword.intern((string)null, "column");
        StraightFlushComboMatcher.StraightFlushKey = clojure.lang.Keyword.intern((string)null, "straight-flush");
        StraightFlushComboMatcher.LineKey = clojure.lang.Keyword.intern((string)null, "line");
        StraightFlushComboMatcher.PossibleStraightFlushRankKey = clojure.lang.Keyword.intern((string)null, "possible-straight-flush-rank");
        StraightFlushComboMatcher.CombiTypeKey = clojure.lang.Keyword.intern((string)null, "combi-type");
        StraightFlushComboMatcher.EndLineKey = clojure.lang.Keyword.intern((string)null, "end-line");
        StraightFlushComboMatcher.StartColumnKey = clojure.lang.Keyword.intern((string)null, "start-column");
        StraightFlushComboMatcher.OutlineSuitKey = clojure.lang.Keyword.intern("card-effect", "outline-suit");
        StraightFlushComboMatcher.EqualVar = RT.var("clojure.core", "=");
        StraightFlushComboMatcher.SfColor0Var = RT.var("nornerio.integrated-client.design.game.card.card-area.card-helper", "sf-color-0");
        StraightFlushComboMatcher.SeqPredVar = RT.var("clojure.core", "seq?");
        StraightFlushComboMatcher.AssocVar = RT.var("clojure.core", "assoc");
        StraightFlushComboMatcher.SeqVar = RT.var("clojure.core", "seq");
    }
    public StraightFlushComboMatcher() : base() {
    }
    /// <summary>
    /// Only the one-argument form is supported.
    /// </summary>
    /// <summary>
    /// straight-flush-out-updater: the card updater of an out area; a straight flush played there is
    /// outlined with sf-color-0.
    /// </summary>
    public override object invoke(object areaArg) {
        // Same seq-to-map normalization as the other entry points.
        object area = RT.booleanCast(((IFn)SeqPredVar.getRawRoot()).invoke(areaArg)) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke(areaArg)) : areaArg;
        object cardsMove = RT.get(area, CardsMoveKey);
        // A keyword invoked on nil returns nil, so an area with no :cards-move compares unequal
        // and its cards get cleared.
        object sf = ((IFn)EqualVar.getRawRoot()).invoke(StraightFlushKey, CombiTypeKey.invoke(cardsMove));
        // Both results are new, stateless function objects. The area decides only which one is
        // returned, not what it does to each card.
        return RT.booleanCast(sf) ? (object)new MarkPossibleStraightFlush() : new ClearStraightFlushMark();
    }
    public override bool HasArity(int arity) {
        if (arity != 1) {
            return false;
        }
        return true;
    }
}
/// <summary>
/// A one-argument card updater that removes both the outline colour and the straight-flush rank.
/// </summary>
public class ClearStraightFlushMark : clojure.lang.AFunction {
    internal static clojure.lang.Keyword PossibleStraightFlushRankKey;
    internal static clojure.lang.Keyword OutlineSuitKey;
    internal static clojure.lang.Var DissocVar;
    static ClearStraightFlushMark() {
        ClearStraightFlushMark.PossibleStraightFlushRankKey = clojure.lang.Keyword.intern((string)null, "possible-straight-flush-rank");
        ClearStraightFlushMark.OutlineSuitKey = clojure.lang.Keyword.intern("card-effect", "outline-suit");
        ClearStraightFlushMark.DissocVar = RT.var("clojure.core", "dissoc");
    }
    public ClearStraightFlushMark() : base() {
    }
    public override object invoke(object card) {
        // dissoc leaves other keys untouched, and a card carrying neither key comes back equal to
        // the input.
        return ((IFn)ClearStraightFlushMark.DissocVar.getRawRoot()).invoke(card, ClearStraightFlushMark.OutlineSuitKey, ClearStraightFlushMark.PossibleStraightFlushRankKey);
    }
    /// <summary>
    /// Only the one-argument card form is supported.
    /// </summary>
    public override bool HasArity(int arity) {
        if (arity != 1) {
            return false;
        }
        return true;
    }
}
/// <summary>
/// Picks the card updater for one area from its type and game type, then applies it through
/// update-area-cards.
/// </summary>
public class StraightFlushAreaUpdater : clojure.lang.AFunction {
    internal static clojure.lang.Keyword HandAreaTypeKey;
    internal static clojure.lang.Keyword AreaIdKey;
    internal static clojure.lang.Keyword GameTypeKey;
    internal static clojure.lang.Keyword HandForShareKey;
    internal static clojure.lang.Keyword GdKey;
    internal static clojure.lang.Keyword OutInFingerKey;
    internal static clojure.lang.Keyword OutAreaTypeKey;
    internal static clojure.lang.Var EqualVar;
    internal static clojure.lang.Var UpdateAreaCardsVar;
    internal static clojure.lang.Var StraightFlushHandUpdaterVar;
    internal static clojure.lang.Var SeqPredVar;
    internal static clojure.lang.Var FirstVar;
    internal static clojure.lang.Var SeqVar;
    internal static clojure.lang.Var ResetSfSuitVar;
    internal static clojure.lang.Var StraightFlushOutUpdaterVar;
    static StraightFlushAreaUpdater() {
        StraightFlushAreaUpdater.HandAreaTypeKey = clojure.lang.Keyword.intern("card-area-type", "hand");
        StraightFlushAreaUpdater.AreaIdKey = clojure.lang.Keyword.intern((string)null, "area-id");
        StraightFlushAreaUpdater.GameTypeKey = clojure.lang.Keyword.intern((string)null, "game-type");
        StraightFlushAreaUpdater.HandForShareKey = clojure.lang.Keyword.intern("card-area-type", "hand-for-share");
        StraightFlushAreaUpdater.GdKey = clojure.lang.Keyword.intern((string)null, "gd");
        StraightFlushAreaUpdater.OutInFingerKey = clojure.lang.Keyword.intern("card-area-type", "out-in-finger");
        StraightFlushAreaUpdater.OutAreaTypeKey = clojure.lang.Keyword.intern("card-area-type", "out");
        StraightFlushAreaUpdater.EqualVar = RT.var("clojure.core", "=");
        StraightFlushAreaUpdater.UpdateAreaCardsVar = RT.var("nornerio.integrated-client.design.game.card.card-area.utils", "update-area-cards");
        StraightFlushAreaUpdater.StraightFlushHandUpdaterVar = RT.var("nornerio.integrated-client.design.game.card.card-area.card-helper", "straight-flush-hand-updater");
        StraightFlushAreaUpdater.SeqPredVar = RT.var("clojure.core", "seq?");
        StraightFlushAreaUpdater.FirstVar = RT.var("clojure.core", "first");
        StraightFlushAreaUpdater.SeqVar = RT.var("clojure.core", "seq");
        StraightFlushAreaUpdater.ResetSfSuitVar = RT.var("nornerio.integrated-client.design.game.card.card-area.card-helper", "reset-sf-suit");
        StraightFlushAreaUpdater.StraightFlushOutUpdaterVar = RT.var("nornerio.integrated-client.design.game.card.card-area.card-helper", "straight-flush-out-updater");
    }
    public StraightFlushAreaUpdater() : base() {
    }
    /// <summary>
    /// Only the three-argument form is supported. Any other count reports false.
    /// </summary>
    /// <summary>
    /// Outlines straight flushes: the gd hand by the player's assistant, out areas by the move played
    /// there; any other area loses its outlines.
    /// </summary>
    public override object invoke(object ctx, object @event, object areaArg) {
        // Same seq-to-map normalization. The normalized area is passed on to the hand updater too;
        // as a map, it is not re-converted there.
        object area = RT.booleanCast(((IFn)SeqPredVar.getRawRoot()).invoke(areaArg)) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke(areaArg)) : areaArg;
        // The area type is the first element of :area-id. A missing :area-id gives nil, which
        // matches none of the branches, so the area falls through to reset-sf-suit.
        object areaType = ((IFn)FirstVar.getRawRoot()).invoke(RT.get(area, AreaIdKey));
        // The game type gates only the hand branch. Out areas get the out updater in any game
        // type.
        bool gd = RT.booleanCast(((IFn)EqualVar.getRawRoot()).invoke(GdKey, RT.get(area, GameTypeKey)));
        object f;
        // hand-for-share is handled exactly like hand: both get the three-argument updater with
        // ctx, event and the area.
        if (gd && (Util.equiv(areaType, HandAreaTypeKey) || Util.equiv(areaType, HandForShareKey))) {
            f = ((IFn)StraightFlushHandUpdaterVar.getRawRoot()).invoke(ctx, @event, area);
        } else if (Util.equiv(areaType, OutAreaTypeKey) || Util.equiv(areaType, OutInFingerKey)) {
            f = ((IFn)StraightFlushOutUpdaterVar.getRawRoot()).invoke(area);
        } else {
            // reset-sf-suit is used as the updater itself; it is passed along, not called here.
            f = ResetSfSuitVar.getRawRoot();
        }
        // Whatever updater was chosen is passed with the area to update-area-cards, and its result
        // is returned as-is.
        return ((IFn)UpdateAreaCardsVar.getRawRoot()).invoke(area, f);
    }
    public override bool HasArity(int arity) {
        if (arity != 3) {
            return false;
        }
        return true;
    }
}

/// <summary>
/// A move as {:combi-type combi :cards cards}, its combi being its :combi or, where the move carries
/// its :combi-type itself, the move.
/// </summary>
public class MoveWithCombi : clojure.lang.AFunction {
    internal static Keyword CombiKey = Keyword.intern((string)null, "combi");
    internal static Keyword CombiTypeKey = Keyword.intern((string)null, "combi-type");
    internal static Keyword CardsKey = Keyword.intern((string)null, "cards");
    public override object invoke(object move) {
        // ?? falls back only on null, so a missing or nil :combi makes the whole move the
        // combi-type, while a false :combi is kept. For example, {:combi :straight-flush :cards
        // cs} gives {:combi-type :straight-flush :cards cs}, and {:combi-type :straight-flush
        // :cards cs} gives {:combi-type <that move> :cards cs}.
        return RT.mapUniqueKeys(CombiTypeKey, CombiKey.invoke(move) ?? move, CardsKey, CardsKey.invoke(move));
    }
    public override bool HasArity(int arity) {
        // Only the one-argument form is supported.
        return arity == 1;
    }
}

/// <summary>
/// The card ids of a seq of moves.
/// </summary>
public class MovesCardIds : clojure.lang.AFunction {
    internal static Var MapcatVar = RT.var("clojure.core", "mapcat");
    internal static Var MapVar = RT.var("clojure.core", "map");
    internal static Var CompVar = RT.var("clojure.core", "comp");
    public override object invoke(object moves) {
        // comp applies :cards first, then (partial map :id), so each move yields its card ids and
        // mapcat joins them lazily. For example, moves [{:cards [{:id 1} {:id 2}]} {:cards [{:id
        // 3}]}] give (1 2 3). Duplicate ids are kept, which is why the caller wraps the result in
        // a hash-set.
        return ((IFn)MapcatVar.getRawRoot()).invoke(((IFn)CompVar.getRawRoot()).invoke(((IFn)RT.var("clojure.core", "partial").getRawRoot()).invoke(MapVar.getRawRoot(), Keyword.intern((string)null, "id")), Keyword.intern((string)null, "cards")), moves);
    }
    public override bool HasArity(int arity) {
        // Only the one-argument form is supported.
        return arity == 1;
    }
}

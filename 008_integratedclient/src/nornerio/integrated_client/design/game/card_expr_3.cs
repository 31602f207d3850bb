/*
 * Turns a context and a game event into render output for the seat being viewed. It builds a list
 * of card-area maps for hands, bottom, score, out-card moves, chong-guan-out and take-bottom-show.
 * Each area goes through a builder that shares an atom of card entities, and any entities an
 * out-area predicate then accepts become one extra disappear area. card-areas->card-render turns
 * all the areas into a render and its entities. The returned map joins, with concat on clashing
 * keys, a :db-tx of three :db/assoc steps, the interaction response and the turn-finish views. The
 * static constructor sets every keyword and var field that invoke reads, and the registration
 * method puts an instance in the game->render var.
 */
using System;
using clojure.lang;








/// <summary>
/// A two-argument function object; each call takes all its inputs from its arguments and the var
/// roots, so one shared instance can serve every call.
/// </summary>
public class GameToRender : AFunction {
    //nornerio.integrated-client.design.game.card/card-render
    internal static Keyword CardRenderKey;
    //play-fx
    internal static Keyword PlayFxKey;
    //card-area-type/hand
    internal static Keyword HandAreaTypeKey;
    //card-area-type/bottom
    internal static Keyword BottomAreaTypeKey;
    //db-kv
    internal static Keyword DbKvKey;
    //start-line
    internal static Keyword StartLineKey;
    //entity-type
    internal static Keyword EntityTypeKey;
    //source-span
    internal static Keyword SourceSpanKey;
    //game-influence-move
    internal static Keyword GameInfluenceMoveKey;
    //declare-result
    internal static Keyword DeclareResultKey;
    //bottom
    internal static Keyword BottomKey;
    //moves
    internal static Keyword MovesKey;
    //score-cards
    internal static Keyword ScoreCardsKey;
    //cards-move
    internal static Keyword CardsMoveKey;
    //design/f-sub-game-type
    internal static Keyword SubGameTypeKey;
    //f-new-entity-id
    internal static Keyword NewEntityIdKey;
    //raw-area-id
    internal static Keyword RawAreaIdKey;
    //username
    internal static Keyword UsernameKey;
    //end-column
    internal static Keyword EndColumnKey;
    //pos
    internal static Keyword PosKey;
    //type
    internal static Keyword TypeKey;
    //design/f-next-acts
    internal static Keyword NextActsKey;
    //state
    internal static Keyword StateKey;
    //user-pos
    internal static Keyword UserPosKey;
    //entity-id
    internal static Keyword EntityIdKey;
    //area-id
    internal static Keyword AreaIdKey;
    //hand
    internal static Keyword HandKey;
    //act
    internal static Keyword ActKey;
    //chong-guan-out
    internal static Keyword ChongGuanOutKey;
    //card-area-type
    internal static Keyword CardAreaTypeKey;
    //column
    internal static Keyword ColumnKey;
    //game-type
    internal static Keyword GameTypeKey;
    //design/f-on-turn-moves
    internal static Keyword OnTurnMovesKey;
    //card
    internal static Keyword CardKey;
    //view-idx
    internal static Keyword ViewIndexKey;
    //db/assoc
    internal static Keyword DbAssocKey;
    //card-area-type/discard
    internal static Keyword DiscardAreaTypeKey;
    //line
    internal static Keyword LineKey;
    //card-area-type/disappear
    internal static Keyword DisappearAreaTypeKey;
    //id
    internal static Keyword IdKey;
    //design/card-entity
    internal static Keyword CardEntityKey;
    //cards
    internal static Keyword CardsKey;
    //end-line
    internal static Keyword EndLineKey;
    //start-column
    internal static Keyword StartColumnKey;
    //nornerio.integrated-client.design.game.card/card-entity
    internal static Keyword CardEntityQualifiedKey;
    //card-area-type/score
    internal static Keyword ScoreAreaTypeKey;
    //design/showing-game-user-pos
    internal static Keyword ShowingUserPosKey;
    //nornerio.integrated-client.design.game.card/last-render-event
    internal static Keyword LastRenderEventKey;
    //design/f-cards
    internal static Keyword CardsFieldKey;
    //db-tx
    internal static Keyword DbTxKey;
    //play
    internal static Keyword PlayKey;
    //cards-entity
    internal static Keyword CardsEntityKey;
    //card-area-type/take-bottom-show
    internal static Keyword TakeBottomShowAreaTypeKey;
    //user
    internal static Keyword UserKey;
    //entity-type/poker-card
    internal static Keyword PokerCardEntityTypeKey;
    //users
    internal static Keyword UsersKey;
    //seat
    internal static Keyword SeatKey;
    //card-area-type/out
    internal static Keyword OutAreaTypeKey;
    //take-bottom-show
    internal static Keyword TakeBottomShowKey;
    //clojure.core/group-by
    internal static Var GroupByVar;
    //nornerio.integrated-client.design.game.card/out-cards
    internal static Var OutCardsVar;
    //clojure.core/nth
    internal static Var NthVar;
    //clojure.core/chunk-rest
    internal static Var ChunkRestVar;
    //clojure.core/set
    internal static Var SetVar;
    //clojure.core/chunk-first
    internal static Var ChunkFirstVar;
    //clojure.core/first
    internal static Var FirstVar;
    //clojure.core/chunk
    internal static Var ChunkVar;
    //clojure.core/rest
    internal static Var RestVar;
    //clojure.core/chunked-seq?
    internal static Var ChunkedSeqPredVar;
    //clojure.core/mapv
    internal static Var MapvVar;
    //nornerio.integrated-client.design.game.card.card-ui/card-interact-response
    internal static Var CardInteractResponseVar;
    //nornerio.integrated-client.design.game.card.card-area/card-areas->card-render
    internal static Var CardAreasToRenderVar;
    //clojure.core/chunk-append
    internal static Var ChunkAppendVar;
    //clojure.core/swap!
    internal static Var SwapVar;
    //clojure.core/int
    internal static Var IntVar;
    //clojure.core/vals
    internal static Var ValsVar;
    //clojure.core/deref
    internal static Var DerefVar;
    //clojure.core/unchecked-inc
    internal static Var UncheckedIncVar;
    //clojure.core/partial
    internal static Var PartialVar;
    //clojure.core/last
    internal static Var LastVar;
    //clojure.core/chunk-cons
    internal static Var ChunkConsVar;
    //clojure.core/concat
    internal static Var ConcatVar;
    //clojure.core/some?
    internal static Var SomePredVar;
    //nornerio.integrated-client.design.game.card.card-area.utils/eqw-game-types
    internal static Var EqwGameTypesVar;
    //clojure.core/some
    internal static Var SomeVar;
    //clojure.core/assoc
    internal static Var AssocVar;
    //clojure.core/comp
    internal static Var CompVar;
    //clojure.core/seq
    internal static Var SeqVar;
    //clojure.core/dissoc
    internal static Var DissocVar;
    //clojure.core/map
    internal static Var MapVar;
    //clojure.core/atom
    internal static Var AtomVar;
    //clojure.core/filter
    internal static Var FilterVar;
    //clojure.core/count
    internal static Var CountVar;
    //clojure.core/=
    internal static Var EqualVar;
    //clojure.core/seq?
    internal static Var SeqPredVar;
    //clojure.core/range
    internal static Var RangeVar;
    //clojure.core/merge-with
    internal static Var MergeWithVar;
    //nornerio.integrated-client.design.game.card.card-ui/turn-finish-views
    internal static Var TurnFinishViewsVar;
    //clojure.core/cons
    internal static Var ConsVar;
    //clojure.core/chunk-buffer
    internal static Var ChunkBufferVar;
    //clojure.core/<
    internal static Var LessThanVar;
    
    /// <summary>
    /// Interns each keyword once and looks up each var by name. invoke reads var roots with
    /// getRawRoot at call time, so a later rebinding of a var's root is used without rebuilding
    /// this class.
    /// </summary>
    static GameToRender()
    {
      CardRenderKey = Keyword.intern("nornerio.integrated-client.design.game.card", "card-render");
      PlayFxKey = Keyword.intern(null, "play-fx");
      HandAreaTypeKey = Keyword.intern("card-area-type", "hand");
      BottomAreaTypeKey = Keyword.intern("card-area-type", "bottom");
      DbKvKey = Keyword.intern(null, "db-kv");
      StartLineKey = Keyword.intern(null, "start-line");
      EntityTypeKey = Keyword.intern(null, "entity-type");
      SourceSpanKey = Keyword.intern(null, "source-span");
      GameInfluenceMoveKey = Keyword.intern(null, "game-influence-move");
      DeclareResultKey = Keyword.intern(null, "declare-result");
      BottomKey = Keyword.intern(null, "bottom");
      MovesKey = Keyword.intern(null, "moves");
      ScoreCardsKey = Keyword.intern(null, "score-cards");
      CardsMoveKey = Keyword.intern(null, "cards-move");
      SubGameTypeKey = Keyword.intern("design", "f-sub-game-type");
      NewEntityIdKey = Keyword.intern(null, "f-new-entity-id");
      RawAreaIdKey = Keyword.intern(null, "raw-area-id");
      UsernameKey = Keyword.intern(null, "username");
      EndColumnKey = Keyword.intern(null, "end-column");
      PosKey = Keyword.intern(null, "pos");
      TypeKey = Keyword.intern(null, "type");
      NextActsKey = Keyword.intern("design", "f-next-acts");
      StateKey = Keyword.intern(null, "state");
      UserPosKey = Keyword.intern(null, "user-pos");
      EntityIdKey = Keyword.intern(null, "entity-id");
      AreaIdKey = Keyword.intern(null, "area-id");
      HandKey = Keyword.intern(null, "hand");
      ActKey = Keyword.intern(null, "act");
      ChongGuanOutKey = Keyword.intern(null, "chong-guan-out");
      CardAreaTypeKey = Keyword.intern(null, "card-area-type");
      ColumnKey = Keyword.intern(null, "column");
      GameTypeKey = Keyword.intern(null, "game-type");
      OnTurnMovesKey = Keyword.intern("design", "f-on-turn-moves");
      CardKey = Keyword.intern(null, "card");
      ViewIndexKey = Keyword.intern(null, "view-idx");
      DbAssocKey = Keyword.intern("db", "assoc");
      DiscardAreaTypeKey = Keyword.intern("card-area-type", "discard");
      LineKey = Keyword.intern(null, "line");
      DisappearAreaTypeKey = Keyword.intern("card-area-type", "disappear");
      IdKey = Keyword.intern(null, "id");
      CardEntityKey = Keyword.intern("design", "card-entity");
      CardsKey = Keyword.intern(null, "cards");
      EndLineKey = Keyword.intern(null, "end-line");
      StartColumnKey = Keyword.intern(null, "start-column");
      CardEntityQualifiedKey = Keyword.intern("nornerio.integrated-client.design.game.card", "card-entity");
      ScoreAreaTypeKey = Keyword.intern("card-area-type", "score");
      ShowingUserPosKey = Keyword.intern("design", "showing-game-user-pos");
      LastRenderEventKey = Keyword.intern("nornerio.integrated-client.design.game.card", "last-render-event");
      CardsFieldKey = Keyword.intern("design", "f-cards");
      DbTxKey = Keyword.intern(null, "db-tx");
      PlayKey = Keyword.intern(null, "play");
      CardsEntityKey = Keyword.intern(null, "cards-entity");
      TakeBottomShowAreaTypeKey = Keyword.intern("card-area-type", "take-bottom-show");
      UserKey = Keyword.intern(null, "user");
      PokerCardEntityTypeKey = Keyword.intern("entity-type", "poker-card");
      UsersKey = Keyword.intern(null, "users");
      SeatKey = Keyword.intern(null, "seat");
      OutAreaTypeKey = Keyword.intern("card-area-type", "out");
      TakeBottomShowKey = Keyword.intern(null, "take-bottom-show");
      GroupByVar = RT.var("clojure.core", "group-by");
      OutCardsVar = RT.var("nornerio.integrated-client.design.game.card", "out-cards");
      NthVar = RT.var("clojure.core", "nth");
      ChunkRestVar = RT.var("clojure.core", "chunk-rest");
      SetVar = RT.var("clojure.core", "set");
      ChunkFirstVar = RT.var("clojure.core", "chunk-first");
      FirstVar = RT.var("clojure.core", "first");
      ChunkVar = RT.var("clojure.core", "chunk");
      RestVar = RT.var("clojure.core", "rest");
      ChunkedSeqPredVar = RT.var("clojure.core", "chunked-seq?");
      MapvVar = RT.var("clojure.core", "mapv");
      CardInteractResponseVar = RT.var("nornerio.integrated-client.design.game.card.card-ui", "card-interact-response");
      CardAreasToRenderVar = RT.var("nornerio.integrated-client.design.game.card.card-area", "card-areas->card-render");
      ChunkAppendVar = RT.var("clojure.core", "chunk-append");
      SwapVar = RT.var("clojure.core", "swap!");
      IntVar = RT.var("clojure.core", "int");
      ValsVar = RT.var("clojure.core", "vals");
      DerefVar = RT.var("clojure.core", "deref");
      UncheckedIncVar = RT.var("clojure.core", "unchecked-inc");
      PartialVar = RT.var("clojure.core", "partial");
      LastVar = RT.var("clojure.core", "last");
      ChunkConsVar = RT.var("clojure.core", "chunk-cons");
      ConcatVar = RT.var("clojure.core", "concat");
      SomePredVar = RT.var("clojure.core", "some?");
      EqwGameTypesVar = RT.var("nornerio.integrated-client.design.game.card.card-area.utils", "eqw-game-types");
      SomeVar = RT.var("clojure.core", "some");
      AssocVar = RT.var("clojure.core", "assoc");
      CompVar = RT.var("clojure.core", "comp");
      SeqVar = RT.var("clojure.core", "seq");
      DissocVar = RT.var("clojure.core", "dissoc");
      MapVar = RT.var("clojure.core", "map");
      AtomVar = RT.var("clojure.core", "atom");
      FilterVar = RT.var("clojure.core", "filter");
      CountVar = RT.var("clojure.core", "count");
      EqualVar = RT.var("clojure.core", "=");
      SeqPredVar = RT.var("clojure.core", "seq?");
      RangeVar = RT.var("clojure.core", "range");
      MergeWithVar = RT.var("clojure.core", "merge-with");
      TurnFinishViewsVar = RT.var("nornerio.integrated-client.design.game.card.card-ui", "turn-finish-views");
      ConsVar = RT.var("clojure.core", "cons");
      ChunkBufferVar = RT.var("clojure.core", "chunk-buffer");
      LessThanVar = RT.var("clojure.core", "<");
    }

    public GameToRender()
    {
    }

    public override Object invoke(Object ctxArg, Object eventArg)
    {
        object rawCtx = ctxArg;

        // A seq argument, such as keyword arguments passed as a flat list, is turned into a hash
        // map so the lookups below work on either form. Any other value, a map or nil, is used as
        // it is, and RT.get on nil gives nil for every key.
        object ctxIsSeq = ((IFn)SeqPredVar.getRawRoot()).invoke(rawCtx);

        // The `is bool ? ... : != null` form is Clojure truthiness, where only false and null
        // count as false; the same test recurs below.
        object ctxMap = (ctxIsSeq is bool ? (bool)ctxIsSeq : ctxIsSeq != null) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq)rawCtx)) : rawCtx;
        object ctx = ctxMap;
        // Most of these context values are invoked as functions further down, so each must be
        // callable when the branch that uses it runs.
        object nextActs = RT.get(ctxMap, NextActsKey);
        object cards = RT.get(ctxMap, CardsFieldKey);
        object onTurnMoves = RT.get(ctxMap, OnTurnMovesKey);
        object cardEntity = RT.get(ctxMap, CardEntityKey);
        object subGameType = RT.get(ctxMap, SubGameTypeKey);
        object newEntityId = RT.get(ctxMap, NewEntityIdKey);
        object dbKv = RT.get(ctxMap, DbKvKey);
        object rawEvent = eventArg;

        object eventIsSeq = ((IFn)SeqPredVar.getRawRoot()).invoke(rawEvent);

        // The event gets the same seq-to-map step; its :state, :user-pos and :play-fx steer the
        // rest of the method.
        object eventMap = (eventIsSeq is bool ? (bool)eventIsSeq : eventIsSeq != null) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq)rawEvent)) : rawEvent;
        object gameEvent = eventMap;
        object state = RT.get(eventMap, StateKey);
        object userPos = RT.get(eventMap, UserPosKey);
        object playFx = RT.get(eventMap, PlayFxKey);
        object givenUserPos = userPos;

        object givenUserPosTest = givenUserPos;

        // A truthy :user-pos from the event wins, else the context's :design/showing-game-user-pos
        // is used. Either way the result is invoked as a function with key/value arguments below
        // and is also handed to the entity builder.
        object showingUserPos = (givenUserPos is bool ? (bool)givenUserPosTest : givenUserPosTest != null) ? givenUserPos : ((IFn)ShowingUserPosKey).invoke(ctx);
        // Asks the chosen function for :pos with :view-idx 0. When this is nil or false, viewState
        // and influenceMove both become nil, so every later query runs against a nil state and nil
        // influence move.
        object viewPos = ((IFn)showingUserPos).invoke(ViewIndexKey, 0L, PosKey);
        object viewPosTest = viewPos;

        object viewState = (viewPos is bool ? (bool)viewPosTest : viewPosTest != null) ? state : null;
        object viewPosCheck = viewPos;

        object influenceMove = (viewPos is bool ? (bool)viewPosCheck : viewPosCheck != null) ? ((IFn)dbKv).invoke(GameInfluenceMoveKey) : null;
        object users = ((IFn)showingUserPos).invoke(UsersKey);
        // count of nil is 0, which gives an empty range and so no hand areas.
        int userCount = RT.count(users);
        object gameType = ((IFn)subGameType).invoke(viewState);
        // Keyword lookups on a nil influence move return nil, so chong-guan-out and
        // take-bottom-show simply add no areas then.
        object chongGuanOut = ((IFn)ChongGuanOutKey).invoke(influenceMove);
        object takeBottomShow = ((IFn)TakeBottomShowKey).invoke(influenceMove);
        object eqwGameTypes = ((IFn)EqwGameTypesVar.getRawRoot()).invoke(gameType);

        object eqwTest = eqwGameTypes;

        // For a game type that eqw-game-types marks truthy, the influence move's :declare-result
        // decides. For any other type declareResult keeps the falsy value, so hand areas are
        // built. Example: a truthy eqw result and a non-nil :declare-result skip the hands
        // entirely.
        object declareResult = (eqwGameTypes is bool ? (bool)eqwTest : eqwTest != null) ? ((IFn)DeclareResultKey).invoke(influenceMove) : eqwGameTypes;
        IFn concatFn = (IFn)ConcatVar.getRawRoot();
        object declareTest = declareResult;

        IFn handFactory;

        object handAreas;


        if (!(declareResult is bool ? (bool)declareTest : declareTest != null))
        {

          // The factory gets the cards function and the view state, then is called once on (range
          // userCount), e.g. (0 1 2 3) for four users.
          HandCardSeqFactory factory = new HandCardSeqFactory();
          factory.CardEntityFactory = cards;
          factory.state = viewState;
          handFactory = factory;
          handAreas = ((IFn)handFactory).invoke(((IFn)RangeVar.getRawRoot()).invoke(userCount));
        }
        else
        {

          handAreas = null;
        }

        // The cards function is queried with {:type :bottom}. seq turns an empty result into null,
        // so an empty bottom gives no area rather than an area with no cards.
        ISeq bottomCards = (ISeq)((IFn)SeqVar.getRawRoot()).invoke(((IFn)cards).invoke(viewState, (APersistentMap)RT.mapUniqueKeys(TypeKey, BottomKey)));
        ISeq bottomSeq;
        APersistentVector bottomAreas;

        if (bottomCards == null)
        {
          bottomAreas = null;
        }
        else
        {

          bottomSeq = bottomCards;

          // One bottom area pinned to view index 0.
          bottomAreas = (APersistentVector)RT.vector((APersistentMap)RT.mapUniqueKeys(CardsKey, bottomSeq, CardAreaTypeKey, BottomAreaTypeKey, ViewIndexKey, 0L));
        }

        // Score cards follow the same rule, queried with {:type :score-cards} and tagged with the
        // score area type.
        ISeq scoreCards = (ISeq)((IFn)SeqVar.getRawRoot()).invoke(((IFn)cards).invoke(viewState, (APersistentMap)RT.mapUniqueKeys(TypeKey, ScoreCardsKey)));
        ISeq scoreSeq;
        APersistentVector scoreAreas;

        if (scoreCards == null)
        {
          scoreAreas = null;
        }
        else
        {

          scoreSeq = scoreCards;

          scoreAreas = (APersistentVector)RT.vector((APersistentMap)RT.mapUniqueKeys(CardsKey, scoreSeq, CardAreaTypeKey, ScoreAreaTypeKey, ViewIndexKey, 0L));
        }

        // concat skips nil parts, so missing hand, bottom or score areas just drop out of the
        // list.
        object baseAreas = concatFn.invoke(handAreas, bottomAreas, scoreAreas);
        IFn setFn = (IFn)SetVar.getRawRoot();
        IFn filterFn = (IFn)FilterVar.getRawRoot();
        object somePred = SomePredVar.getRawRoot();
        IFn mapFn = (IFn)MapVar.getRawRoot();
        IObj playedCardSelector = ((IObj)new PlayedCardSelector()).withMeta((IPersistentMap)RT.mapUniqueKeys(LineKey, 49, ColumnKey, 32, SourceSpanKey, RT.mapUniqueKeys(StartLineKey, 49, StartColumnKey, 32, EndLineKey, 51, EndColumnKey, 40)));
        object playFxTest = playFx;
        // While :play-fx is truthy the selector is mapped over nil, giving an empty set. Otherwise
        // PlayedCardSelector runs on each next act of the view state, nils are dropped and the
        // rest form a set. A Clojure set is callable as a membership test, which is how it can
        // serve as the mapper's DiscardPredicate.
        object playedCards = setFn.invoke(filterFn.invoke(somePred, mapFn.invoke(playedCardSelector, (playFx is bool ? (bool)playFxTest : playFxTest != null) ? null : ((IFn)nextActs).invoke(viewState))));
        // turnMoves is used twice: here for its :moves and later by turn-finish-views.
        object turnMoves = ((IFn)onTurnMoves).invoke(viewState);
        IFn movesMapFn = (IFn)MapVar.getRawRoot();
        CardsMoveMapper movesMapper = new CardsMoveMapper();
        movesMapper.DiscardPredicate = playedCards;
        // Keeps only :moves entries whose :act satisfies out-cards and groups them by PosAccessor.
        // CardsMoveMapper is then mapped over the grouped map, so each call gets one [key moves]
        // entry. The result is lazy and the same sequence is also passed to turn-finish-views.
        object moveAreas = movesMapFn.invoke(((IObj)movesMapper).withMeta((IPersistentMap)RT.mapUniqueKeys(LineKey, 58, ColumnKey, 31, SourceSpanKey, RT.mapUniqueKeys(StartLineKey, 58, StartColumnKey, 31, EndLineKey, 65, EndColumnKey, 58))), ((IFn)GroupByVar.getRawRoot()).invoke(new PosAccessor(), ((IFn)FilterVar.getRawRoot()).invoke(((IFn)CompVar.getRawRoot()).invoke(OutCardsVar.getRawRoot(), ActKey), ((IFn)MovesKey).invoke(turnMoves))));
        // Each value of the :chong-guan-out map becomes an area as it stands; nil yields none.
        object outAreas = ((IFn)ValsVar.getRawRoot()).invoke(chongGuanOut);
        // Only a non-empty :cards under :take-bottom-show yields its single area, at view index 0.
        object takeBottomAreas = ((ISeq)((IFn)SeqVar.getRawRoot()).invoke(((IFn)CardsKey).invoke(takeBottomShow)) != null ? RT.vector(RT.mapUniqueKeys(CardAreaTypeKey, TakeBottomShowAreaTypeKey, CardsKey, ((IFn)CardsKey).invoke(takeBottomShow), ViewIndexKey, 0L)) : (APersistentVector)null);
        // The atom starts from the context's card-entity map and reaches the builder through its
        // remaining field; the same atom is read again after all areas are built.
        object entityAtom = ((IFn)AtomVar.getRawRoot()).invoke(cardEntity);
        // The builder holds the seat function, the atom, the original entity map, the new-id
        // supplier and the game type for every area it is given.
        CardEntityBuilder builder = new CardEntityBuilder();
        builder.GetInFunction = showingUserPos;
        builder.remaining = entityAtom;
        builder.EntityMap = cardEntity;
        builder.EntityIdSupplier = newEntityId;
        builder.GameTypeValue = gameType;
        IObj buildEntity = ((IObj)builder).withMeta((IPersistentMap)RT.mapUniqueKeys(LineKey, 72, ColumnKey, 22, SourceSpanKey, RT.mapUniqueKeys(StartLineKey, 72, StartColumnKey, 22, EndLineKey, 90, EndColumnKey, 56)));
        // mapv is eager, so every area has gone through the builder before the atom is
        // dereferenced on the next line; with a lazy map the deref could run before the builder
        // saw any area. Areas reach the builder in the order base, moves, out, take-bottom.
        object cardAreas = ((IFn)MapvVar.getRawRoot()).invoke(buildEntity, ((IFn)ConcatVar.getRawRoot()).invoke(baseAreas, moveAreas, outAreas, takeBottomAreas));
        // Gathers the entities left in the atom's values that OutAreaPredicate accepts; seq makes
        // this null when none match.
        ISeq outEntities = (ISeq)((IFn)SeqVar.getRawRoot()).invoke(((IFn)FilterVar.getRawRoot()).invoke((IFn)new OutAreaPredicate(), ((IFn)ValsVar.getRawRoot()).invoke(((IFn)DerefVar.getRawRoot()).invoke(entityAtom))));
        ISeq outEntitySeq = (ISeq)null;
        APersistentVector disappearAreaId;
        APersistentVector disappearAreas;

        if (outEntities == null)
        {
          disappearAreas = null;
        }
        else {
            outEntitySeq = outEntities;
            // These entities form one disappear area with area id [:card-area-type/disappear 0],
            // the game type, and a :cards-entity vector. RawAreaIdAssoc, holding that same area
            // id, is applied to each entity to build that vector.
            disappearAreaId = (APersistentVector)RT.vector(DisappearAreaTypeKey, 0L);
            object[] disappearItems = new object[1];
            object[] disappearItemsRef = disappearItems;
            object[] areaEntries = new object[6];
            areaEntries[0] = AreaIdKey;
            areaEntries[1] = disappearAreaId;
            areaEntries[2] = GameTypeKey;
            areaEntries[3] = gameType;
            areaEntries[4] = CardsEntityKey;
            object[] areaEntriesRef = areaEntries;
            IFn mapvFn = (IFn)MapvVar.getRawRoot();
            RawAreaIdAssoc areaIdAssoc = new RawAreaIdAssoc();
            areaIdAssoc.RawAreaIds = disappearAreaId;
            areaEntriesRef[5] = mapvFn.invoke(areaIdAssoc, outEntitySeq);
            disappearItemsRef[0] = RT.mapUniqueKeys(areaEntries);
            disappearAreas = (APersistentVector)RT.vector(disappearItems);
        }

        object extraAreas = disappearAreas;
        // The render function gets the context, the event and every area. Its result is read as a
        // pair, with nth defaulting to nil, so a shorter result leaves the missing part nil.
        object rendered = ((IFn)CardAreasToRenderVar.getRawRoot()).invoke(ctx, gameEvent, ((IFn)ConcatVar.getRawRoot()).invoke(cardAreas, extraAreas));
        object cardRender = ((IFn)NthVar.getRawRoot()).invoke(rendered, 0L, null);
        object cardEntities = ((IFn)NthVar.getRawRoot()).invoke(rendered, 1L, null);
        object playFxCheck = playFx;
        // No interaction response is produced while :play-fx is truthy; merge-with skips the nil.
        object interactResponse = (playFx is bool ? (bool)playFxCheck : playFxCheck != null) ? null : ((IFn)CardInteractResponseVar.getRawRoot()).invoke(ctx, gameEvent, cardEntities, viewPos, gameType);
        object finishViews = ((IFn)TurnFinishViewsVar.getRawRoot()).invoke(gameType, turnMoves, moveAreas, dbKv);
        // merge-with concat joins the three maps. If interactResponse or finishViews also carry
        // :db-tx, their steps are appended after the three assoc steps rather than replacing them.
        // Example: interactResponse {:db-tx [a]} gives :db-tx (assoc-event assoc-entities
        // assoc-render a). The event stored under last-render-event is what WrappedEventMerger
        // reads back on the next call.
        return ((IFn)MergeWithVar.getRawRoot()).invoke(ConcatVar.getRawRoot(), RT.mapUniqueKeys(DbTxKey, RT.vector(RT.vector(DbAssocKey, LastRenderEventKey, gameEvent), RT.vector(DbAssocKey, CardEntityQualifiedKey, cardEntities), RT.vector(DbAssocKey, CardRenderKey, cardRender))), interactResponse, finishViews);
    }

    public override bool HasArity(int arity)
    {
      // Only a two-argument call (context, event) is accepted.
      if (arity != 2)
          return false;
      return true;
    }

}







namespace nornerio.integrated_client.design.game
{
  public static class card_expr_3
    {
        static public void RegisterGameToRender()
        {

            {
            // Binds a new GameToRender as the root of game->render. The metadata lists the
            // destructured context and event keys as arglists and adds a doc string and source
            // position.
            Var gameToRenderVar = RT.var("nornerio.integrated-client.design.game.card", "game->render");
            gameToRenderVar.bindRoot(new GameToRender());
            gameToRenderVar.setMeta((IPersistentMap)RT.mapUniqueKeys(new Object[] { Keyword.intern(null, "arglists"), PersistentList.create(new object[] {(APersistentVector)RT.vector(new Object[] { RT.mapUniqueKeys(Keyword.intern("design", "keys"), (APersistentVector)RT.vector(new Object[] { Symbol.intern(null, "f-next-acts"), Symbol.intern(null, "f-cards"), Symbol.intern(null, "f-on-turn-moves"), Symbol.intern(null, "card-entity"), Symbol.intern(null, "f-sub-game-type")}), Keyword.intern(null, "keys"), (APersistentVector)RT.vector(new Object[] { Symbol.intern(null, "f-new-entity-id"), Symbol.intern(null, "db-kv")}), Keyword.intern(null, "as"), Symbol.intern(null, "ctx")), RT.mapUniqueKeys(Keyword.intern(null, "keys"), (APersistentVector)RT.vector(new Object[] { Symbol.intern(null, "state"), Symbol.intern(null, "user-pos"), Symbol.intern(null, "play-fx")}), Keyword.intern(null, "as"), Symbol.intern(null, "event"))}) }), Keyword.intern(null, "doc"), "技术域-集成层。基于game-flow的state，映射出牌局数据，传给设计函数，输出渲染数据。\n  设计域-集成层。基于牌局数据，映射出渲染数据。", Keyword.intern(null, "source-span"), RT.mapUniqueKeys(new Object[] { Keyword.intern(null, "start-line"), 10, Keyword.intern(null, "start-column"), 2, Keyword.intern(null, "end-line"), 111, Keyword.intern(null, "end-column"), 34}), Keyword.intern(null, "column"), 2, Keyword.intern(null, "line"), 10, Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/game/card.clj"}));
            }

        }
    }
}

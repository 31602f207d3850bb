/*
 * Defines the game-perform functions combi-type-name and base-score-view and the constant
 * show-look-partner-ui. It also registers move-timeline methods for :declare-add-base-score,
 * :hint-cards-count, :hint-finish-order, :declare-take-over and :look-partner-cards. Each method
 * takes db, a data map carrying :move (and sometimes :in-game-history?), and a caller hyperlink.
 * It returns a map of :duration and :triggers, where each trigger holds :hyperlinks and may hold a
 * :start-offset. Db hyperlinks store the move under an assoc-in path, view hyperlinks pass the
 * move or values derived from it to a view, and the caller's hyperlink goes last. The static eval
 * methods bind the vars and register the methods; each registration needs move-timeline to already
 * be a MultiFn, and the methods read the vars they use only when they are called.
 */
using clojure.lang;
namespace nornerio.integrated_client.design.game {
public static class game_perform_expr_15 {
/// <summary>
/// Binds combi-type-name to a CombiTypeNameFunction and sets metadata with a one-argument arglist
/// [move] and its source position. base-score-view calls it through this var at call time.
/// </summary>
public static void eval(){
{RT.var("nornerio.integrated-client.design.game.game-perform", "combi-type-name").bindRoot(new CombiTypeNameFunction());RT.var("nornerio.integrated-client.design.game.game-perform", "combi-type-name").setMeta((APersistentMap)new PersistentArrayMap(new object[] { RT.keyword(null, "arglists"), PersistentList.create(new object[] { RT.vector(Symbol.intern(null, "move")) }),RT.keyword(null, "source-span"),new PersistentArrayMap(new object[] { RT.keyword(null, "start-line"), 163, RT.keyword(null, "start-column"), 2, RT.keyword(null, "end-line"), 172, RT.keyword(null, "end-column"), 52}),RT.keyword(null, "column"), 2, RT.keyword(null, "line"), 163, RT.keyword(null, "file"), @"/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/game/game_perform.clj" }));}
  }
}
}
/// <summary>
/// Builds the game-object-view hyperlink for base-score-view from a move map. The static fields are
/// initialised inline, and RT.var interns a var even if it is not yet bound.
/// </summary>
public class BaseScoreView : AFunction {
internal static readonly Keyword HyperlinkTypeKey =  Keyword.intern( "hyperlink", "type");
internal static readonly Keyword AddBaseScoreKey =  Keyword.intern( null, "add-base-score");
internal static readonly Keyword BaseScoreViewKey =  Keyword.intern( "game-object-view", "base-score-view");
internal static readonly Keyword AddTextKey =  Keyword.intern( null, "add-text");
internal static readonly Keyword GameObjectViewTypeKey =  Keyword.intern( "hyperlink.type", "game-object-view");
internal static readonly Keyword GameObjectIdKey =  Keyword.intern( null, "game-object-id");
internal static readonly Keyword BaseScoreKey =  Keyword.intern( null, "base-score");
internal static readonly Var StrFnVar =  RT.var( "clojure.core", "str");
internal static readonly Var CombiTypeNameVar =  RT.var( "nornerio.integrated-client.design.game.game-perform", "combi-type-name");
internal static readonly Var SeqFnVar =  RT.var( "clojure.core", "seq");
internal static readonly Var IsSeqFnVar =  RT.var( "clojure.core", "seq?");
public BaseScoreView(){
}
/// <summary>
/// Called with one move, either a map or a seq of alternating keys and values.
/// </summary>
public override APersistentMap invokeTyped( object moveArg){
object move = moveArg;
object isSeq = ((IFn) IsSeqFnVar.getRawRoot()).invoke(move);
// A seq move is rebuilt into a hash map; anything else is looked up directly.
object moveMap = (((isSeq is bool) ? (bool)isSeq : isSeq != null) ? PersistentHashMap.create((ISeq) ((IFn) SeqFnVar.getRawRoot()).invoke((ISeq) move)) : move);
object wholeMove = moveMap;
// base-score and add-base-score are copied into the result as found, including nil.
object baseScore = RT.get(moveMap, BaseScoreKey);
object addBaseScore = RT.get(moveMap, AddBaseScoreKey);
// :add-text is built only when add-base-score is truthy. It joins, with str, combi-type-name of
// the whole normalised move, "+", and the value. For example, a combi name "X" with add-base-score
// 2 gives "X+2". A value of 0 is truthy and gives "X+0", while nil or false leaves :add-text nil.
object[] entries = new object[]{ HyperlinkTypeKey, GameObjectViewTypeKey, GameObjectIdKey, BaseScoreViewKey, BaseScoreKey, baseScore, AddBaseScoreKey, addBaseScore, AddTextKey, ((((addBaseScore is bool) ? (bool)addBaseScore : addBaseScore != null))?((string) ((IFn) StrFnVar.getRawRoot()).invoke( ((IFn) CombiTypeNameVar.getRawRoot()).invoke( wholeMove), "+", addBaseScore)):( null))};
// mapUniqueKeys reads the flat array as key/value pairs, so every key appears once and the pairs
// stay aligned.
return (APersistentMap) RT.mapUniqueKeys(entries);
}
public override object invoke(object moveArg){
return invokeTyped(moveArg);
}
public override bool HasArity(int arity){
// Only one-argument calls are supported.
switch (arity) {
case 1:
return true;
default:
return false;
}
}
}
namespace nornerio.integrated_client.design.game {
public static class game_perform_expr_16 {
/// <summary>
/// Binds base-score-view and sets metadata whose arglist destructures base-score and add-base-score
/// from a map named move.
/// </summary>
public static void eval(){
{RT.var("nornerio.integrated-client.design.game.game-perform", "base-score-view").bindRoot(new BaseScoreView());RT.var("nornerio.integrated-client.design.game.game-perform", "base-score-view").setMeta((APersistentMap)new PersistentArrayMap(new object[] { RT.keyword(null, "arglists"), PersistentList.create(new object[] { RT.vector(RT.mapUniqueKeys( RT.keyword(null, "keys"), RT.vector(Symbol.intern(null, "base-score"), Symbol.intern(null, "add-base-score")), RT.keyword(null, "as"), Symbol.intern(null, "move"))) }),RT.keyword(null, "source-span"),new PersistentArrayMap(new object[] { RT.keyword(null, "start-line"), 174, RT.keyword(null, "start-column"), 2, RT.keyword(null, "end-line"), 181, RT.keyword(null, "end-column"), 72}),RT.keyword(null, "column"), 2, RT.keyword(null, "line"), 174, RT.keyword(null, "file"), @"/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/game/game_perform.clj" }));}
  }
}
}
/// <summary>
/// The move-timeline method for :declare-add-base-score; it shows the base-score view immediately.
/// </summary>
public class DeclareAddBaseScoreMethod : AFunction {
internal static readonly Keyword MoveKey =  Keyword.intern( null, "move");
internal static readonly Keyword DurationKey =  Keyword.intern( null, "duration");
internal static readonly Keyword TriggersKey =  Keyword.intern( null, "triggers");
internal static readonly Keyword HyperlinksKey =  Keyword.intern( null, "hyperlinks");
internal static readonly Var BaseScoreViewVar =  RT.var( "nornerio.integrated-client.design.game.game-perform", "base-score-view");
internal static readonly Var SeqFnVar =  RT.var( "clojure.core", "seq");
internal static readonly Var IsSeqFnVar =  RT.var( "clojure.core", "seq?");
public DeclareAddBaseScoreMethod(){
}
public override APersistentMap invokeTyped( object db, object dataArg, object hyperlink){
object data = dataArg;
object isSeq = ((IFn) IsSeqFnVar.getRawRoot()).invoke(data);
// A data argument given as a key/value seq is rebuilt into a map before :move is read.
object dataMap = (((isSeq is bool) ? (bool)isSeq : isSeq != null) ? PersistentHashMap.create((ISeq) ((IFn) SeqFnVar.getRawRoot()).invoke((ISeq) data)) : data);
object move = RT.get(dataMap, MoveKey);
// Duration 0 with one trigger: the base-score view hyperlink built from :move, then the caller's
// hyperlink. base-score-view must be bound by the time this runs, because its root is invoked
// directly.
return (APersistentMap) RT.mapUniqueKeys(DurationKey, (object)0L, TriggersKey, RT.vector(RT.mapUniqueKeys( HyperlinksKey, RT.vector(((IFn) BaseScoreViewVar.getRawRoot()).invoke(move), hyperlink))));
}
public override object invoke(object db, object dataArg, object hyperlink){
return invokeTyped(db, dataArg, hyperlink);
}
public override bool HasArity(int arity){
switch (arity) {
case 3:
return true;
default:
return false;
}
}
}
namespace nornerio.integrated_client.design.game {
public static class game_perform_expr_17 {
/// <summary>
/// Registers the method under :declare-add-base-score.
/// </summary>
public static void eval(){
{((MultiFn)RT.var("nornerio.integrated-client.design.game.game-perform", "move-timeline").getRawRoot()).addMethod(Keyword.intern( null, "declare-add-base-score"), new DeclareAddBaseScoreMethod());}
  }
}
}
/// <summary>
/// The move-timeline method for :hint-cards-count. It stores the move, shows the hint-cards-count
/// view, and on a first hint adds a speech bubble.
/// </summary>
public class HintCardsCountMethod : AFunction {
internal static readonly Keyword BridgeViewIdKey =  Keyword.intern( null, "bridge-view-id");
internal static readonly Keyword HintCardsCountKey =  Keyword.intern( null, "hint-cards-count");
internal static readonly Keyword BridgeViewTypeKey =  Keyword.intern( "hyperlink.type", "bridge-view");
internal static readonly Keyword HyperlinkTypeKey =  Keyword.intern( "hyperlink", "type");
internal static readonly Keyword MoveKey =  Keyword.intern( null, "move");
internal static readonly Keyword PosKey =  Keyword.intern( null, "pos");
internal static readonly Keyword DbTypeKey =  Keyword.intern( "hyperlink.type", "db");
internal static readonly Keyword DurationKey =  Keyword.intern( null, "duration");
internal static readonly Keyword TriggersKey =  Keyword.intern( null, "triggers");
internal static readonly Keyword DbAssocInKey =  Keyword.intern( "db", "assoc-in");
internal static readonly Keyword CardsCountKey =  Keyword.intern( null, "cards-count");
internal static readonly Keyword GameBubbleViewId =  Keyword.intern( "bridge-view-id", "game-bubble");
internal static readonly Keyword HyperlinksKey =  Keyword.intern( null, "hyperlinks");
internal static readonly Keyword ShowingGameUserPosKey =  Keyword.intern( "design", "showing-game-user-pos");
internal static readonly Keyword DbTxKey =  Keyword.intern( null, "db-tx");
internal static readonly Keyword GameViewKey =  Keyword.intern( null, "game-view");
internal static readonly Keyword FirstHintKey =  Keyword.intern( null, "first-hint?");
internal static readonly Keyword HintCardsCountViewId =  Keyword.intern( "bridge-view-id", "hint-cards-count-view");
internal static readonly Keyword TextKey =  Keyword.intern( null, "text");
internal static readonly Var StrFnVar =  RT.var( "clojure.core", "str");
internal static readonly Var SomeFnVar =  RT.var( "clojure.core", "some?");
internal static readonly Var SeqFnVar =  RT.var( "clojure.core", "seq");
internal static readonly Var FilterFnVar =  RT.var( "clojure.core", "filter");
internal static readonly Var IsSeqFnVar =  RT.var( "clojure.core", "seq?");
public HintCardsCountMethod(){
}
public override APersistentMap invokeTyped( object dbArg, object dataArg, object hyperlink){
object db = dbArg;
object dbIsSeq = ((IFn) IsSeqFnVar.getRawRoot()).invoke(db);
// db is normalised the same way as data before :design/showing-game-user-pos is looked up in it.
object dbMap = (((dbIsSeq is bool) ? (bool)dbIsSeq : dbIsSeq != null) ? PersistentHashMap.create((ISeq) ((IFn) SeqFnVar.getRawRoot()).invoke((ISeq) db)) : db);
object showingGameUserPos = RT.get(dbMap, ShowingGameUserPosKey);
object data = dataArg;
object dataIsSeq = ((IFn) IsSeqFnVar.getRawRoot()).invoke(data);
object dataMap = (((dataIsSeq is bool) ? (bool)dataIsSeq : dataIsSeq != null) ? PersistentHashMap.create((ISeq) ((IFn) SeqFnVar.getRawRoot()).invoke((ISeq) data)) : data);
object move = RT.get(dataMap, MoveKey);
object moveValue = move;
// The move is itself destructured, because it may also be a key/value seq. pos, cards-count and
// first-hint? come from the normalised form, while the original move value is what gets stored and
// shown.
object moveIsSeq = ((IFn) IsSeqFnVar.getRawRoot()).invoke(moveValue);
object moveMap = (((moveIsSeq is bool) ? (bool)moveIsSeq : moveIsSeq != null) ? PersistentHashMap.create((ISeq) ((IFn) SeqFnVar.getRawRoot()).invoke((ISeq) moveValue)) : moveValue);
object pos = RT.get(moveMap, PosKey);
object cardsCount = RT.get(moveMap, CardsCountKey);
object firstHint = RT.get(moveMap, FirstHintKey);
// The candidates, in order, are: a db write of the move at [:game-view :hint-cards-count pos]; the
// hint-cards-count view; a game-bubble at pos whose text puts cards-count between two fixed
// strings, present only when first-hint? is truthy and nil otherwise; and the caller's hyperlink.
// filter some? drops the nil entries, so :hyperlinks is a lazy seq, not a vector. For example,
// first-hint? false with a nil caller hyperlink leaves two entries.
return (APersistentMap) RT.mapUniqueKeys(DurationKey, (object)0L, TriggersKey, RT.vector(RT.mapUniqueKeys( HyperlinksKey, ((IFn) FilterFnVar.getRawRoot()).invoke(  SomeFnVar.getRawRoot(), (object)RT.vector( RT.mapUniqueKeys(HyperlinkTypeKey, DbTypeKey, DbTxKey, RT.vector( RT.vector(DbAssocInKey, RT.vector(GameViewKey, HintCardsCountKey, pos), move))), RT.mapUniqueKeys(HyperlinkTypeKey, BridgeViewTypeKey, BridgeViewIdKey, HintCardsCountViewId, MoveKey, move), (firstHint is bool ? (bool)firstHint : firstHint != null)?RT.mapUniqueKeys(HyperlinkTypeKey, BridgeViewTypeKey, BridgeViewIdKey, GameBubbleViewId, PosKey, pos, TextKey, ((IFn) StrFnVar.getRawRoot()).invoke( "剩", cardsCount, "张")):( null), hyperlink)))));
}
public override object invoke(object dbArg, object dataArg, object hyperlink){
return invokeTyped(dbArg, dataArg, hyperlink);
}
public override bool HasArity(int arity){
switch (arity) {
case 3:
return true;
default:
return false;
}
}
}
namespace nornerio.integrated_client.design.game {
public static class game_perform_expr_18 {
/// <summary>
/// Registers the method under :hint-cards-count.
/// </summary>
public static void eval(){
{((MultiFn)RT.var("nornerio.integrated-client.design.game.game-perform", "move-timeline").getRawRoot()).addMethod(Keyword.intern( null, "hint-cards-count"), new HintCardsCountMethod());}
  }
}
}
/// <summary>
/// The move-timeline method for :hint-finish-order. It stores the move by target position and shows
/// the player-order view.
/// </summary>
public class HintFinishOrderMethod : AFunction {
internal static readonly Keyword HintPlayerOrderViewId =  Keyword.intern( "bridge-view-id", "hint-player-order-view");
internal static readonly Keyword BridgeViewIdKey =  Keyword.intern( null, "bridge-view-id");
internal static readonly Keyword BridgeViewTypeKey =  Keyword.intern( "hyperlink.type", "bridge-view");
internal static readonly Keyword HyperlinkTypeKey =  Keyword.intern( "hyperlink", "type");
internal static readonly Keyword InGameHistoryKey =  Keyword.intern( null, "in-game-history?");
internal static readonly Keyword TargetPosKey =  Keyword.intern( null, "target-pos");
internal static readonly Keyword MoveKey =  Keyword.intern( null, "move");
internal static readonly Keyword DbTypeKey =  Keyword.intern( "hyperlink.type", "db");
internal static readonly Keyword HintFinishOrderKey =  Keyword.intern( null, "hint-finish-order");
internal static readonly Keyword DurationKey =  Keyword.intern( null, "duration");
internal static readonly Keyword TriggersKey =  Keyword.intern( null, "triggers");
internal static readonly Keyword DbAssocInKey =  Keyword.intern( "db", "assoc-in");
internal static readonly Keyword HyperlinksKey =  Keyword.intern( null, "hyperlinks");
internal static readonly Keyword DbTxKey =  Keyword.intern( null, "db-tx");
internal static readonly Keyword GameViewKey =  Keyword.intern( null, "game-view");
internal static readonly Var SeqFnVar =  RT.var( "clojure.core", "seq");
internal static readonly Var IsSeqFnVar =  RT.var( "clojure.core", "seq?");
public HintFinishOrderMethod(){
}
public override APersistentMap invokeTyped( object db, object dataArg, object hyperlink){
object data = dataArg;
object isSeq = ((IFn) IsSeqFnVar.getRawRoot()).invoke(data);
// A data argument given as a key/value seq is rebuilt into a map; :move and :in-game-history? are
// read from it.
object dataMap = (((isSeq is bool) ? (bool)isSeq : isSeq != null) ? PersistentHashMap.create((ISeq) ((IFn) SeqFnVar.getRawRoot()).invoke((ISeq) data)) : data);
object move = RT.get(dataMap, MoveKey);
object inGameHistory = RT.get(dataMap, InGameHistoryKey);
// The duration is 0 when :in-game-history? is truthy and 800 otherwise. The move is stored at
// [:game-view :hint-finish-order target-pos], where target-pos comes from calling the keyword on
// the move and is nil if missing. The hint-player-order view then receives the move, and the
// caller's hyperlink follows in the same trigger.
return (APersistentMap) RT.mapUniqueKeys(DurationKey, (long)(((inGameHistory is bool) ? (bool)inGameHistory : inGameHistory != null) ? 0L : 800L), TriggersKey, RT.vector(RT.mapUniqueKeys( HyperlinksKey, RT.vector(RT.mapUniqueKeys( HyperlinkTypeKey, DbTypeKey, DbTxKey, RT.vector(RT.vector(DbAssocInKey, RT.vector(GameViewKey, HintFinishOrderKey, ((IFn) TargetPosKey).invoke(move)), move))), RT.mapUniqueKeys(HyperlinkTypeKey, BridgeViewTypeKey, BridgeViewIdKey, HintPlayerOrderViewId, MoveKey, move), hyperlink))));
}
public override object invoke(object db, object dataArg, object hyperlink){
return invokeTyped(db, dataArg, hyperlink);
}
public override bool HasArity(int arity){
switch (arity) {
case 3:
return true;
default:
return false;
}
}
}
namespace nornerio.integrated_client.design.game {
public static class game_perform_expr_19 {
/// <summary>
/// Registers the method under :hint-finish-order.
/// </summary>
public static void eval(){
{((MultiFn)RT.var("nornerio.integrated-client.design.game.game-perform", "move-timeline").getRawRoot()).addMethod(Keyword.intern( null, "hint-finish-order"), new HintFinishOrderMethod());}
  }
}
}
/// <summary>
/// The move-timeline method for :declare-take-over. It passes the move straight to a view and
/// stores nothing in db.
/// </summary>
public class DeclareTakeOverMethod : AFunction {
internal static readonly Keyword BridgeViewIdKey =  Keyword.intern( null, "bridge-view-id");
internal static readonly Keyword BridgeViewTypeKey =  Keyword.intern( "hyperlink.type", "bridge-view");
internal static readonly Keyword HyperlinkTypeKey =  Keyword.intern( "hyperlink", "type");
internal static readonly Keyword MoveKey =  Keyword.intern( null, "move");
internal static readonly Keyword DurationKey =  Keyword.intern( null, "duration");
internal static readonly Keyword GameInfoWithDirectionViewId =  Keyword.intern( "bridge-view-id", "game-info-with-direction-view");
internal static readonly Keyword TriggersKey =  Keyword.intern( null, "triggers");
internal static readonly Keyword HyperlinksKey =  Keyword.intern( null, "hyperlinks");
internal static readonly Var SeqFnVar =  RT.var( "clojure.core", "seq");
internal static readonly Var IsSeqFnVar =  RT.var( "clojure.core", "seq?");
public DeclareTakeOverMethod(){
}
public override APersistentMap invokeTyped( object db, object dataArg, object hyperlink){
object data = dataArg;
object isSeq = ((IFn) IsSeqFnVar.getRawRoot()).invoke(data);
object dataMap = (((isSeq is bool) ? (bool)isSeq : isSeq != null) ? PersistentHashMap.create((ISeq) ((IFn) SeqFnVar.getRawRoot()).invoke((ISeq) data)) : data);
object move = RT.get(dataMap, MoveKey);
// Duration 0 with one trigger: the game-info-with-direction view receives the move, followed by
// the caller's hyperlink.
return (APersistentMap) RT.mapUniqueKeys(DurationKey, (object)0L, TriggersKey, RT.vector(RT.mapUniqueKeys( HyperlinksKey, RT.vector(RT.mapUniqueKeys( HyperlinkTypeKey, BridgeViewTypeKey, BridgeViewIdKey, GameInfoWithDirectionViewId, MoveKey, move), hyperlink))));
}
public override object invoke(object db, object dataArg, object hyperlink){
return invokeTyped(db, dataArg, hyperlink);
}
public override bool HasArity(int arity){
switch (arity) {
case 3:
return true;
default:
return false;
}
}
}
namespace nornerio.integrated_client.design.game {
public static class game_perform_expr_20 {
/// <summary>
/// Registers the method under :declare-take-over.
/// </summary>
public static void eval(){
{((MultiFn)RT.var("nornerio.integrated-client.design.game.game-perform", "move-timeline").getRawRoot()).addMethod(Keyword.intern( null, "declare-take-over"), new DeclareTakeOverMethod());}
  }
}
}
namespace nornerio.integrated_client.design.game {
public static class game_perform_expr_21 {
/// <summary>
/// Binds show-look-partner-ui to a constant pos-fx hyperlink map with :fx-type :look-partner-cards,
/// plus source-position metadata. LookPartnerCardsMethod places this same map in its delayed
/// trigger.
/// </summary>
public static void eval(){
{RT.var("nornerio.integrated-client.design.game.game-perform", "show-look-partner-ui").bindRoot((APersistentMap) new PersistentArrayMap(new object[] { RT.keyword( "hyperlink", "type"), RT.keyword( "hyperlink.type", "pos-fx"), RT.keyword(null, "fx-type"), RT.keyword( null, "look-partner-cards")}));RT.var("nornerio.integrated-client.design.game.game-perform", "show-look-partner-ui").setMeta((APersistentMap)new PersistentArrayMap(new object[] { RT.keyword(null, "source-span"),new PersistentArrayMap(new object[] { RT.keyword(null, "start-line"), 225, RT.keyword(null, "start-column"), 2, RT.keyword(null, "end-line"), 226, RT.keyword(null, "end-column"), 65}),RT.keyword(null, "column"), 2, RT.keyword(null, "line"), 225, RT.keyword(null, "file"), @"/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/game/game_perform.clj" }));}
  }
}
}
/// <summary>
/// The move-timeline method for :look-partner-cards. It records the move right away and starts the
/// partner-cards effect after a delay.
/// </summary>
public class LookPartnerCardsMethod : AFunction {
internal static readonly Keyword HyperlinkTypeKey =  Keyword.intern( "hyperlink", "type");
internal static readonly Keyword InGameHistoryKey =  Keyword.intern( null, "in-game-history?");
internal static readonly Keyword GameInfluenceMoveKey =  Keyword.intern( null, "game-influence-move");
internal static readonly Keyword MoveKey =  Keyword.intern( null, "move");
internal static readonly Keyword DbTypeKey =  Keyword.intern( "hyperlink.type", "db");
internal static readonly Keyword DurationKey =  Keyword.intern( null, "duration");
internal static readonly Keyword TriggersKey =  Keyword.intern( null, "triggers");
internal static readonly Keyword DbAssocInKey =  Keyword.intern( "db", "assoc-in");
internal static readonly Keyword StartOffsetKey =  Keyword.intern( null, "start-offset");
internal static readonly Keyword HyperlinksKey =  Keyword.intern( null, "hyperlinks");
internal static readonly Keyword DbTxKey =  Keyword.intern( null, "db-tx");
internal static readonly Keyword PartnerPosKey =  Keyword.intern( null, "partner-pos");
internal static readonly Keyword LookPartnerCardsKey =  Keyword.intern( null, "look-partner-cards");
internal static readonly Var ShowLookPartnerUiVar =  RT.var( "nornerio.integrated-client.design.game.game-perform", "show-look-partner-ui");
internal static readonly Var SeqFnVar =  RT.var( "clojure.core", "seq");
internal static readonly Var IsSeqFnVar =  RT.var( "clojure.core", "seq?");
public LookPartnerCardsMethod(){
}
public override APersistentMap invokeTyped( object db, object dataArg, object hyperlink){
object data = dataArg;
object isSeq = ((IFn) IsSeqFnVar.getRawRoot()).invoke(data);
object dataMap = (((isSeq is bool) ? (bool)isSeq : isSeq != null) ? PersistentHashMap.create((ISeq) ((IFn) SeqFnVar.getRawRoot()).invoke((ISeq) data)) : data);
object move = RT.get(dataMap, MoveKey);
object inGameHistory = RT.get(dataMap, InGameHistoryKey);
// A db write that stores the move at [:game-influence-move :look-partner-cards partner-pos], where
// partner-pos is the move's :partner-pos, called as a keyword and nil if missing.
APersistentMap dbHyperlink = (APersistentMap) RT.mapUniqueKeys(HyperlinkTypeKey, DbTypeKey, DbTxKey, RT.vector(RT.vector(DbAssocInKey, RT.vector(GameInfluenceMoveKey, LookPartnerCardsKey, ((IFn) PartnerPosKey).invoke(move)), move)));
object history = inGameHistory;
// Two triggers: the first runs the db write and the caller's hyperlink at once, and the second
// starts at offset 500 with the show-look-partner-ui map. The duration is 0 when :in-game-history?
// is truthy and 500 otherwise, while the 500 offset is the same in both cases.
return (APersistentMap) RT.mapUniqueKeys(DurationKey, (long)(((inGameHistory is bool) ? (bool)history : history != null) ? 0L : 500L), TriggersKey, RT.vector(RT.mapUniqueKeys( HyperlinksKey, RT.vector(dbHyperlink, hyperlink)), RT.mapUniqueKeys(StartOffsetKey, (object)500L, HyperlinksKey, RT.vector( ShowLookPartnerUiVar.getRawRoot()))));
}
public override object invoke(object db, object dataArg, object hyperlink){
return invokeTyped(db, dataArg, hyperlink);
}
public override bool HasArity(int arity){
// Like the other move-timeline methods, only arity 3 (db, data, hyperlink) is accepted.
switch (arity) {
case 3:
return true;
default:
return false;
}
}
}
namespace nornerio.integrated_client.design.game {
public static class game_perform_expr_22 {
/// <summary>
/// Registers the method under :look-partner-cards.
/// </summary>
public static void eval(){
{((MultiFn)RT.var("nornerio.integrated-client.design.game.game-perform", "move-timeline").getRawRoot()).addMethod(Keyword.intern( null, "look-partner-cards"), new LookPartnerCardsMethod());}
  }
}
}

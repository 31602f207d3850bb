/*
 * Defines several game-rule functions as Clojure function objects. possible-moves lists the moves
 * open to a seat, cards-match? checks played cards against patterns, and display-card-rank with
 * sort-cards orders a hand for display. Each class interns its keywords and resolves the vars it
 * calls in its static constructor. It then reads each var's current root on every call, so
 * rebinding a var changes behavior without rebuilding these objects. The eval methods bind a new
 * instance to a var and attach arglists and doc metadata; SortCardsInState and CardsStrength are
 * closures that read a state field set by whoever creates them.
 */
#pragma warning disable 0162
using clojure.lang;

namespace nornerio {
public static class eqw_expr_81 {
	public static void eval(){
	// Installs a PossibleMoves instance as the root of possible-moves and records its
	// destructuring arglist, a map with :can-raise? and the whole state, plus pos.
	Var possibleMovesVar = RT.var("nornerio.eqw", "possible-moves");
	possibleMovesVar.bindRoot(new PossibleMoves());
	possibleMovesVar.setMeta((IPersistentMap)(APersistentMap)RT.mapUniqueKeys(Keyword.intern((string)null, "arglists"), PersistentList.create((System.Collections.IList)(object)new object[]{
		(APersistentVector)(object)RT.vector((APersistentMap)(object)RT.mapUniqueKeys(Keyword.intern((string)null, "keys"), (APersistentVector)(object)RT.vector(Symbol.intern((string)null, "can-raise?")), Keyword.intern((string)null, "as"), Symbol.intern((string)null, "state")), Symbol.intern((string)null, "pos"))}), Keyword.intern((string)null, "doc"), "Returns the possible moves of the player at `pos`.", Keyword.intern((string)null, "source-span"), (APersistentMap)(object)RT.mapUniqueKeys(Keyword.intern((string)null, "start-line"), (object)981, Keyword.intern((string)null, "start-column"), (object)2, Keyword.intern((string)null, "end-line"), (object)995, Keyword.intern((string)null, "end-column"), (object)53), Keyword.intern((string)null, "column"), (object)2, Keyword.intern((string)null, "line"), (object)981, Keyword.intern((string)null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw.cljc"
	));
	return ;
	}
}
}
/// <summary>
/// Computes the move list for one position by combining the current phase's turn moves, an optional
/// give-up move and any raise moves.
/// </summary>
public class PossibleMoves : AFunction {
	internal static Keyword Boss;
	internal static Keyword NextPosKey;
	internal static Keyword CanRaiseKey;
	internal static Keyword PosKey;
	internal static Keyword PhaseKey;
	internal static Keyword GiveUpKey;
	internal static Keyword ActKey;
	internal static Keyword PossibleMovesKey;
	internal static Var CanGiveUp;
	internal static Var Into;
	internal static Var RaiseMoves;
	internal static Var Contains;
	internal static Var Merge;
	internal static Var MapVec;
	internal static Var NotEmpty;
	internal static Var Partial;
	internal static Var MatchMove;
	internal static Var PhaseFunction;
	internal static Var Seq;
	internal static Var Map;
	internal static Var NextAct;
	internal static Var EqualTo;
	internal static Var IsSeq;
	internal static Var Conj;

	static PossibleMoves(){
	Boss = Keyword.intern((string)null, "boss");
	NextPosKey = Keyword.intern((string)null, "next-pos");
	CanRaiseKey = Keyword.intern((string)null, "can-raise?");
	PosKey = Keyword.intern((string)null, "pos");
	PhaseKey = Keyword.intern((string)null, "phase");
	GiveUpKey = Keyword.intern((string)null, "give-up");
	ActKey = Keyword.intern((string)null, "act");
	PossibleMovesKey = Keyword.intern((string)null, "possible-moves");
	CanGiveUp = RT.var("nornerio.eqw", "can-give-up?");
	Into = RT.var("clojure.core", "into");
	RaiseMoves = RT.var("nornerio.eqw", "raise-moves");
	Contains = RT.var("clojure.core", "contains?");
	Merge = RT.var("clojure.core", "merge");
	MapVec = RT.var("clojure.core", "mapv");
	NotEmpty = RT.var("clojure.core", "not-empty");
	Partial = RT.var("clojure.core", "partial");
	MatchMove = RT.var("nornerio.eqw.utils", "->match-move");
	PhaseFunction = RT.var("nornerio.eqw", "phase-function");
	Seq = RT.var("clojure.core", "seq");
	Map = RT.var("clojure.core", "map");
	NextAct = RT.var("nornerio.eqw", "next-act");
	EqualTo = RT.var("clojure.core", "=");
	IsSeq = RT.var("clojure.core", "seq?");
	Conj = RT.var("clojure.core", "conj");
	}
/// <summary>
/// Returns a vector of move maps, or nil when the position has none at all.
/// </summary>
public override object invoke(object stateArg, object pos){
object isSeqResult = ((IFn)IsSeq.getRawRoot()).invoke(stateArg);
// When state arrives as a seq (keyword arguments), its items are read as alternating keys and
// values into a hash map; any other value, such as a map, is used as is.
object destructured = (isSeqResult is bool ? (bool)isSeqResult : isSeqResult != null) ? PersistentHashMap.create((ISeq)(object)((IFn)Seq.getRawRoot()).invoke((object)(ISeq)stateArg)) : stateArg;
object state = destructured;
// :can-raise? is a collection of positions tested with contains? below; when it is absent the
// value is nil and contains? gives false.
object canRaise = RT.get(destructured, (object)CanRaiseKey);
// Turn moves come only for the position equal to :next-pos; any other position can still get raise
// moves further down.
object isNext = ((IFn)EqualTo.getRawRoot()).invoke((object)((IFn)(object)NextPosKey).invoke(state), pos);
object act;
object phaseFn;
object moveFn;
object phaseMoves;
object matchMoves;
object moves;
object canGiveUp;
object turnMoves;
// The `is bool` test follows Clojure truthiness: only nil and false count as false, so an empty
// vector or 0 counts as true.
if(!(isNext is bool ? (bool)isNext : isNext != null))
{
turnMoves = null;
}
else
{
// next-act supplies the :act label stamped on every turn move of this position.
act = ((IFn)NextAct.getRawRoot()).invoke(state);
// phase-function picks the :possible-moves handler for the current :phase; a falsy result means
// the phase offers no turn moves.
phaseFn = ((IFn)PhaseFunction.getRawRoot()).invoke((object)PossibleMovesKey, (object)((IFn)(object)PhaseKey).invoke(state));
object phaseFnValue = phaseFn;
ISeq phaseMoveSeq;
if(!(phaseFn is bool ? (bool)phaseFnValue : phaseFnValue != null))
{
phaseMoveSeq = null;
}
else
{
moveFn = phaseFn;
// seq turns an empty handler result into nil, so the check below treats "no moves" the same as "no
// handler".
phaseMoveSeq = (ISeq)(object)((IFn)Seq.getRawRoot()).invoke((object)((IFn)moveFn).invoke(state, pos));
}
phaseMoves = phaseMoveSeq;
object phaseMovesValue = phaseMoves;
if(!(phaseMoves is bool ? (bool)phaseMovesValue : phaseMovesValue != null))
{
turnMoves = null;
}
else
{
matchMoves = phaseMoves;
// Each raw move goes through ->match-move and is then merged over {:act act :pos pos}; because
// later maps win in merge, a key the move already has overrides these defaults. mapv yields a
// vector so that conj below appends at the end.
moves = ((IFn)MapVec.getRawRoot()).invoke((object)((IFn)Partial.getRawRoot()).invoke(Merge.getRawRoot(), (object)(APersistentMap)(object)RT.mapUniqueKeys(new object[]{ActKey, act, PosKey, pos})), (object)((IFn)Map.getRawRoot()).invoke(MatchMove.getRawRoot(), matchMoves));
canGiveUp = ((IFn)CanGiveUp.getRawRoot()).invoke(state);
object canGiveUpValue = canGiveUp;
// Giving up is offered only when can-give-up? is truthy and pos equals :boss; otherwise mayGiveUp
// keeps the falsy can-give-up? value.
object mayGiveUp = (canGiveUp is bool ? (bool)canGiveUpValue : canGiveUpValue != null) ? (object)((IFn)EqualTo.getRawRoot()).invoke(pos, (object)((IFn)(object)Boss).invoke(state)) : canGiveUp;
// Example: moves [m1 m2], with give-up allowed and pos equal to :boss, becomes [m1 m2 {:act
// :give-up :pos pos}].
turnMoves = (mayGiveUp is bool ? (bool)mayGiveUp : mayGiveUp != null) ? (object)((IFn)Conj.getRawRoot()).invoke(moves, (object)(APersistentMap)(object)RT.mapUniqueKeys(new object[]{ActKey, GiveUpKey, PosKey, pos})) : moves;
}
}
object phaseResult = turnMoves;
// Raise moves do not depend on the turn check: any position listed in :can-raise? gets them, even
// when it is not :next-pos.
object mayRaise = ((IFn)Contains.getRawRoot()).invoke(canRaise, pos);
object raiseMoves = (mayRaise is bool ? (bool)mayRaise : mayRaise != null) ? (object)((IFn)RaiseMoves.getRawRoot()).invoke(state, pos) : null;
IFn notEmpty = (IFn)NotEmpty.getRawRoot();
IFn into = (IFn)Into.getRawRoot();
object baseMoves = phaseResult;
object baseMovesValue = baseMoves;
// into appends the raise moves onto the turn moves, or onto an empty vector when there are none; a
// nil raiseMoves leaves the base as it is. not-empty turns an empty total into nil, so callers get
// nil instead of [].
return notEmpty.invoke((object)into.invoke((baseMoves is bool ? (bool)baseMovesValue : baseMovesValue != null) ? baseMoves : PersistentVector.EMPTY, raiseMoves));
}
public override bool HasArity(int arity){
if(arity != 2)
{
return false;
}
return true;
}
}
/// <summary>
/// Predicate for some: Pattern must be set before the call. invoke returns the card itself, not
/// true, so some yields the matching card.
/// </summary>
public class SubMapFilter : AFunction {
	internal static Var SubMapPredicate;
	internal object Pattern;

	static SubMapFilter(){
	SubMapPredicate = RT.var("nornerio.eqw.utils", "sub-map?");
	}
public override object invoke(object card){
object pattern = this.Pattern;
IFn subMap = (IFn)SubMapPredicate.getRawRoot();
object matches = subMap.invoke(pattern, card);
object matchesValue = matches;
// A falsy sub-map? result gives nil, which makes some move on to the next card.
return (matchesValue is bool ? (bool)matchesValue : matchesValue != null) ? card : null;
}
public override bool HasArity(int arity){
if(arity != 1)
{
return false;
}
return true;
}
}
/// <summary>
/// Reducer step for cards-match?: removes one card that fits a pattern from the set of cards still
/// unmatched.
/// </summary>
public class RemoveMatchingCard : AFunction {
	internal static Keyword StartLine;
	internal static Keyword SourceSpan;
	internal static Keyword EndColumn;
	internal static Keyword Column;
	internal static Keyword Line;
	internal static Keyword EndLine;
	internal static Keyword StartColumn;
	internal static Var Disj;
	internal static Var Some;
	internal static Var Reduced;
	internal static Var SubMapPredicate;

	static RemoveMatchingCard(){
	StartLine = Keyword.intern((string)null, "start-line");
	SourceSpan = Keyword.intern((string)null, "source-span");
	EndColumn = Keyword.intern((string)null, "end-column");
	Column = Keyword.intern((string)null, "column");
	Line = Keyword.intern((string)null, "line");
	EndLine = Keyword.intern((string)null, "end-line");
	StartColumn = Keyword.intern((string)null, "start-column");
	Disj = RT.var("clojure.core", "disj");
	Some = RT.var("clojure.core", "some");
	Reduced = RT.var("clojure.core", "reduced");
	SubMapPredicate = RT.var("nornerio.eqw.utils", "sub-map?");
	}
/// <summary>
/// remaining is the accumulated set of unmatched cards and pattern is the next filter entry.
/// </summary>
public override object invoke(object remaining, object pattern){
IFn some = (IFn)Some.getRawRoot();
SubMapFilter filter = new SubMapFilter();
filter.Pattern = pattern;
// some walks the set in its own iteration order, so when several cards fit the pattern, which one
// is removed does not follow the order of the input. The attached metadata only records a source
// position.
object found = some.invoke((object)((IObj)(object)filter).withMeta((IPersistentMap)(object)(APersistentMap)(object)RT.mapUniqueKeys(new object[]{Line, (object)1006, Column, (object)44, SourceSpan, (object)RT.mapUniqueKeys(new object[]{StartLine, (object)1006, StartColumn, (object)44, EndLine, (object)1006, EndColumn, (object)87})})), remaining);
object foundValue = found;
object result;
if(!(found is bool ? (bool)foundValue : foundValue != null))
{
// No card fits: reduced stops the whole reduction and hands back the set unchanged, so later
// patterns are not tried; cards-match? then succeeds only if that set is already empty.
result = ((IFn)Reduced.getRawRoot()).invoke(remaining);
}
else
{
object card = found;
// disj removes exactly the found card, so no card can satisfy two patterns.
result = ((IFn)Disj.getRawRoot()).invoke(remaining, card);
}
return result;
}
public override bool HasArity(int arity){
if(arity != 2)
{
return false;
}
return true;
}
}
/// <summary>
/// Decides whether cards can be paired one to one with the patterns in filter: a count check first,
/// then greedy removal of matching cards.
/// </summary>
public class CardsMatch : AFunction {
	internal static Keyword Min;
	internal static Keyword StartLine;
	internal static Keyword SourceSpan;
	internal static Keyword EndColumn;
	internal static Keyword Column;
	internal static Keyword Line;
	internal static Keyword Max;
	internal static Keyword EndLine;
	internal static Keyword StartColumn;
	internal static Var SetOf;
	internal static Var LessOrEqual;
	internal static Var Disj;
	internal static Var Reduce;
	internal static Var Some;
	internal static Var Seq;
	internal static Var Count;
	internal static Var EqualTo;
	internal static Var IsSeq;
	internal static Var Take;
	internal static Var Reduced;
	internal static Var IsEmpty;
	internal static Var SubMapPredicate;

	static CardsMatch(){
	Min = Keyword.intern((string)null, "min");
	StartLine = Keyword.intern((string)null, "start-line");
	SourceSpan = Keyword.intern((string)null, "source-span");
	EndColumn = Keyword.intern((string)null, "end-column");
	Column = Keyword.intern((string)null, "column");
	Line = Keyword.intern((string)null, "line");
	Max = Keyword.intern((string)null, "max");
	EndLine = Keyword.intern((string)null, "end-line");
	StartColumn = Keyword.intern((string)null, "start-column");
	SetOf = RT.var("clojure.core", "set");
	LessOrEqual = RT.var("clojure.core", "<=");
	Disj = RT.var("clojure.core", "disj");
	Reduce = RT.var("clojure.core", "reduce");
	Some = RT.var("clojure.core", "some");
	Seq = RT.var("clojure.core", "seq");
	Count = RT.var("clojure.core", "count");
	EqualTo = RT.var("clojure.core", "=");
	IsSeq = RT.var("clojure.core", "seq?");
	Take = RT.var("clojure.core", "take");
	Reduced = RT.var("clojure.core", "reduced");
	IsEmpty = RT.var("clojure.core", "empty?");
	SubMapPredicate = RT.var("nornerio.eqw.utils", "sub-map?");
	}
/// <summary>
/// cardsCount is falsy or a map (or keyword seq) with :min and :max; the result is a boolean-like
/// value.
/// </summary>
public override object invoke(object cards, object filter, object cardsCount){
object countSpec = cardsCount;
object countSpecValue = countSpec;
bool hasCountSpec;
if(!(countSpec is bool))
{
hasCountSpec = countSpecValue != null;
}
else
{
hasCountSpec = (bool)countSpecValue;
}
object spec;
object options;
object minCount;
object maxCount;
object countFits;
if(!hasCountSpec)
{
// Without a count spec the filter and the cards must have the same length; for example, 3 cards
// against 2 patterns fails here and returns false at once.
bool sameCount = RT.count(filter) == RT.count(cards);
if(!sameCount)
{
countFits = Magic.Constants.False;
}
else
{
countFits = Magic.Constants.True;
}
}
else
{
spec = countSpec;
object isSeqResult = ((IFn)IsSeq.getRawRoot()).invoke(spec);
bool specIsSeq;
if(!(isSeqResult is bool))
{
specIsSeq = isSeqResult != null;
}
else
{
specIsSeq = (bool)isSeqResult;
}
object destructured;
if(!specIsSeq)
{
destructured = spec;
}
else
{
// A count spec given as a seq of keyword arguments is read into a map, as with state elsewhere.
destructured = PersistentHashMap.create((ISeq)(object)((IFn)Seq.getRawRoot()).invoke((object)(ISeq)spec));
}
options = destructured;
minCount = RT.get(options, (object)Min);
maxCount = RT.get(options, (object)Max);
// (<= min n max) holds when the card count n lies in the inclusive range: {:min 2 :max 4} passes 3
// cards and rejects 5. A filter shorter than the cards can pass this check but leaves cards
// unconsumed, so the final result is false.
countFits = ((IFn)LessOrEqual.getRawRoot()).invoke(minCount, (object)RT.count(cards), maxCount);
}
object fits = countFits;
object fitsValue = fits;
bool fitsTruthy;
if(!(fits is bool))
{
fitsTruthy = fitsValue != null;
}
else
{
fitsTruthy = (bool)fitsValue;
}
object result;
if(!fitsTruthy)
{
// A failed count check is returned as the answer, and no card is matched.
result = fits;
}
else
{
IFn isEmpty = (IFn)IsEmpty.getRawRoot();
IFn reduce = (IFn)Reduce.getRawRoot();
// The reducer gets metadata that only records a source position; it does not change the reduction.
IObj remover = (IObj)(object)new RemoveMatchingCard();
object[] meta = new object[6];
meta[0] = Line;
meta[1] = (object)1005;
meta[2] = Column;
meta[3] = (object)22;
meta[4] = SourceSpan;
object[] metaEntries = meta;
int spanIndex = 5;
object[] span = new object[8];
span[0] = StartLine;
span[1] = (object)1005;
span[2] = StartColumn;
span[3] = (object)22;
span[4] = EndLine;
span[5] = (object)1009;
span[6] = EndColumn;
span[7] = (object)49;
metaEntries[spanIndex] = (APersistentMap)(object)RT.mapUniqueKeys(span);
// Cards go into a set, so equal card maps collapse into one element, and only the first (count
// cards) patterns are used. Each pattern removes one matching card, and the result is true only
// when the set ends up empty. Example: cards [a b] with patterns [pa pb]: if pa takes a and pb
// takes b, the set empties and the answer is true; if pb finds nothing left, the answer is false.
result = isEmpty.invoke((object)reduce.invoke((object)remover.withMeta((IPersistentMap)(object)(APersistentMap)(object)RT.mapUniqueKeys(meta)), (object)((IFn)SetOf.getRawRoot()).invoke(cards), (object)((IFn)Take.getRawRoot()).invoke((object)RT.count(cards), filter)));
}
return result;
}
public override bool HasArity(int arity){
if(arity != 3)
{
return false;
}
return true;
}
}
namespace nornerio {
public static class eqw_expr_82 {
	public static void eval(){
	// Installs a CardsMatch instance as cards-match? and records its three-argument arglist and
	// doc.
	Var cardsMatchVar = RT.var("nornerio.eqw", "cards-match?");
	cardsMatchVar.bindRoot(new CardsMatch());
	cardsMatchVar.setMeta((IPersistentMap)(APersistentMap)RT.mapUniqueKeys(Keyword.intern((string)null, "arglists"), PersistentList.create((System.Collections.IList)(object)new object[]{
		(APersistentVector)(object)RT.vector(Symbol.intern((string)null, "cards"), Symbol.intern((string)null, "filter"), Symbol.intern((string)null, "cards-count"))}), Keyword.intern((string)null, "doc"), "判断传入的 cards 和 filter 是否匹配\n   非甩牌时 cards-count 值为 nil", Keyword.intern((string)null, "source-span"), (APersistentMap)(object)RT.mapUniqueKeys(Keyword.intern((string)null, "start-line"), (object)997, Keyword.intern((string)null, "start-column"), (object)2, Keyword.intern((string)null, "end-line"), (object)1011, Keyword.intern((string)null, "end-column"), (object)22), Keyword.intern((string)null, "column"), (object)2, Keyword.intern((string)null, "line"), (object)997, Keyword.intern((string)null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw.cljc"
	));
	return ;
	}
}
public static class eqw_expr_83 {
	public static void eval(){
	return ;
	}
}
}
/// <summary>
/// Builds the composite display sort key for a card: [0 rank] for main cards and [1 suit-index
/// rank] for all others.
/// </summary>
public class DisplayCardRank : AFunction {
	internal static Keyword Suit;
	internal static Keyword SuitOrder;
	internal static Keyword SpadeKey;
	internal static Keyword ClubKey;
	internal static Keyword HeartKey;
	internal static Keyword DiamondKey;
	internal static Var CardRank;
	internal static Var IsMainCard;
	internal static Var Seq;
	internal static Var IsSeq;

	static DisplayCardRank(){
	Suit = Keyword.intern((string)null, "suit");
	SuitOrder = Keyword.intern((string)null, "suit-order");
	SpadeKey = Keyword.intern((string)null, "s");
	ClubKey = Keyword.intern((string)null, "c");
	HeartKey = Keyword.intern((string)null, "h");
	DiamondKey = Keyword.intern((string)null, "d");
	CardRank = RT.var("nornerio.eqw.core", "card-rank");
	IsMainCard = RT.var("nornerio.eqw.core", "main-card?");
	Seq = RT.var("clojure.core", "seq");
	IsSeq = RT.var("clojure.core", "seq?");
	}
/// <summary>
/// Clojure compares vectors by length before their elements, and the leading 0 or 1 agrees with
/// that, so main cards always sort before the rest. Among the rest, the suit index decides first
/// and the rank breaks ties.
/// </summary>
public override APersistentVector invokeTyped(object stateArg, object card){
object isSeqResult = ((IFn)IsSeq.getRawRoot()).invoke(stateArg);
object destructured = (isSeqResult is bool ? (bool)isSeqResult : isSeqResult != null) ? PersistentHashMap.create((ISeq)(object)((IFn)Seq.getRawRoot()).invoke((object)(ISeq)stateArg)) : stateArg;
object state = destructured;
object configuredOrder = RT.get(destructured, (object)SuitOrder);
object suitOrderValue = configuredOrder;
object suitOrderCheck = suitOrderValue;
// A falsy :suit-order falls back to the default map, with s at 0, h at 1, c at 2 and d at 3. The
// map is then called as a function on the card's :suit, so with the default a club side card gets
// [1 2 rank] and sorts after every heart.
object suitOrder = (suitOrderValue is bool ? (bool)suitOrderCheck : suitOrderCheck != null) ? suitOrderValue : (object)(APersistentMap)(object)RT.mapUniqueKeys(new object[]{SpadeKey, (object)0L, HeartKey, (object)1L, ClubKey, (object)2L, DiamondKey, (object)3L});
object isMain = ((IFn)IsMainCard.getRawRoot()).invoke(state, card);
return (isMain is bool ? (bool)isMain : isMain != null) ? (APersistentVector)(object)RT.vector(new object[]{(object)0L, ((IFn)CardRank.getRawRoot()).invoke(state, card)}) : (APersistentVector)(object)RT.vector(new object[]{(object)1L, ((IFn)(object)suitOrder).invoke((object)((IFn)(object)Suit).invoke(card)), ((IFn)CardRank.getRawRoot()).invoke(state, card)});
}
public override object invoke(object stateArg, object card){
// The untyped entry point delegates to invokeTyped, so both call paths produce the same key.
return invokeTyped(stateArg, card);
}
public override bool HasArity(int arity){
if(arity != 2)
{
return false;
}
return true;
}
}
namespace nornerio {
public static class eqw_expr_84 {
	public static void eval(){
	// Installs display-card-rank, marked :private, whose arglist destructures :suit-order and
	// keeps the whole state.
	Var displayCardRankVar = RT.var("nornerio.eqw", "display-card-rank");
	displayCardRankVar.bindRoot(new DisplayCardRank());
	displayCardRankVar.setMeta((IPersistentMap)(APersistentMap)RT.mapUniqueKeys(Keyword.intern((string)null, "private"), Magic.Constants.True, Keyword.intern((string)null, "arglists"), PersistentList.create((System.Collections.IList)(object)new object[]{
		(APersistentVector)(object)RT.vector((APersistentMap)(object)RT.mapUniqueKeys(Keyword.intern((string)null, "keys"), (APersistentVector)(object)RT.vector(Symbol.intern((string)null, "suit-order")), Keyword.intern((string)null, "as"), Symbol.intern((string)null, "state")), Symbol.intern((string)null, "card"))}), Keyword.intern((string)null, "doc"), "返回用于显示排序的复合排序键。主牌在前按牌力排，副牌按花色分组、组内按牌力排。\n   花色顺序通过 :suit-order 配置，缺失时使用默认顺序 {:s 0 :h 1 :c 2 :d 3}。\n   兼容说明：:suit-order 是 1.8.0 新增字段，灰度发布期间 game-operation 需同时处理新旧数据。", Keyword.intern((string)null, "source-span"), (APersistentMap)(object)RT.mapUniqueKeys(Keyword.intern((string)null, "start-line"), (object)1029, Keyword.intern((string)null, "start-column"), (object)2, Keyword.intern((string)null, "end-line"), (object)1037, Keyword.intern((string)null, "end-column"), (object)67), Keyword.intern((string)null, "column"), (object)2, Keyword.intern((string)null, "line"), (object)1029, Keyword.intern((string)null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw.cljc"
	));
	return ;
	}
}
}
/// <summary>
/// Sorts a group of cards into display order.
/// </summary>
public class SortCards : AFunction {
	internal static Var SortBy;
	internal static Var Partial;
	internal static Var ToVector;
	internal static Var DisplayCardRank;

	static SortCards(){
	SortBy = RT.var("clojure.core", "sort-by");
	Partial = RT.var("clojure.core", "partial");
	ToVector = RT.var("clojure.core", "vec");
	DisplayCardRank = RT.var("nornerio.eqw", "display-card-rank");
	}
/// <summary>
/// Sorts ascending by the display-card-rank key bound to state and returns a vector.
/// display-card-rank is read through its var on each call.
/// </summary>
public override object invoke(object state, object cards){
return ((IFn)ToVector.getRawRoot()).invoke((object)((IFn)SortBy.getRawRoot()).invoke((object)((IFn)Partial.getRawRoot()).invoke(DisplayCardRank.getRawRoot(), state), cards));
}
public override bool HasArity(int arity){
if(arity != 2)
{
return false;
}
return true;
}
}

namespace nornerio {
public static class eqw_expr_85 {
	public static void eval(){
	// Installs sort-cards, marked :private, taking state and cards.
	Var sortCardsVar = RT.var("nornerio.eqw", "sort-cards");
	sortCardsVar.bindRoot(new SortCards());
	sortCardsVar.setMeta((IPersistentMap)(APersistentMap)RT.mapUniqueKeys(Keyword.intern((string)null, "private"), Magic.Constants.True, Keyword.intern((string)null, "arglists"), PersistentList.create((System.Collections.IList)(object)new object[]{
		(APersistentVector)(object)RT.vector(Symbol.intern((string)null, "state"), Symbol.intern((string)null, "cards"))}), Keyword.intern((string)null, "doc"), "按显示顺序排序一组牌，返回 vector。", Keyword.intern((string)null, "source-span"), (APersistentMap)(object)RT.mapUniqueKeys(Keyword.intern((string)null, "start-line"), (object)1039, Keyword.intern((string)null, "start-column"), (object)2, Keyword.intern((string)null, "end-line"), (object)1042, Keyword.intern((string)null, "end-column"), (object)59), Keyword.intern((string)null, "column"), (object)2, Keyword.intern((string)null, "line"), (object)1039, Keyword.intern((string)null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw.cljc"
	));
	return ;
	}
}
public static class eqw_expr_86 {
	public static void eval(){
	return ;
	}
}
}

/// <summary>
/// Closure over a state that sorts one player's hand for display.
/// </summary>
public class SortCardsInState : AFunction {
	internal static Keyword Cards;
	internal static Var SortCards;
	internal static Var Update;
	internal static Var Partial;
	internal object state;

	static SortCardsInState(){
	Cards = Keyword.intern((string)null, "cards");
	SortCards = RT.var("nornerio.eqw", "sort-cards");
	Update = RT.var("clojure.core", "update");
	Partial = RT.var("clojure.core", "partial");
	}
/// <summary>
/// update replaces the player's :cards with the sorted vector from sort-cards and leaves the
/// player's other keys as they are.
/// </summary>
public override object invoke(object player){
object state = this.state;
return ((IFn)Update.getRawRoot()).invoke(player, (object)Cards, (object)((IFn)Partial.getRawRoot()).invoke(SortCards.getRawRoot(), state));
}
public override bool HasArity(int arity){
if(arity != 1)
{
return false;
}
return true;
}
}
/// <summary>
/// Closure over a state that scores the cards of one entry.
/// </summary>
public class CardsStrength : AFunction {
	internal static Keyword Cards;
	internal static Var Seq;
	internal static Var IsSeq;
	internal static Var CardsStrengthSimple;
	internal object state;

	static CardsStrength(){
	Cards = Keyword.intern((string)null, "cards");
	Seq = RT.var("clojure.core", "seq");
	IsSeq = RT.var("clojure.core", "seq?");
	CardsStrengthSimple = RT.var("nornerio.eqw.core", "cards-strength-simple");
	}
/// <summary>
/// Reads :cards from the entry, after turning a seq entry into a map, and scores it with
/// cards-strength-simple using the captured state.
/// </summary>
public override object invoke(object entryArg){
object entry = entryArg;
object state = this.state;
object isSeqResult = ((IFn)IsSeq.getRawRoot()).invoke(entry);
object destructured = (isSeqResult is bool ? (bool)isSeqResult : isSeqResult != null) ? PersistentHashMap.create((ISeq)(object)((IFn)Seq.getRawRoot()).invoke((object)(ISeq)entry)) : entry;
object cards = RT.get(destructured, (object)Cards);
return ((IFn)CardsStrengthSimple.getRawRoot()).invoke(state, cards);
}
public override bool HasArity(int arity){
if(arity != 1)
{
return false;
}
return true;
}
}

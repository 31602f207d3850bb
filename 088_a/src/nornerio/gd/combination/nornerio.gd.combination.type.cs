/*
 * Decides whether a hand of cards, together with universal cards, can be played as a straight or a
 * straight flush, and lists the concrete ways it can. StraightVerifier reads a summary of the hand
 * from cards-simple-info and rejects it unless it has five cards, no truthy :have-king? entry,
 * five groups counting universal cards, and a point span of at most 4. For an accepted hand it
 * asks straight-lack for the gaps, and TypedCardsSeqFactory with TypedCardsSeq lazily turns each
 * gap set into a candidate through gen-replace-cards and gen-type. The candidates are then kept by
 * their count of distinct suits and passed to filter-valid-types. The Register classes bind
 * verify-straight and add the :straight and :straight-flush methods to the verify-cards-types
 * multimethod, so verify-straight must be bound before those methods are called.
 */
using System;

/// <summary>
/// Counts how many different :suit values appear among the cards under a combination's :as-cards
/// key. For example, five cards that carry two different suit values give 2.
/// </summary>
public class DistinctSuitCounter: clojure.lang.AFunction, Magic.Function<int,object>{
internal static clojure.lang.Keyword SuitKeyword;
internal static clojure.lang.Keyword AsCardsKeyword;
internal static clojure.lang.Var SetVar;
internal static clojure.lang.Var CountVar;
internal static clojure.lang.Var MapVar;
/// <summary>
/// Each Var is looked up once here. Its root is read with getRawRoot on every call, so the call
/// uses whatever function the Var holds at that moment.
/// </summary>
static DistinctSuitCounter() {
SuitKeyword = clojure.lang.Keyword.intern(null, "suit");
AsCardsKeyword = clojure.lang.Keyword.intern(null, "as-cards");
SetVar = clojure.lang.RT.var("clojure.core", "set");
CountVar = clojure.lang.RT.var("clojure.core", "count");
MapVar = clojure.lang.RT.var("clojure.core", "map");
}
public DistinctSuitCounter(){
}
/// <summary>
/// Works from the inside out: :as-cards picks the card list, map :suit takes each card's suit, set
/// removes repeats, and RT.count gives the size of that set.
/// </summary>
public int invokeTyped(object combination){
return clojure.lang.RT.count(((clojure.lang.IFn)SetVar.getRawRoot()).invoke(((clojure.lang.IFn)MapVar.getRawRoot()).invoke(SuitKeyword, ((clojure.lang.IFn)(object)AsCardsKeyword).invoke(combination))));
}
/// <summary>
/// Does the same work as invokeTyped but returns the count boxed, for callers that go through IFn.
/// </summary>
public override object invoke(object combination){
return clojure.lang.RT.count(((clojure.lang.IFn)SetVar.getRawRoot()).invoke(((clojure.lang.IFn)MapVar.getRawRoot()).invoke(SuitKeyword, ((clojure.lang.IFn)(object)AsCardsKeyword).invoke(combination))));
}
/// <summary>
/// Only one-argument calls are reported as supported.
/// </summary>
public override bool HasArity(int arity){
if (arity != 1){
return false;
}
return true;
}
}






/// <summary>
/// Returns Clojure's = of 1 and the Selector's result on the combination. StraightVerifier uses it
/// for straight flushes, where every card must share a single suit.
/// </summary>
public class UnitCountMatcher: clojure.lang.AFunction{
internal static clojure.lang.Var EqualsVar;
/// <summary>
/// Must be set before invoke is called. StraightVerifier sets it to a DistinctSuitCounter.
/// </summary>
internal clojure.lang.IFn Selector;
static UnitCountMatcher() {
EqualsVar = clojure.lang.RT.var("clojure.core", "=");
}
public UnitCountMatcher(){
}
public override object invoke(object combination){
// The int from the counter is compared with the long 1 through Clojure equality, which treats both
// as the same integer value.
return ((clojure.lang.IFn)EqualsVar.getRawRoot()).invoke(1L, ((clojure.lang.IFn)(object)Selector).invoke(combination));
}
public override bool HasArity(int arity){
if (arity != 1){
return false;
}
return true;
}
}






/// <summary>
/// The opposite of UnitCountMatcher: true when the Selector's result is not 1. StraightVerifier
/// uses it for plain straights, so a candidate whose cards all share one suit is dropped.
/// </summary>
public class NotSingleMatcher: clojure.lang.AFunction, Magic.Function<bool,object>{
internal static clojure.lang.Var NotEqualsVar;
/// <summary>
/// Must be set before either invoke method is called.
/// </summary>
internal clojure.lang.IFn Selector;
static NotSingleMatcher() {
NotEqualsVar = clojure.lang.RT.var("clojure.core", "not=");
}
public NotSingleMatcher(){
}
public bool invokeTyped(object combination){
object result = ((clojure.lang.IFn)NotEqualsVar.getRawRoot()).invoke(1L, ((clojure.lang.IFn)(object)Selector).invoke(combination));
// Applies Clojure truthiness: a bool is used as it is, and any other non-null value counts as
// true.
return result is bool?(bool)result:result != null;
}
public override object invoke(object combination){
object result = ((clojure.lang.IFn)NotEqualsVar.getRawRoot()).invoke(1L, ((clojure.lang.IFn)(object)Selector).invoke(combination));
// Boxes the result as the shared True or False constant so that IFn callers get a Clojure boolean.
return (result is bool?(bool)result:result != null)?Magic.Constants.True:Magic.Constants.False;
}
public override bool HasArity(int arity){
if (arity != 1){
return false;
}
return true;
}
}






/// <summary>
/// Builds replacement cards for one gap number in the chunked path of TypedCardsSeq. Suit and Kind
/// must be set before invoke.
/// </summary>
public class ReplaceCardBuilder: clojure.lang.AFunction{
internal static clojure.lang.Keyword SuitKey;
internal static clojure.lang.Keyword NumKey;
internal static clojure.lang.Var GenReplaceCardsVar;
internal object Suit;
internal clojure.lang.Keyword Kind;
static ReplaceCardBuilder() {
SuitKey = clojure.lang.Keyword.intern(null, "suit");
NumKey = clojure.lang.Keyword.intern(null, "num");
GenReplaceCardsVar = clojure.lang.RT.var("nornerio.gd.combination.type", "gen-replace-cards");
}
public ReplaceCardBuilder(){
}
public override object invoke(object num){
// Passes a map {:num num :suit Suit}, a count of 1 and Kind to gen-replace-cards. With num 7 this
// becomes {:num 7 :suit Suit}, 1, Kind.
return ((clojure.lang.IFn)GenReplaceCardsVar.getRawRoot()).invoke(clojure.lang.RT.mapUniqueKeys(new object[]{NumKey, num, SuitKey, Suit}), 1L, Kind);
}
public override bool HasArity(int arity){
if (arity != 1){
return false;
}
return true;
}
}






/// <summary>
/// Has the same body as ReplaceCardBuilder. TypedCardsSeq uses it in its unchunked path.
/// </summary>
public class GroupReplaceBuilder: clojure.lang.AFunction{
internal static clojure.lang.Keyword SuitKey;
internal static clojure.lang.Keyword NumKey;
internal static clojure.lang.Var GenReplaceCardsVar;
internal object Suit;
internal clojure.lang.Keyword Kind;
static GroupReplaceBuilder() {
SuitKey = clojure.lang.Keyword.intern(null, "suit");
NumKey = clojure.lang.Keyword.intern(null, "num");
GenReplaceCardsVar = clojure.lang.RT.var("nornerio.gd.combination.type", "gen-replace-cards");
}
public GroupReplaceBuilder(){
}
public override object invoke(object num){
// Makes the same gen-replace-cards call as ReplaceCardBuilder, with a count of 1 for each gap
// number.
return ((clojure.lang.IFn)GenReplaceCardsVar.getRawRoot()).invoke(clojure.lang.RT.mapUniqueKeys(new object[]{NumKey, num, SuitKey, Suit}), 1L, Kind);
}
public override bool HasArity(int arity){
if (arity != 1){
return false;
}
return true;
}
}







/// <summary>
/// Computes one step of a lazy sequence: it turns the next gap set, or the next chunk of gap sets,
/// into candidates from gen-type. It then links the rest of the sequence through IterFn, so later
/// elements are built only when they are read.
/// </summary>
public class TypedCardsSeq: clojure.lang.AFunction{
internal static clojure.lang.Keyword SuitKey;
internal static clojure.lang.Keyword NumKey;
internal static clojure.lang.Keyword SameKey;
internal static clojure.lang.Keyword StraightKey;
internal static clojure.lang.Keyword DiffKey;
internal static clojure.lang.Var MapCatVar;
internal static clojure.lang.Var EqualsVar;
internal static clojure.lang.Var ChunkFirstVar;
internal static clojure.lang.Var GenTypeVar;
internal static clojure.lang.Var CountVar;
internal static clojure.lang.Var ChunkVar;
internal static clojure.lang.Var ConsVar;
internal static clojure.lang.Var ChunkConsVar;
internal static clojure.lang.Var LessVar;
internal static clojure.lang.Var ChunkBufferVar;
internal static clojure.lang.Var UncheckedIncVar;
internal static clojure.lang.Var GenReplaceCardsVar;
internal static clojure.lang.Var ChunkedSeqPredVar;
internal static clojure.lang.Var IntVar;
internal static clojure.lang.Var ChunkAppendVar;
internal static clojure.lang.Var FirstVar;
internal static clojure.lang.Var RestVar;
internal static clojure.lang.Var SeqVar;
internal static clojure.lang.Var ChunkRestVar;
/// <summary>
/// The gap sets that remain to be processed, in the form the factory received them.
/// </summary>
internal object CardSeq;
internal object CombinationKind;
/// <summary>
/// A single suit value, copied from the factory's SortedSuits. It goes into every replacement card.
/// </summary>
internal object Suit;
internal object cards;
internal object universal;
internal object normal;
/// <summary>
/// The factory that created this step. Calling it on the rest of the gap sets gives the next
/// LazySeq.
/// </summary>
internal object IterFn;
static TypedCardsSeq() {
SuitKey = clojure.lang.Keyword.intern(null, "suit");
NumKey = clojure.lang.Keyword.intern(null, "num");
SameKey = clojure.lang.Keyword.intern(null, "same");
StraightKey = clojure.lang.Keyword.intern(null, "straight");
DiffKey = clojure.lang.Keyword.intern(null, "diff");
MapCatVar = clojure.lang.RT.var("clojure.core", "mapcat");
EqualsVar = clojure.lang.RT.var("clojure.core", "=");
ChunkFirstVar = clojure.lang.RT.var("clojure.core", "chunk-first");
GenTypeVar = clojure.lang.RT.var("nornerio.gd.combination.type", "gen-type");
CountVar = clojure.lang.RT.var("clojure.core", "count");
ChunkVar = clojure.lang.RT.var("clojure.core", "chunk");
ConsVar = clojure.lang.RT.var("clojure.core", "cons");
ChunkConsVar = clojure.lang.RT.var("clojure.core", "chunk-cons");
LessVar = clojure.lang.RT.var("clojure.core", "<");
ChunkBufferVar = clojure.lang.RT.var("clojure.core", "chunk-buffer");
UncheckedIncVar = clojure.lang.RT.var("clojure.core", "unchecked-inc");
GenReplaceCardsVar = clojure.lang.RT.var("nornerio.gd.combination.type", "gen-replace-cards");
ChunkedSeqPredVar = clojure.lang.RT.var("clojure.core", "chunked-seq?");
IntVar = clojure.lang.RT.var("clojure.core", "int");
ChunkAppendVar = clojure.lang.RT.var("clojure.core", "chunk-append");
FirstVar = clojure.lang.RT.var("clojure.core", "first");
RestVar = clojure.lang.RT.var("clojure.core", "rest");
SeqVar = clojure.lang.RT.var("clojure.core", "seq");
ChunkRestVar = clojure.lang.RT.var("clojure.core", "chunk-rest");
}
public TypedCardsSeq(){
}
public override object invoke(){
// seq returns null for an empty or exhausted collection, which ends the lazy sequence.
clojure.lang.ISeq remaining = (clojure.lang.ISeq)((clojure.lang.IFn)SeqVar.getRawRoot()).invoke(CardSeq);
if(remaining == null){
return null;
}
// Chunked sequences are processed a whole chunk at a time, and other sequences one element at a
// time. Both paths give the same elements.
object chunked = ((clojure.lang.IFn)ChunkedSeqPredVar.getRawRoot()).invoke(remaining);
if(!(chunked is bool?(bool)chunked:chunked != null)){
// One gap set. Because mapcat runs over it, it must be a collection of gap numbers, and each
// number adds the cards that gen-replace-cards returns for it.
object lack = ((clojure.lang.IFn)FirstVar.getRawRoot()).invoke(remaining);
object isStraight = ((clojure.lang.IFn)EqualsVar.getRawRoot()).invoke(CombinationKind, StraightKey);
GroupReplaceBuilder builder = new GroupReplaceBuilder();
builder.Suit = Suit;
// :straight asks for :diff replacement cards, and every other kind (here only :straight-flush)
// asks for :same.
builder.Kind = (isStraight is bool?(bool)isStraight:isStraight != null) ? DiffKey : SameKey;
object replaceCards = ((clojure.lang.IFn)MapCatVar.getRawRoot()).invoke(builder, lack);
// The first candidate is built now. The tail comes from calling the factory again on the rest, so
// it stays lazy.
return ((clojure.lang.IFn)ConsVar.getRawRoot()).invoke(((clojure.lang.IFn)GenTypeVar.getRawRoot()).invoke(CombinationKind, cards, universal, normal, replaceCards), ((clojure.lang.IFn)IterFn).invoke((clojure.lang.ISeq)((clojure.lang.IFn)RestVar.getRawRoot()).invoke(remaining)));
}
// Fast path: the whole first chunk is processed into a buffer of the same size.
clojure.lang.IChunk chunk = (clojure.lang.IChunk)((clojure.lang.IFn)ChunkFirstVar.getRawRoot()).invoke(remaining);
int size = clojure.lang.RT.count(chunk);
clojure.lang.ChunkBuffer buffer = (clojure.lang.ChunkBuffer)((clojure.lang.IFn)ChunkBufferVar.getRawRoot()).invoke(size);
for(int index = 0; index < size; index++){
object lack = ((clojure.lang.Indexed)chunk).nth(index);
// This depends only on CombinationKind, so every element of the chunk gets the same replacement
// kind.
object isStraight = ((clojure.lang.IFn)EqualsVar.getRawRoot()).invoke(CombinationKind, StraightKey);
ReplaceCardBuilder builder = new ReplaceCardBuilder();
builder.Suit = Suit;
builder.Kind = (isStraight is bool?(bool)isStraight:isStraight != null) ? DiffKey : SameKey;
object replaceCards = ((clojure.lang.IFn)MapCatVar.getRawRoot()).invoke(builder, lack);
((clojure.lang.IFn)ChunkAppendVar.getRawRoot()).invoke(buffer, ((clojure.lang.IFn)GenTypeVar.getRawRoot()).invoke(CombinationKind, cards, universal, normal, replaceCards));
}
// The filled buffer becomes a chunk, and it is joined to a lazily built tail made from the
// chunk-rest of the gap sets.
return ((clojure.lang.IFn)ChunkConsVar.getRawRoot()).invoke((clojure.lang.IChunk)((clojure.lang.IFn)ChunkVar.getRawRoot()).invoke(buffer), ((clojure.lang.IFn)IterFn).invoke((clojure.lang.ISeq)((clojure.lang.IFn)ChunkRestVar.getRawRoot()).invoke(remaining)));
}
public override bool HasArity(int arity){
if (arity != 0){
return false;
}
return true;
}
}






/// <summary>
/// Holds the settings that every step of the candidate sequence shares. Each call wraps a new
/// TypedCardsSeq in a LazySeq, so nothing is computed until the sequence is read.
/// </summary>
public class TypedCardsSeqFactory: clojure.lang.AFunction, Magic.Function<clojure.lang.LazySeq,object>{
internal static clojure.lang.Keyword SuitKey;
internal static clojure.lang.Keyword NumKey;
internal static clojure.lang.Keyword SameKey;
internal static clojure.lang.Keyword StraightKey;
internal static clojure.lang.Keyword DiffKey;
internal static clojure.lang.Var MapCatVar;
internal static clojure.lang.Var EqualsVar;
internal static clojure.lang.Var ChunkFirstVar;
internal static clojure.lang.Var GenTypeVar;
internal static clojure.lang.Var CountVar;
internal static clojure.lang.Var ChunkVar;
internal static clojure.lang.Var ConsVar;
internal static clojure.lang.Var ChunkConsVar;
internal static clojure.lang.Var LessVar;
internal static clojure.lang.Var ChunkBufferVar;
internal static clojure.lang.Var UncheckedIncVar;
internal static clojure.lang.Var GenReplaceCardsVar;
internal static clojure.lang.Var ChunkedSeqPredVar;
internal static clojure.lang.Var IntVar;
internal static clojure.lang.Var ChunkAppendVar;
internal static clojure.lang.Var FirstVar;
internal static clojure.lang.Var RestVar;
internal static clojure.lang.Var SeqVar;
internal static clojure.lang.Var ChunkRestVar;
internal object CombinationType;
internal object SortedSuits;
internal object cards;
internal object universal;
internal object normal;
static TypedCardsSeqFactory() {
SuitKey = clojure.lang.Keyword.intern(null, "suit");
NumKey = clojure.lang.Keyword.intern(null, "num");
SameKey = clojure.lang.Keyword.intern(null, "same");
StraightKey = clojure.lang.Keyword.intern(null, "straight");
DiffKey = clojure.lang.Keyword.intern(null, "diff");
MapCatVar = clojure.lang.RT.var("clojure.core", "mapcat");
EqualsVar = clojure.lang.RT.var("clojure.core", "=");
ChunkFirstVar = clojure.lang.RT.var("clojure.core", "chunk-first");
GenTypeVar = clojure.lang.RT.var("nornerio.gd.combination.type", "gen-type");
CountVar = clojure.lang.RT.var("clojure.core", "count");
ChunkVar = clojure.lang.RT.var("clojure.core", "chunk");
ConsVar = clojure.lang.RT.var("clojure.core", "cons");
ChunkConsVar = clojure.lang.RT.var("clojure.core", "chunk-cons");
LessVar = clojure.lang.RT.var("clojure.core", "<");
ChunkBufferVar = clojure.lang.RT.var("clojure.core", "chunk-buffer");
UncheckedIncVar = clojure.lang.RT.var("clojure.core", "unchecked-inc");
GenReplaceCardsVar = clojure.lang.RT.var("nornerio.gd.combination.type", "gen-replace-cards");
ChunkedSeqPredVar = clojure.lang.RT.var("clojure.core", "chunked-seq?");
IntVar = clojure.lang.RT.var("clojure.core", "int");
ChunkAppendVar = clojure.lang.RT.var("clojure.core", "chunk-append");
FirstVar = clojure.lang.RT.var("clojure.core", "first");
RestVar = clojure.lang.RT.var("clojure.core", "rest");
SeqVar = clojure.lang.RT.var("clojure.core", "seq");
ChunkRestVar = clojure.lang.RT.var("clojure.core", "chunk-rest");
}
public TypedCardsSeqFactory(){
}
/// <summary>
/// Copies the shared fields into a new step body and sets IterFn to this factory, so each later
/// step of the same sequence sees the same kind, suit and cards.
/// </summary>
public clojure.lang.LazySeq invokeTyped(object cardSeq){
TypedCardsSeq body = new TypedCardsSeq();
body.CardSeq = cardSeq;
body.CombinationKind = CombinationType;
body.Suit = SortedSuits;
body.cards = cards;
body.universal = universal;
body.normal = normal;
body.IterFn = this;
return new clojure.lang.LazySeq(body);
}
public override object invoke(object cardSeq){
// Untyped entry point. It gives the same result as invokeTyped.
return invokeTyped(cardSeq);
}
public override bool HasArity(int arity){
if (arity != 1){
return false;
}
return true;
}
}






/// <summary>
/// The function bound to verify-straight. It takes a combination type (:straight or
/// :straight-flush), the cards and the universal cards, and returns nil for a hand that can't form
/// the type, otherwise the filtered candidates.
/// </summary>
public class StraightVerifier: clojure.lang.AFunction{
internal static clojure.lang.Keyword SuitKey;
internal static clojure.lang.Keyword NumKey;
internal static clojure.lang.Keyword NormalGroupKey;
internal static clojure.lang.Keyword GroupCountKey;
internal static clojure.lang.Keyword MaxPointKey;
internal static clojure.lang.Keyword SameKey;
internal static clojure.lang.Keyword HaveKingKey;
internal static clojure.lang.Keyword UniversalKey;
internal static clojure.lang.Keyword AsCardsKey;
internal static clojure.lang.Keyword NormalKey;
internal static clojure.lang.Keyword StraightFlushKey;
internal static clojure.lang.Keyword MinPointKey;
internal static clojure.lang.Keyword StraightKey;
internal static clojure.lang.Keyword DiffKey;
internal static clojure.lang.Var MapCatVar;
internal static clojure.lang.Var EqualsVar;
internal static clojure.lang.Var SetVar;
internal static clojure.lang.Var ChunkFirstVar;
internal static clojure.lang.Var GenTypeVar;
internal static clojure.lang.Var StrVar;
internal static clojure.lang.Var MinusVar;
internal static clojure.lang.Var CountVar;
internal static clojure.lang.Var ChunkVar;
internal static clojure.lang.Var NotVar;
internal static clojure.lang.Var ConsVar;
internal static clojure.lang.Var FilterVVar;
internal static clojure.lang.Var ChunkConsVar;
internal static clojure.lang.Var LessVar;
internal static clojure.lang.Var ChunkBufferVar;
internal static clojure.lang.Var UncheckedIncVar;
internal static clojure.lang.Var SeqPredVar;
internal static clojure.lang.Var KeysVar;
internal static clojure.lang.Var MapVar;
internal static clojure.lang.Var GenReplaceCardsVar;
internal static clojure.lang.Var CardsSimpleInfoVar;
internal static clojure.lang.Var ChunkedSeqPredVar;
internal static clojure.lang.Var StraightLackVar;
internal static clojure.lang.Var SortVar;
internal static clojure.lang.Var PlusVar;
internal static clojure.lang.Var IntVar;
internal static clojure.lang.Var FilterValidTypesVar;
internal static clojure.lang.Var ChunkAppendVar;
internal static clojure.lang.Var FirstVar;
internal static clojure.lang.Var RestVar;
internal static clojure.lang.Var SeqVar;
internal static clojure.lang.Var ChunkRestVar;
internal static clojure.lang.Var NotEqualsVar;
static StraightVerifier() {
SuitKey = clojure.lang.Keyword.intern(null, "suit");
NumKey = clojure.lang.Keyword.intern(null, "num");
NormalGroupKey = clojure.lang.Keyword.intern(null, "normal-group");
GroupCountKey = clojure.lang.Keyword.intern(null, "group-cnt");
MaxPointKey = clojure.lang.Keyword.intern(null, "max-point");
SameKey = clojure.lang.Keyword.intern(null, "same");
HaveKingKey = clojure.lang.Keyword.intern(null, "have-king?");
UniversalKey = clojure.lang.Keyword.intern(null, "universal");
AsCardsKey = clojure.lang.Keyword.intern(null, "as-cards");
NormalKey = clojure.lang.Keyword.intern(null, "normal");
StraightFlushKey = clojure.lang.Keyword.intern(null, "straight-flush");
MinPointKey = clojure.lang.Keyword.intern(null, "min-point");
StraightKey = clojure.lang.Keyword.intern(null, "straight");
DiffKey = clojure.lang.Keyword.intern(null, "diff");
MapCatVar = clojure.lang.RT.var("clojure.core", "mapcat");
EqualsVar = clojure.lang.RT.var("clojure.core", "=");
SetVar = clojure.lang.RT.var("clojure.core", "set");
ChunkFirstVar = clojure.lang.RT.var("clojure.core", "chunk-first");
GenTypeVar = clojure.lang.RT.var("nornerio.gd.combination.type", "gen-type");
StrVar = clojure.lang.RT.var("clojure.core", "str");
MinusVar = clojure.lang.RT.var("clojure.core", "-");
CountVar = clojure.lang.RT.var("clojure.core", "count");
ChunkVar = clojure.lang.RT.var("clojure.core", "chunk");
NotVar = clojure.lang.RT.var("clojure.core", "not");
ConsVar = clojure.lang.RT.var("clojure.core", "cons");
FilterVVar = clojure.lang.RT.var("clojure.core", "filterv");
ChunkConsVar = clojure.lang.RT.var("clojure.core", "chunk-cons");
LessVar = clojure.lang.RT.var("clojure.core", "<");
ChunkBufferVar = clojure.lang.RT.var("clojure.core", "chunk-buffer");
UncheckedIncVar = clojure.lang.RT.var("clojure.core", "unchecked-inc");
SeqPredVar = clojure.lang.RT.var("clojure.core", "seq?");
KeysVar = clojure.lang.RT.var("clojure.core", "keys");
MapVar = clojure.lang.RT.var("clojure.core", "map");
GenReplaceCardsVar = clojure.lang.RT.var("nornerio.gd.combination.type", "gen-replace-cards");
CardsSimpleInfoVar = clojure.lang.RT.var("nornerio.gd.combination.type", "cards-simple-info");
ChunkedSeqPredVar = clojure.lang.RT.var("clojure.core", "chunked-seq?");
StraightLackVar = clojure.lang.RT.var("nornerio.gd.combination.type", "straight-lack");
SortVar = clojure.lang.RT.var("clojure.core", "sort");
PlusVar = clojure.lang.RT.var("clojure.core", "+");
IntVar = clojure.lang.RT.var("clojure.core", "int");
FilterValidTypesVar = clojure.lang.RT.var("nornerio.gd.combination.type", "filter-valid-types");
ChunkAppendVar = clojure.lang.RT.var("clojure.core", "chunk-append");
FirstVar = clojure.lang.RT.var("clojure.core", "first");
RestVar = clojure.lang.RT.var("clojure.core", "rest");
SeqVar = clojure.lang.RT.var("clojure.core", "seq");
ChunkRestVar = clojure.lang.RT.var("clojure.core", "chunk-rest");
NotEqualsVar = clojure.lang.RT.var("clojure.core", "not=");
}
public StraightVerifier(){
}
public override object invoke(object combiType, object cards, object universalCards){
// Asks cards-simple-info for the hand summary, passing true as its third argument. The summary's
// keys are read below.
object info = ((clojure.lang.IFn)CardsSimpleInfoVar.getRawRoot()).invoke(cards, universalCards, Magic.Constants.True);
object isSeq = ((clojure.lang.IFn)SeqPredVar.getRawRoot()).invoke(info);
// A summary that comes back as a seq is turned into a hash map first, because the fields are then
// read by key with RT.get.
object infoMap = (isSeq is bool?(bool)isSeq:isSeq != null)?clojure.lang.PersistentHashMap.create((clojure.lang.ISeq)((clojure.lang.IFn)SeqVar.getRawRoot()).invoke((clojure.lang.ISeq)info)):info;
object universal = clojure.lang.RT.get(infoMap, UniversalKey);
object normal = clojure.lang.RT.get(infoMap, NormalKey);
object normalGroup = clojure.lang.RT.get(infoMap, NormalGroupKey);
object groupCount = clojure.lang.RT.get(infoMap, GroupCountKey);
object maxPoint = clojure.lang.RT.get(infoMap, MaxPointKey);
object minPoint = clojure.lang.RT.get(infoMap, MinPointKey);
object haveKing = clojure.lang.RT.get(infoMap, HaveKingKey);
int universalCount = clojure.lang.RT.count(universal);
// The distance between the highest and lowest point. A straight of five covers at most 4 steps,
// for example 5 to 9.
object pointSpan = ((clojure.lang.IFn)MinusVar.getRawRoot()).invoke(maxPoint, minPoint);
bool fiveCards = clojure.lang.RT.count(cards) == 5L;
object eligible;
{
// The rules are checked in order, and the first one that fails decides the result: fewer or more
// than five cards fails, then a truthy :have-king? entry fails, then the group count check.
if(!fiveCards){
eligible = fiveCards?Magic.Constants.True:Magic.Constants.False;
}
else
{
bool noKing = !(haveKing is bool?(bool)haveKing:haveKing != null);
if(!noKing){
eligible = noKing?Magic.Constants.True:Magic.Constants.False;
}
else
{
object totalIsFive = ((clojure.lang.IFn)EqualsVar.getRawRoot()).invoke(5L, ((clojure.lang.IFn)PlusVar.getRawRoot()).invoke(groupCount, universalCount));
// For example, with a group count of 3 and 2 universal cards the total is 5, and a max point of 9
// with a min point of 5 gives a span of 4, so the hand is eligible. With a span of 5 it is not.
eligible = (totalIsFive is bool?(bool)totalIsFive:totalIsFive != null)?(clojure.lang.Numbers.lte(pointSpan, 4L)?(object)Magic.Constants.True:(object)Magic.Constants.False):totalIsFive;
}
}
}
object result;
if(!(eligible is bool?(bool)eligible:eligible != null)){
// A hand that isn't eligible gives nil rather than an empty collection.
result = null;
}
else
{
// straight-lack receives only the point keys of the normal groups and returns the gap sets that
// the universal cards would have to fill.
object lacks = ((clojure.lang.IFn)StraightLackVar.getRawRoot()).invoke(((clojure.lang.IFn)KeysVar.getRawRoot()).invoke(normalGroup));
// The suits of the normal cards are sorted and the first one is kept. That single suit is given to
// every replacement card.
object firstSuit = ((clojure.lang.IFn)FirstVar.getRawRoot()).invoke(((clojure.lang.IFn)SortVar.getRawRoot()).invoke(((clojure.lang.IFn)MapVar.getRawRoot()).invoke(SuitKey, normal)));
clojure.lang.IFn suitCounter = new DistinctSuitCounter();
clojure.lang.IFn suitFilter;
// Compared by reference, which works because keywords are interned. Any other type value reaches
// the exception below.
if(combiType == StraightFlushKey){
UnitCountMatcher matcher = new UnitCountMatcher();
matcher.Selector = suitCounter;
suitFilter = matcher;
}
else if(combiType == StraightKey){
NotSingleMatcher matcher = new NotSingleMatcher();
matcher.Selector = suitCounter;
suitFilter = matcher;
}
else
{
// The message is "No matching clause: " followed by the type value.
throw new System.ArgumentException((string)((clojure.lang.IFn)StrVar.getRawRoot()).invoke("No matching clause: ", combiType));
}
clojure.lang.IFn filterValidTypes = (clojure.lang.IFn)FilterValidTypesVar.getRawRoot();
clojure.lang.IFn filterV = (clojure.lang.IFn)FilterVVar.getRawRoot();
TypedCardsSeqFactory factory = new TypedCardsSeqFactory();
factory.CombinationType = combiType;
factory.SortedSuits = firstSuit;
factory.cards = cards;
factory.universal = universal;
factory.normal = normal;
clojure.lang.IFn typedCards = factory;
// The gap sets become a lazy candidate sequence, filterv turns it into a vector with the suit rule
// applied, and filter-valid-types gives the final result.
result = filterValidTypes.invoke(filterV.invoke(suitFilter, ((clojure.lang.IFn)(object)typedCards).invoke(lacks)));
}
return result;
}
public override bool HasArity(int arity){
// Only three-argument calls are reported as supported.
if (arity != 3){
return false;
}
return true;
}
}






namespace nornerio.gd.combination {
/// <summary>
/// Binds a new StraightVerifier as the root of verify-straight. This must run before the
/// multimethod entries below are called, because they look the Var up when they are invoked.
/// </summary>
public static class type_expr_22{
public static void Register(){
clojure.lang.Var verifyVar = clojure.lang.RT.var("nornerio.gd.combination.type", "verify-straight");
verifyVar.bindRoot(new StraightVerifier());
// Marks the Var private and records its argument list [combi-type cards universal-cards], a doc
// string and where it comes from in the source.
verifyVar.setMeta((clojure.lang.IPersistentMap)clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern(null, "private"), Magic.Constants.True, clojure.lang.Keyword.intern(null, "arglists"), clojure.lang.PersistentList.create((System.Collections.IList)new object[]{clojure.lang.RT.vector(new object[]{clojure.lang.Symbol.intern(null, "combi-type"), clojure.lang.Symbol.intern(null, "cards"), clojure.lang.Symbol.intern(null, "universal-cards")})}), clojure.lang.Keyword.intern(null, "doc"), "检验可以顺接的牌，包括普通顺子或者同花顺", clojure.lang.Keyword.intern(null, "source-span"), clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern(null, "start-line"), 251, clojure.lang.Keyword.intern(null, "start-column"), 2, clojure.lang.Keyword.intern(null, "end-line"), 272, clojure.lang.Keyword.intern(null, "end-column"), 39}), clojure.lang.Keyword.intern(null, "column"), 2, clojure.lang.Keyword.intern(null, "line"), 251, clojure.lang.Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/gd-master/src/nornerio/gd/combination/type.cljc"}));
}
}
}

/// <summary>
/// The :straight method of verify-cards-types. It ignores the combiType it receives and always
/// passes :straight to verify-straight.
/// </summary>
public class StraightTypeVerifier: clojure.lang.AFunction{
internal static clojure.lang.Keyword StraightKey;
internal static clojure.lang.Var VerifyStraightVar;
static StraightTypeVerifier() {
StraightKey = clojure.lang.Keyword.intern(null, "straight");
VerifyStraightVar = clojure.lang.RT.var("nornerio.gd.combination.type", "verify-straight");
}
public StraightTypeVerifier(){
}
public override object invoke(object combiType, object cards, object universalCards){
return ((clojure.lang.IFn)VerifyStraightVar.getRawRoot()).invoke(StraightKey, cards, universalCards);
}
public override bool HasArity(int arity){
if (arity != 3){
return false;
}
return true;
}
}






namespace nornerio.gd.combination {
/// <summary>
/// Adds StraightTypeVerifier to verify-cards-types under the dispatch value :straight.
/// </summary>
public static class type_expr_23{
public static void Register(){
((clojure.lang.MultiFn)(object)clojure.lang.RT.var("nornerio.gd.combination.type", "verify-cards-types").getRawRoot()).addMethod(clojure.lang.Keyword.intern(null, "straight"), new StraightTypeVerifier());
}
}
}

/// <summary>
/// The :straight-flush method of verify-cards-types. It ignores its combiType argument and always
/// passes :straight-flush to verify-straight.
/// </summary>
public class StraightFlushTypeVerifier: clojure.lang.AFunction{
internal static clojure.lang.Keyword StraightFlushKey;
internal static clojure.lang.Var VerifyStraightVar;
static StraightFlushTypeVerifier() {
StraightFlushKey = clojure.lang.Keyword.intern(null, "straight-flush");
VerifyStraightVar = clojure.lang.RT.var("nornerio.gd.combination.type", "verify-straight");
}
public StraightFlushTypeVerifier(){
}
public override object invoke(object combiType, object cards, object universalCards){
return ((clojure.lang.IFn)VerifyStraightVar.getRawRoot()).invoke(StraightFlushKey, cards, universalCards);
}
public override bool HasArity(int arity){
if (arity != 3){
return false;
}
return true;
}
}






namespace nornerio.gd.combination {
/// <summary>
/// Adds StraightFlushTypeVerifier to verify-cards-types under the dispatch value :straight-flush.
/// </summary>
public static class type_expr_24{
public static void Register(){
((clojure.lang.MultiFn)(object)clojure.lang.RT.var("nornerio.gd.combination.type", "verify-cards-types").getRawRoot()).addMethod(clojure.lang.Keyword.intern(null, "straight-flush"), new StraightFlushTypeVerifier());
}
}
}

/// <summary>
/// A one-argument predicate. It returns Clojure's = of :j and the card's :suit value, so a card
/// with no :suit gives false.
/// </summary>
public class JackSuitMatcher: clojure.lang.AFunction{
internal static clojure.lang.Keyword SuitKey;
internal static clojure.lang.Keyword JackKey;
internal static clojure.lang.Var EqualsVar;
static JackSuitMatcher() {
SuitKey = clojure.lang.Keyword.intern(null, "suit");
JackKey = clojure.lang.Keyword.intern(null, "j");
EqualsVar = clojure.lang.RT.var("clojure.core", "=");
}
public JackSuitMatcher(){
}
public override object invoke(object card){
return ((clojure.lang.IFn)EqualsVar.getRawRoot()).invoke(JackKey, ((clojure.lang.IFn)(object)SuitKey).invoke(card));
}
public override bool HasArity(int arity){
if (arity != 1){
return false;
}
return true;
}
}

/*
 * Lazily maps a sequence of hand positions to hand card-area maps. HandCardSeqFactory wraps a
 * HandCardSeq step in a LazySeq. When realized, the step builds {:cards (CardEntityFactory state
 * {:type :hand :pos pos}), :card-area-type :card-area-type/hand, :pos pos} for each position and
 * calls the factory again on the rest of the input, so later segments stay unrealized until
 * reached. CardEntityFactory and state must be set on the factory before it is called.
 */
using System;
using System.Linq.Expressions;
using clojure.lang;
using Array = clojure.lang.RT;
using Range = clojure.lang.Numbers;
using Delegate = System.Delegate;
using Magic;

/// <summary>
/// Body of one LazySeq segment; each realization handles either a single element or a whole chunk.
/// </summary>
public class HandCardSeq : AFunction {
static readonly Keyword HandAreaTypeKeyword = Keyword.intern("card-area-type", "hand");
static readonly Keyword PosKeyword = Keyword.intern(null, "pos");
static readonly Keyword TypeKeyword = Keyword.intern(null, "type");
static readonly Keyword HandKeyword = Keyword.intern(null, "hand");
static readonly Keyword CardAreaTypeKeyword = Keyword.intern(null, "card-area-type");
static readonly Keyword CardsKeyword = Keyword.intern(null, "cards");
static readonly Var ChunkRestVar = RT.var("clojure.core", "chunk-rest");
static readonly Var ChunkFirstVar = RT.var("clojure.core", "chunk-first");
static readonly Var FirstVar = RT.var("clojure.core", "first");
static readonly Var ChunkVar = RT.var("clojure.core", "chunk");
static readonly Var RestVar = RT.var("clojure.core", "rest");
static readonly Var ChunkedSeqPredicateVar = RT.var("clojure.core", "chunked-seq?");
static readonly Var ChunkAppendVar = RT.var("clojure.core", "chunk-append");
static readonly Var IntVar = RT.var("clojure.core", "int");
static readonly Var UncheckedIncVar = RT.var("clojure.core", "unchecked-inc");
static readonly Var ChunkConsVar = RT.var("clojure.core", "chunk-cons");
static readonly Var SeqVar = RT.var("clojure.core", "seq");
static readonly Var CountVar = RT.var("clojure.core", "count");
static readonly Var ConsVar = RT.var("clojure.core", "cons");
static readonly Var ChunkBufferVar = RT.var("clojure.core", "chunk-buffer");
static readonly Var LessThanVar = RT.var("clojure.core", "<");
internal  Object sequence;
internal  Object CardEntityFactory;
internal  Object state;
/// <summary>
/// The factory that created this step; calling it on the remaining input yields the next lazy
/// segment.
/// </summary>
internal  Object iterator;
public HandCardSeq() {}
public override Object invoke() {
Object source = sequence;
ISeq items = (ISeq) ((IFn) SeqVar.getRawRoot()).invoke(source);
// Empty or nil input ends the sequence.
if (items == null) {
return null;
}
Object chunked = ((IFn) ChunkedSeqPredicateVar.getRawRoot()).invoke(items);
// Unchunked input advances one position at a time.
if (!(chunked is bool ? (bool) chunked : chunked != null)) {
Object pos = ((IFn) FirstVar.getRawRoot()).invoke(items);
return ((IFn) ConsVar.getRawRoot()).invoke(RT.mapUniqueKeys(CardsKeyword, ((IFn) CardEntityFactory).invoke(state, RT.mapUniqueKeys(TypeKeyword, HandKeyword, PosKeyword, pos)), CardAreaTypeKeyword, HandAreaTypeKeyword, PosKeyword, pos), ((IFn) iterator).invoke((ISeq) ((IFn) RestVar.getRawRoot()).invoke(items)));
}
// Chunked input, such as a vector's seq, is handled a chunk at a time: CardEntityFactory runs for
// every position in the chunk as soon as the first one is realized. Example: positions [p1 p2]
// build both maps together.
IChunk chunk = (IChunk) ((IFn) ChunkFirstVar.getRawRoot()).invoke(items);
int size = RT.count(chunk);
ChunkBuffer buffer = (ChunkBuffer) ((IFn) ChunkBufferVar.getRawRoot()).invoke(size);
for (int index = 0; index < size; index++) {
Object pos = ((Indexed) chunk).nth(index);
((IFn) ChunkAppendVar.getRawRoot()).invoke(buffer, RT.mapUniqueKeys(CardsKeyword, ((IFn) CardEntityFactory).invoke(state, RT.mapUniqueKeys(TypeKeyword, HandKeyword, PosKeyword, pos)), CardAreaTypeKeyword, HandAreaTypeKeyword, PosKeyword, pos));
}
// chunk-cons puts the finished chunk ahead of the lazily built remainder.
return ((IFn) ChunkConsVar.getRawRoot()).invoke((IChunk) ((IFn) ChunkVar.getRawRoot()).invoke(buffer), ((IFn) iterator).invoke((ISeq) ((IFn) ChunkRestVar.getRawRoot()).invoke(items)));
}
public override bool HasArity(int arity) { if ( arity != 0 ) return false;
return true;
}
}
/// <summary>
/// Self-referencing factory: each call produces one lazy step and hands itself to that step as its
/// iterator.
/// </summary>
public class HandCardSeqFactory : AFunction, Magic.Function<LazySeq, Object> {
static readonly Keyword HandAreaTypeKeyword = Keyword.intern("card-area-type", "hand");
static readonly Keyword PosKeyword = Keyword.intern(null, "pos");
static readonly Keyword TypeKeyword = Keyword.intern(null, "type");
static readonly Keyword HandKeyword = Keyword.intern(null, "hand");
static readonly Keyword CardAreaTypeKeyword = Keyword.intern(null, "card-area-type");
static readonly Keyword CardsKeyword = Keyword.intern(null, "cards");
static readonly Var ChunkRestVar = RT.var("clojure.core", "chunk-rest");
static readonly Var ChunkFirstVar = RT.var("clojure.core", "chunk-first");
static readonly Var FirstVar = RT.var("clojure.core", "first");
static readonly Var ChunkVar = RT.var("clojure.core", "chunk");
static readonly Var RestVar = RT.var("clojure.core", "rest");
static readonly Var ChunkedSeqPredicateVar = RT.var("clojure.core", "chunked-seq?");
static readonly Var ChunkAppendVar = RT.var("clojure.core", "chunk-append");
static readonly Var IntVar = RT.var("clojure.core", "int");
static readonly Var UncheckedIncVar = RT.var("clojure.core", "unchecked-inc");
static readonly Var ChunkConsVar = RT.var("clojure.core", "chunk-cons");
static readonly Var SeqVar = RT.var("clojure.core", "seq");
static readonly Var CountVar = RT.var("clojure.core", "count");
static readonly Var ConsVar = RT.var("clojure.core", "cons");
static readonly Var ChunkBufferVar = RT.var("clojure.core", "chunk-buffer");
static readonly Var LessThanVar = RT.var("clojure.core", "<");
internal  Object CardEntityFactory;
internal  Object state;
public HandCardSeqFactory() {}
public override LazySeq invokeTyped(Object sequence) {
HandCardSeq step = new HandCardSeq();
step.sequence = sequence;
step.CardEntityFactory = CardEntityFactory;
step.state = state;
// Each new step reads the factory's current CardEntityFactory and state, so every segment uses the
// same values unless they are reassigned in the meantime.
step.iterator = this;
// Nothing is computed here; the step runs once, when the sequence is first realized.
return new LazySeq(step);
}
public override Object invoke(Object sequence) {
return invokeTyped(sequence);
}
public override bool HasArity(int arity) { if ( arity != 1 ) return false;
return true;
}
}

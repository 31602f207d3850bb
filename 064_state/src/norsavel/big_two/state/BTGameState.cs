/*
 * Holds one Big Two game state as an immutable record that also behaves as a persistent map. It
 * has seven fixed fields (players, on-table, on-turn, next-pos, move-cnt, game-over?, rules), plus
 * an extension map for any other keys and a metadata map. Map operations such as valAt, assoc, seq
 * and count treat the fixed fields as keyword entries and fall through to the extension map for
 * anything else. assoc returns a new instance rather than changing this one. _update derives the
 * next state from a move by calling functions looked up by name in norsavel.big-two.state, and
 * OnTurnLookupThunk reads the on-turn field directly when the target's class matches.
 */
using clojure.lang;
using System;
using System.Collections;
namespace norsavel.big_two.state{
public partial class BTGameState:Associative, GameState, IObj, IPersistentMap, ILookup, IDictionary, IPersistentCollection, clojure.core.protocols.Datafiable, IRecord, IHashEq, IKeywordLookup, Counted{
/// <summary>
/// _hand_of indexes this by seat through RT.get, and _player_count takes its RT.count.
/// </summary>
public readonly object players;
/// <summary>
/// Stored under :on-table. _on_table returns its first element, and _update passes that same first
/// element to empty-combi?.
/// </summary>
public readonly object TableCards;
/// <summary>
/// Stored under the :on-turn key. The field name and the key differ, so valAt and the lookup thunk
/// both map :on-turn to this field.
/// </summary>
public readonly object TurnSeat;
public readonly object NextPos;
/// <summary>
/// Stored under :move-cnt. _update increments it with clojure.core/inc on each move.
/// </summary>
public readonly object MoveCount;
/// <summary>
/// Stored under :game-over?. _update recomputes it with last-move?, evaluated on the state before
/// the move.
/// </summary>
public readonly object GameOver;
public readonly object rules;
/// <summary>
/// Metadata map. withMeta replaces only this field and keeps the cached hashes.
/// </summary>
public readonly object __meta;
/// <summary>
/// Holds every key other than the seven fixed ones. It is null when there are none, and RT.count,
/// RT.get and clojure.core/assoc all accept null here.
/// </summary>
public readonly object __extmap;
/// <summary>
/// Lazily cached GetHashCode value. Zero means not yet computed, so a state whose real hash is zero
/// recomputes it on every call.
/// </summary>
public int __hash;
/// <summary>
/// Lazily cached hasheq value, with the same zero-means-uncomputed rule as __hash.
/// </summary>
public int __hasheq;
/// <summary>
/// Interned once in the static constructor. The fixed-field keys are compared by reference in
/// valAt, assoc and getLookupThunk.
/// </summary>
internal static readonly Keyword StartLineKey;
internal static readonly Keyword InvalidCombinationKey;
internal static readonly Keyword LastMoveOnlyKey;
internal static readonly Keyword SourceSpanKey;
internal static readonly Keyword CombiKey;
internal static readonly Keyword GameHasEndedKey;
internal static readonly Keyword ElseKey;
internal static readonly Keyword OnTurnKey;
internal static readonly Keyword MissingStarterCardKey;
internal static readonly Keyword CardsToBeatKey;
internal static readonly Keyword GameOverKey;
internal static readonly Keyword NextPosKey;
internal static readonly Keyword EndColumnKey;
internal static readonly Keyword MoveCountKey;
internal static readonly Keyword PosKey;
internal static readonly Keyword OnTableKey;
internal static readonly Keyword CardsPlayedKey;
internal static readonly Keyword UnknownCardKey;
internal static readonly Keyword RulesKey;
internal static readonly Keyword ColumnKey;
internal static readonly Keyword PassEnabledKey;
internal static readonly Keyword PlayerCardsKey;
internal static readonly Keyword ReasonKey;
internal static readonly Keyword PassValidKey;
internal static readonly Keyword LineKey;
internal static readonly Keyword NotOnPosKey;
internal static readonly Keyword CardsPlayerKey;
internal static readonly Keyword NotLastMoveKey;
internal static readonly Keyword CardsKey;
internal static readonly Keyword NotHaveCardsKey;
internal static readonly Keyword EndLineKey;
internal static readonly Keyword StartColumnKey;
internal static readonly Keyword PlayersKey;
internal static readonly Keyword CannotPassKey;
internal static readonly Keyword CanNotBeatKey;
internal static readonly Keyword StartCardKey;
internal static readonly Keyword MustContainKey;
internal static readonly Keyword StartPosKey;
/// <summary>
/// RT.var interns each var by namespace and name. The function a var holds is read only when the
/// var is dereferenced or invoked.
/// </summary>
internal static readonly Var OnTableVar;
internal static readonly Var UpdateOnTurnVar;
internal static readonly Var NthVar;
internal static readonly Var IsUnknownCardVar;
internal static readonly Var IntoVar;
internal static readonly Var SetVar;
internal static readonly Var CombiTypeVar;
internal static readonly Var FirstVar;
internal static readonly Var ContainsVar;
internal static readonly Var PassValidVar;
internal static readonly Var UpdateOnTableVar;
internal static readonly Var MapvVar;
internal static readonly Var IncVar;
internal static readonly Var NotEmptyVar;
internal static readonly Var CanBeatVar;
internal static readonly Var StrVar;
internal static readonly Var IntVar;
internal static readonly Var PlayerCountVar;
internal static readonly Var ValsVar;
internal static readonly Var ClassVar;
internal static readonly Var SecondVar;
internal static readonly Var FirstMoveValidVar;
internal static readonly Var NotVar;
internal static readonly Var LastMoveVar;
internal static readonly Var UpdateVar;
internal static readonly Var PostwalkVar;
internal static readonly Var WithMetaVar;
internal static readonly Var ConcatVar;
internal static readonly Var HandOfVar;
internal static readonly Var DatafyVar;
internal static readonly Var SomeVar;
internal static readonly Var AssocVar;
internal static readonly Var SeqVar;
internal static readonly Var UpdateNextPosVar;
internal static readonly Var DissocVar;
internal static readonly Var MapVar;
internal static readonly Var IdenticalVar;
internal static readonly Var UpdatePlayersVar;
internal static readonly Var VectorVar;
internal static readonly Var FilterVar;
internal static readonly Var CountVar;
internal static readonly Var CombiContainsVar;
internal static readonly Var PlusVar;
internal static readonly Var EqualVar;
internal static readonly Var EmptyCombiVar;
internal static readonly Var NotEqualVar;
internal static readonly Var PassEnabledVar;
internal static readonly Var VecVar;
internal static readonly Var PassVar;
internal static readonly Var KeysVar;
internal static readonly Var MapIndexedVar;
/// <summary>
/// Per-thread call site created lazily in assocEx. ThreadStatic fields start null on every thread,
/// so the null check there runs on each thread's first call.
/// </summary>
[ThreadStatic]
internal static Magic.CallsiteInstanceMethod02 AssocCallsite;
/// <summary>
/// Runs once before the type is first used, so every keyword and var field above is set before any
/// instance member reads it.
/// </summary>
static BTGameState(){StartLineKey=Keyword.intern(null,"start-line");
InvalidCombinationKey=Keyword.intern(null,"invalid-combination");
LastMoveOnlyKey=Keyword.intern(null,"last-move-only");
SourceSpanKey=Keyword.intern(null,"source-span");
CombiKey=Keyword.intern(null,"combi");
GameHasEndedKey=Keyword.intern(null,"game-has-ended");
ElseKey=Keyword.intern(null,"else");
OnTurnKey=Keyword.intern(null,"on-turn");
MissingStarterCardKey=Keyword.intern(null,"missing-starter-card");
CardsToBeatKey=Keyword.intern(null,"cards-to-beat");
GameOverKey=Keyword.intern(null,"game-over?");
NextPosKey=Keyword.intern(null,"next-pos");
EndColumnKey=Keyword.intern(null,"end-column");
MoveCountKey=Keyword.intern(null,"move-cnt");
PosKey=Keyword.intern(null,"pos");
OnTableKey=Keyword.intern(null,"on-table");
CardsPlayedKey=Keyword.intern(null,"cards-played");
UnknownCardKey=Keyword.intern(null,"unknown-card-cannot-be-played");
RulesKey=Keyword.intern(null,"rules");
ColumnKey=Keyword.intern(null,"column");
PassEnabledKey=Keyword.intern(null,"pass-enabled?");
PlayerCardsKey=Keyword.intern(null,"player-cards");
ReasonKey=Keyword.intern(null,"reason");
PassValidKey=Keyword.intern(null,"pass-valid?");
LineKey=Keyword.intern(null,"line");
NotOnPosKey=Keyword.intern(null,"not-on-pos");
CardsPlayerKey=Keyword.intern(null,"cards-player");
NotLastMoveKey=Keyword.intern(null,"not-last-move");
CardsKey=Keyword.intern(null,"cards");
NotHaveCardsKey=Keyword.intern(null,"not-have-cards");
EndLineKey=Keyword.intern(null,"end-line");
StartColumnKey=Keyword.intern(null,"start-column");
PlayersKey=Keyword.intern(null,"players");
CannotPassKey=Keyword.intern(null,"cannot-pass");
CanNotBeatKey=Keyword.intern(null,"can-not-beat");
StartCardKey=Keyword.intern(null,"start-card");
MustContainKey=Keyword.intern(null,"must-contain");
StartPosKey=Keyword.intern(null,"start-pos");
OnTableVar=RT.var("norsavel.big-two.state","-on-table");
UpdateOnTurnVar=RT.var("norsavel.big-two.state","update-on-turn");
NthVar=RT.var("clojure.core","nth");
IsUnknownCardVar=RT.var("norsavel.poker-utils.card","unknown-card?");
IntoVar=RT.var("clojure.core","into");
SetVar=RT.var("clojure.core","set");
CombiTypeVar=RT.var("norsavel.big-two.combination","-type");
FirstVar=RT.var("clojure.core","first");
ContainsVar=RT.var("clojure.core","contains?");
PassValidVar=RT.var("norsavel.big-two.state","pass-valid?");
UpdateOnTableVar=RT.var("norsavel.big-two.state","update-on-table");
MapvVar=RT.var("clojure.core","mapv");
IncVar=RT.var("clojure.core","inc");
NotEmptyVar=RT.var("clojure.core","not-empty");
CanBeatVar=RT.var("norsavel.big-two.combination","can-beat?");
StrVar=RT.var("clojure.core","str");
IntVar=RT.var("clojure.core","int");
PlayerCountVar=RT.var("norsavel.big-two.state","-player-count");
ValsVar=RT.var("clojure.core","vals");
ClassVar=RT.var("clojure.core","class");
SecondVar=RT.var("clojure.core","second");
FirstMoveValidVar=RT.var("norsavel.big-two.state","first-move-valid?");
NotVar=RT.var("clojure.core","not");
LastMoveVar=RT.var("norsavel.big-two.state","last-move?");
UpdateVar=RT.var("clojure.core","update");
PostwalkVar=RT.var("clojure.walk","postwalk");
WithMetaVar=RT.var("clojure.core","with-meta");
ConcatVar=RT.var("clojure.core","concat");
HandOfVar=RT.var("norsavel.big-two.state","-hand-of");
DatafyVar=RT.var("norsavel.big-two.utils","datafy");
SomeVar=RT.var("clojure.core","some");
AssocVar=RT.var("clojure.core","assoc");
SeqVar=RT.var("clojure.core","seq");
UpdateNextPosVar=RT.var("norsavel.big-two.state","update-next-pos");
DissocVar=RT.var("clojure.core","dissoc");
MapVar=RT.var("clojure.core","map");
IdenticalVar=RT.var("clojure.core","identical?");
UpdatePlayersVar=RT.var("norsavel.big-two.state","update-players");
VectorVar=RT.var("clojure.core","vector");
FilterVar=RT.var("clojure.core","filter");
CountVar=RT.var("clojure.core","count");
CombiContainsVar=RT.var("norsavel.big-two.combination","-contains?");
PlusVar=RT.var("clojure.core","+");
EqualVar=RT.var("clojure.core","=");
EmptyCombiVar=RT.var("norsavel.big-two.combination","empty-combi?");
NotEqualVar=RT.var("clojure.core","not=");
PassEnabledVar=RT.var("norsavel.big-two.state","pass-enabled?");
VecVar=RT.var("clojure.core","vec");
PassVar=RT.var("norsavel.big-two.state","pass?");
KeysVar=RT.var("clojure.core","keys");
MapIndexedVar=RT.var("clojure.core","map-indexed");}
/// <summary>
/// Stores the arguments as given, without validation. hash and hashEq seed the caches, and 0 means
/// compute on first request.
/// </summary>
public BTGameState(object players,object tableCards,object turnSeat,object nextPos,object moveCount,object gameOver,object rules,object metaMap,object extmap,int hash,int hashEq){this.players=players;
TableCards=tableCards;
TurnSeat=turnSeat;
NextPos=nextPos;
MoveCount=moveCount;
GameOver=gameOver;
this.rules=rules;
__meta=metaMap;
__extmap=extmap;
__hash=hash;
__hasheq=hashEq;}
/// <summary>
/// Passes zero hashes, so a state built from changed fields never reuses a stale cached hash.
/// </summary>
public BTGameState(object players,object tableCards,object turnSeat,object nextPos,object moveCount,object gameOver,object rules,object metaMap,object extmap):this(players,tableCards,turnSeat,nextPos,moveCount,gameOver,rules,metaMap,extmap,0,0){}
/// <summary>
/// Starts with no metadata and no extension map, giving a count of exactly 7.
/// </summary>
public BTGameState(object players,object tableCards,object turnSeat,object nextPos,object moveCount,object gameOver,object rules):this(players,tableCards,turnSeat,nextPos,moveCount,gameOver,rules,null,null,0,0){}
/// <summary>
/// Lists the fixed fields as symbols in constructor-argument order. The symbol names match the map
/// keys (on-table, on-turn, move-cnt), not the C# field names.
/// </summary>
public static IPersistentVector getBasis(){return (IPersistentVector)(APersistentVector)RT.vector(new object[]{Symbol.intern(null,"players"),Symbol.intern(null,"on-table"),Symbol.intern(null,"on-turn"),Symbol.intern(null,"next-pos"),Symbol.intern(null,"move-cnt"),Symbol.intern(null,"game-over?"),Symbol.intern(null,"rules")});}
/// <summary>
/// Reads each fixed key out of the map and removes it, so whatever remains becomes the extension
/// map. A missing fixed key gives a null field. For example, {:players p :rules r :score 3} yields
/// players p, rules r, the other five fields null and an extension map holding only :score 3.
/// RT.seqOrElse stores an empty remainder as null.
/// </summary>
public static  BTGameState create(IPersistentMap map){Keyword key=Keyword.intern(null,"players");
object playersValue=((ILookup)map).valAt(key,null);
map=map.without(key);
key=Keyword.intern(null,"on-table");
object onTable=((ILookup)map).valAt(key,null);
map=map.without(key);
key=Keyword.intern(null,"on-turn");
object onTurn=((ILookup)map).valAt(key,null);
map=map.without(key);
key=Keyword.intern(null,"next-pos");
object nextPos=((ILookup)map).valAt(key,null);
map=map.without(key);
key=Keyword.intern(null,"move-cnt");
object moveCount=((ILookup)map).valAt(key,null);
map=map.without(key);
key=Keyword.intern(null,"game-over?");
object gameOver=((ILookup)map).valAt(key,null);
map=map.without(key);
key=Keyword.intern(null,"rules");
object rulesValue=((ILookup)map).valAt(key,null);
map=map.without(key);
return new BTGameState(playersValue,onTable,onTurn,nextPos,moveCount,gameOver,rulesValue,null,(object)RT.seqOrElse(map),0,0);}
public bool IsReadOnly{get{return true;}}
/// <summary>
/// Delegates adding an entry to clojure.core/imap-cons, resolved by name on each call.
/// </summary>
IPersistentMap IPersistentMap.cons(object entry){return (IPersistentMap)((IFn)RT.var("clojure.core","imap-cons")).invoke(this,entry);}
/// <summary>
/// Fixed keys always count as present here, even when their field holds null, because valAt returns
/// the field value rather than the sentinel.
/// </summary>
public bool Contains(object key){return ((Associative)this).containsKey(key);}
/// <summary>
/// Uses the same entry-based map hash as other persistent maps. That agrees with Equals, which uses
/// map equality.
/// </summary>
public  override int GetHashCode(){int cached=__hash;
int result;
if(Numbers.isZero(cached)){int computed=APersistentMap.mapHash(this);
__hash=computed;
result=computed;}else{result=cached;}
return result;}
/// <summary>
/// Reads return null for absent keys. Writes always throw because the record is immutable.
/// </summary>
public object this[object key]{get{return ((ILookup)this).valAt(key);}set{throw new NotSupportedException();}}
/// <summary>
/// RT.count of a null players value gives 0.
/// </summary>
public object _player_count(){return RT.count(players);}
public object SyncRoot{get{return this;}}
/// <summary>
/// Tests the key against each fixed keyword by reference, in field order, and builds a copy with
/// only the matching field replaced, keeping metadata and the extension map. Any other key is added
/// to the extension map through clojure.core/assoc, so assoc(:score, 3) leaves all seven fields
/// unchanged. The new instance starts with zero hash caches.
/// </summary>
Associative Associative.assoc(object key,object val){object identical=IdenticalVar.getRawRoot();
object candidate=key;
// identical? returns a boxed Boolean. The pattern below also treats any non-null, non-bool result
// as true.
object isPlayers=((IFn)identical).invoke(PlayersKey,candidate);
BTGameState updated;
// Each nested test runs only when the previous one is false. The else branches at the end of the
// long statement below belong to the outer tests, innermost first.
if(!((isPlayers is bool)?(bool)isPlayers:isPlayers!=null)){object isOnTable=((IFn)identical).invoke(OnTableKey,candidate);
if(!((isOnTable is bool)?(bool)isOnTable:isOnTable!=null)){object isOnTurn=((IFn)identical).invoke(OnTurnKey,candidate);
if(!((isOnTurn is bool)?(bool)isOnTurn:isOnTurn!=null)){object isNextPos=((IFn)identical).invoke(NextPosKey,candidate);
if(!((isNextPos is bool)?(bool)isNextPos:isNextPos!=null)){object isMoveCount=((IFn)identical).invoke(MoveCountKey,candidate);
if(!((isMoveCount is bool)?(bool)isMoveCount:isMoveCount!=null)){object isGameOver=((IFn)identical).invoke(GameOverKey,candidate);
if(!((isGameOver is bool)?(bool)isGameOver:isGameOver!=null)){object isRules=((IFn)identical).invoke(RulesKey,candidate);
// If :rules matches, only rules changes. Otherwise the key goes into a new extension map built
// from __extmap, which may be null.
updated=((isRules is bool)?(bool)isRules:isRules!=null)?new BTGameState(players,TableCards,TurnSeat,NextPos,MoveCount,GameOver,val,__meta,__extmap):new BTGameState(players,TableCards,TurnSeat,NextPos,MoveCount,GameOver,rules,__meta,(object)((IFn)RT.var("clojure.core","assoc")).invoke(__extmap,key,val));}else{updated=new BTGameState(players,TableCards,TurnSeat,NextPos,MoveCount,val,rules,__meta,__extmap);}}else{updated=new BTGameState(players,TableCards,TurnSeat,NextPos,val,GameOver,rules,__meta,__extmap);}}else{updated=new BTGameState(players,TableCards,TurnSeat,val,MoveCount,GameOver,rules,__meta,__extmap);}}else{updated=new BTGameState(players,TableCards,val,NextPos,MoveCount,GameOver,rules,__meta,__extmap);}}else{updated=new BTGameState(players,val,TurnSeat,NextPos,MoveCount,GameOver,rules,__meta,__extmap);}}else{updated=new BTGameState(val,TableCards,TurnSeat,NextPos,MoveCount,GameOver,rules,__meta,__extmap);}
return (Associative)updated;}
/// <summary>
/// Absent keys give null, which looks the same as a fixed field holding null. containsKey and
/// entryAt tell the two apart.
/// </summary>
public object valAt(object key){return ((ILookup)this).valAt(key,null);}
/// <summary>
/// Same field-by-field dispatch as Associative.assoc, typed as IPersistentMap. A change to one of
/// the two must be made to both.
/// </summary>
IPersistentMap IPersistentMap.assoc(object key,object val){object identical=IdenticalVar.getRawRoot();
object candidate=key;
object isPlayers=((IFn)identical).invoke(PlayersKey,candidate);
BTGameState updated;
if(!((isPlayers is bool)?(bool)isPlayers:isPlayers!=null)){object isOnTable=((IFn)identical).invoke(OnTableKey,candidate);
if(!((isOnTable is bool)?(bool)isOnTable:isOnTable!=null)){object isOnTurn=((IFn)identical).invoke(OnTurnKey,candidate);
if(!((isOnTurn is bool)?(bool)isOnTurn:isOnTurn!=null)){object isNextPos=((IFn)identical).invoke(NextPosKey,candidate);
if(!((isNextPos is bool)?(bool)isNextPos:isNextPos!=null)){object isMoveCount=((IFn)identical).invoke(MoveCountKey,candidate);
if(!((isMoveCount is bool)?(bool)isMoveCount:isMoveCount!=null)){object isGameOver=((IFn)identical).invoke(GameOverKey,candidate);
if(!((isGameOver is bool)?(bool)isGameOver:isGameOver!=null)){object isRules=((IFn)identical).invoke(RulesKey,candidate);
updated=((isRules is bool)?(bool)isRules:isRules!=null)?new BTGameState(players,TableCards,TurnSeat,NextPos,MoveCount,GameOver,val,__meta,__extmap):new BTGameState(players,TableCards,TurnSeat,NextPos,MoveCount,GameOver,rules,__meta,(object)((IFn)RT.var("clojure.core","assoc")).invoke(__extmap,key,val));}else{updated=new BTGameState(players,TableCards,TurnSeat,NextPos,MoveCount,val,rules,__meta,__extmap);}}else{updated=new BTGameState(players,TableCards,TurnSeat,NextPos,val,GameOver,rules,__meta,__extmap);}}else{updated=new BTGameState(players,TableCards,TurnSeat,val,MoveCount,GameOver,rules,__meta,__extmap);}}else{updated=new BTGameState(players,TableCards,val,NextPos,MoveCount,GameOver,rules,__meta,__extmap);}}else{updated=new BTGameState(players,val,TurnSeat,NextPos,MoveCount,GameOver,rules,__meta,__extmap);}}else{updated=new BTGameState(val,TableCards,TurnSeat,NextPos,MoveCount,GameOver,rules,__meta,__extmap);}
return (IPersistentMap)updated;}
/// <summary>
/// Copies the cached hash values along with every field. Metadata is not part of the entries that
/// mapHash and mapHasheq read.
/// </summary>
public IObj withMeta(IPersistentMap metaMap){return (IObj)(new BTGameState(players,TableCards,TurnSeat,NextPos,MoveCount,GameOver,rules,metaMap,__extmap,__hash,__hasheq));}
IDictionaryEnumerator IDictionary.GetEnumerator(){return new clojure.lang.Runtime.ImmutableDictionaryEnumerator(this);}
/// <summary>
/// Same delegation to clojure.core/imap-cons as IPersistentMap.cons.
/// </summary>
IPersistentCollection IPersistentCollection.cons(object entry){return (IPersistentCollection)((IFn)RT.var("clojure.core","imap-cons")).invoke(this,entry);}
public void Clear(){throw new NotSupportedException();}
/// <summary>
/// Builds a set of the values, so equal values collapse. If on-turn and next-pos both hold 2, that
/// value appears once, and Values can be smaller than Count.
/// </summary>
public ICollection Values{get{return (ICollection)((IFn)RT.var("clojure.core","set")).invoke(((IFn)RT.var("clojure.core","vals")).invoke(this));}}
/// <summary>
/// Enumerates the seven fixed keys in declaration order first, then the extension map's entries.
/// </summary>
IEnumerator IEnumerable.GetEnumerator(){return (IEnumerator)(new RecordEnumerable(this,(IPersistentVector)(APersistentVector)RT.vector(new object[]{PlayersKey,OnTableKey,OnTurnKey,NextPosKey,MoveCountKey,GameOverKey,RulesKey}),RT.iter(__extmap))).GetEnumerator();}
/// <summary>
/// Uses the record itself as the not-found sentinel, so a key counts as present whenever valAt
/// returns anything else, null included.
/// </summary>
public bool containsKey(object key){return !Util.identical(this,((ILookup)this).valAt(key,this));}
public object _on_turn(){return TurnSeat;}
/// <summary>
/// Always at least 7, since the fixed entries count even when null.
/// </summary>
public int Count{get{return ((IPersistentMap)this).count();}}
/// <summary>
/// Gets the player entry at pos, then applies the :combi keyword to it as a function. A missing
/// seat or a player without :combi yields null.
/// </summary>
public object _hand_of(object pos){return ((IFn)CombiKey).invoke(RT.get(players,pos));}
public IPersistentMap meta(){return (IPersistentMap)__meta;}
/// <summary>
/// Clojure equality. It is true for the same instance and false for a different class. Otherwise it
/// compares the seven fields with clojure.core/= in field order, stops at the first mismatch, and
/// finally compares the extension maps. Unlike Equals, a plain map with the same entries is not
/// equiv to a record.
/// </summary>
public bool equiv(object obj){bool same=Util.identical(this,obj);
object result;
// A null result here becomes false through RT.booleanCast at the end.
if(!(same)){if(!(Util.identical(((IFn)RT.var("clojure.core","class")).invoke(this),((IFn)RT.var("clojure.core","class")).invoke(obj)))){result=null;}else{BTGameState other=(BTGameState)obj;
object playersEqual=((IFn)RT.var("clojure.core","=")).invoke(players,other.players);
if(!((playersEqual is bool)?(bool)playersEqual:playersEqual!=null)){result=playersEqual;}else{object tableEqual=((IFn)RT.var("clojure.core","=")).invoke(TableCards,other.TableCards);
if(!((tableEqual is bool)?(bool)tableEqual:tableEqual!=null)){result=tableEqual;}else{object turnEqual=((IFn)RT.var("clojure.core","=")).invoke(TurnSeat,other.TurnSeat);
if(!((turnEqual is bool)?(bool)turnEqual:turnEqual!=null)){result=turnEqual;}else{object nextPosEqual=((IFn)RT.var("clojure.core","=")).invoke(NextPos,other.NextPos);
if(!((nextPosEqual is bool)?(bool)nextPosEqual:nextPosEqual!=null)){result=nextPosEqual;}else{object moveCountEqual=((IFn)RT.var("clojure.core","=")).invoke(MoveCount,other.MoveCount);
if(!((moveCountEqual is bool)?(bool)moveCountEqual:moveCountEqual!=null)){result=moveCountEqual;}else{object gameOverEqual=((IFn)RT.var("clojure.core","=")).invoke(GameOver,other.GameOver);
if(!((gameOverEqual is bool)?(bool)gameOverEqual:gameOverEqual!=null)){result=gameOverEqual;}else{object rulesEqual=((IFn)RT.var("clojure.core","=")).invoke(rules,other.rules);
// Reached only when all seven fields are equal. Under clojure.core/=, a null extension map and an
// empty one are not equal.
result=((rulesEqual is bool)?(bool)rulesEqual:rulesEqual!=null)?(object)((IFn)RT.var("clojure.core","=")).invoke(__extmap,other.__extmap):rulesEqual;}}}}}}}}else{result=same?(object)Magic.Constants.True:(object)Magic.Constants.False;}
return RT.booleanCast(result);}
public bool IsFixedSize{get{return true;}}
/// <summary>
/// Seven fixed entries plus the extension map's entries, which RT.count gives as 0 when the map is
/// null.
/// </summary>
int IPersistentCollection.count(){return checked(7+RT.count(__extmap));}
int Counted.count(){return checked(7+RT.count(__extmap));}
public void Add(object key,object val){throw new NotSupportedException();}
/// <summary>
/// Set of all keys. The seven fixed keys are always included, even when their values are null.
/// </summary>
public ICollection Keys{get{return (ICollection)((IFn)RT.var("clojure.core","set")).invoke(((IFn)RT.var("clojure.core","keys")).invoke(this));}}
/// <summary>
/// Builds the next state from a move without changing this one. Players come from update-players.
/// Table cards come from update-on-table, given the player count. The turn comes from
/// update-on-turn, given whether the first table element is an empty combination. next-pos is
/// advanced by update-next-pos, the move count is incremented, and game-over? is last-move? on this
/// pre-move state. Rules carry over, but metadata and extension keys are dropped because the
/// seven-argument constructor sets them to null.
/// </summary>
public object _update(object move){return new BTGameState(((IFn)RT.var("norsavel.big-two.state","update-players")).invoke(this,move),((IFn)RT.var("norsavel.big-two.state","update-on-table")).invoke(((IFn)RT.var("norsavel.big-two.state","-player-count")).invoke(this),TableCards,move),((IFn)RT.var("norsavel.big-two.state","update-on-turn")).invoke(TurnSeat,move,NextPos,((IFn)RT.var("norsavel.big-two.combination","empty-combi?")).invoke(((IFn)RT.var("clojure.core","first")).invoke(TableCards))),((IFn)RT.var("norsavel.big-two.state","update-next-pos")).invoke(NextPos,((IFn)RT.var("norsavel.big-two.state","-player-count")).invoke(this)),((IFn)RT.var("clojure.core","inc")).invoke(MoveCount),((IFn)RT.var("norsavel.big-two.state","last-move?")).invoke(this,move),rules);}
int IPersistentMap.count(){return checked(7+RT.count(__extmap));}
/// <summary>
/// Map entries for the seven fixed fields in declaration order, followed by the extension map's
/// entries. With a null extension map, concat yields just the seven.
/// </summary>
public ISeq seq(){return (ISeq)((IFn)RT.var("clojure.core","seq")).invoke(((IFn)RT.var("clojure.core","concat")).invoke((APersistentVector)RT.vector(new object[]{MapEntry.create(PlayersKey,players),MapEntry.create(OnTableKey,TableCards),MapEntry.create(OnTurnKey,TurnSeat),MapEntry.create(NextPosKey,NextPos),MapEntry.create(MoveCountKey,MoveCount),MapEntry.create(GameOverKey,GameOver),MapEntry.create(RulesKey,rules)}),__extmap));}
/// <summary>
/// Map equality, so unlike equiv a plain map with the same entries compares equal. This matches
/// GetHashCode using mapHash.
/// </summary>
public override bool Equals(object obj){return APersistentMap.mapEquals(this,obj);}
public bool IsSynchronized{get{return true;}}
/// <summary>
/// XORs the map hasheq with a fixed constant. A record and a plain map with the same entries
/// therefore get different hasheq values, consistent with equiv treating them as unequal.
/// </summary>
public int hasheq(){int cached=__hasheq;
int result;
if(Numbers.isZero(cached)){int computed=(int)Numbers.xor(1388430086,APersistentMap.mapHasheq(this));
__hasheq=computed;
result=computed;}else{result=cached;}
return result;}
/// <summary>
/// Returns only the first element of the table cards, the same element _update passes to
/// empty-combi?.
/// </summary>
public object _on_table(){return ((IFn)RT.var("clojure.core","first")).invoke(TableCards);}
public void CopyTo(Array array,int index){throw new InvalidOperationException();}
/// <summary>
/// Picks a bucket from bits 22 to 24 of the key's hasheq (0 to 7), then confirms the key by
/// reference. Bucket 4 holds no fixed key. Any key that fails its bucket's check is looked up in
/// the extension map, giving notFound when it is absent there or the map is null.
/// </summary>
public object valAt(object key,object notFound){switch(Util.hasheq(key)>>22 & 7){case 0:
if(key==(object)OnTurnKey){return TurnSeat;}
break;
case 1:
if(key==(object)MoveCountKey){return MoveCount;}
break;
case 2:
if(key==(object)OnTableKey){return TableCards;}
break;
case 3:
if(key==(object)PlayersKey){return players;}
break;
case 5:
if(key==(object)RulesKey){return rules;}
break;
case 6:
if(key==(object)NextPosKey){return NextPos;}
break;
case 7:
if(key==(object)GameOverKey){return GameOver;}
break;}
return RT.get(__extmap,key,notFound);}
/// <summary>
/// Returns null only for absent keys. A fixed field holding null still yields an entry whose value
/// is null.
/// </summary>
public IMapEntry entryAt(object key){object found=((ILookup)this).valAt(key,this);
return (IMapEntry)(Util.identical(this,found)?null:MapEntry.create(key,found));}
/// <summary>
/// An empty record cannot be made because the seven fixed keys are always present, so this always
/// throws.
/// </summary>
public IPersistentCollection empty(){throw new InvalidOperationException((string)((IFn)RT.var("clojure.core","str")).invoke("Can\'t create empty: ","norsavel.big_two.state.BTGameState"));}
/// <summary>
/// Refuses to overwrite. Fixed keys always count as present, so any fixed key throws here, while a
/// new extension key goes through the cached assoc call site.
/// </summary>
public IPersistentMap assocEx(object key,object val){object result;
if(!(((Associative)this).containsKey(key))){if(AssocCallsite==null){AssocCallsite=new Magic.CallsiteInstanceMethod02("assoc");}
result=AssocCallsite.Invoke(this,key,val);}else{throw new Exception("Key already present");}
return (IPersistentMap)result;}
/// <summary>
/// Uses the same hash-bucket dispatch as valAt. It returns a thunk bound to this record's class for
/// a fixed keyword and null for any other key.
/// </summary>
public ILookupThunk getLookupThunk(Keyword key){object cls=((IFn)RT.var("clojure.core","class")).invoke(this);
object candidate=key;
object thunk=null;
switch(Util.hasheq(candidate)>>22 & 7){case 0:
if(candidate==(object)OnTurnKey){thunk=new OnTurnLookupThunk(cls);}
break;
case 1:
if(candidate==(object)MoveCountKey){thunk=new MoveCountLookupThunk(cls);}
break;
case 2:
if(candidate==(object)OnTableKey){thunk=new OnTableLookupThunk(cls);}
break;
case 3:
if(candidate==(object)PlayersKey){thunk=new PlayersLookupThunk(cls);}
break;
case 5:
if(candidate==(object)RulesKey){thunk=new RulesLookupThunk(cls);}
break;
case 6:
if(candidate==(object)NextPosKey){thunk=new NextPosLookupThunk(cls);}
break;
case 7:
if(candidate==(object)GameOverKey){thunk=new GameOverLookupThunk(cls);}
break;}
return (ILookupThunk)thunk;}
public void Remove(object key){throw new NotSupportedException();}}
}
/// <summary>
/// Reads the on-turn field without a map lookup, but only when the target's class is identical to
/// the class captured at creation. For any other target it returns the thunk itself to signal a
/// miss.
/// </summary>
public sealed class OnTurnLookupThunk:IObj,ILookupThunk{
/// <summary>
/// Class object captured from the record when the thunk was built. get compares every target
/// against it.
/// </summary>
private readonly object gclass;
private readonly IPersistentMap _meta;
public OnTurnLookupThunk(object cls){gclass=cls;}
public OnTurnLookupThunk(IPersistentMap metaMap,object cls):this(cls){_meta=metaMap;}
/// <summary>
/// The class check comes before the cast, so a target of another class never reaches the cast.
/// </summary>
public object get(object target){return Util.identical(((IFn)norsavel.big_two.state.BTGameState.ClassVar.getRawRoot()).invoke(target),gclass)?((norsavel.big_two.state.BTGameState)target).TurnSeat:this;}
/// <summary>
/// Returns a new thunk with the same captured class and the given metadata.
/// </summary>
public IObj withMeta(IPersistentMap metaMap){return new OnTurnLookupThunk(metaMap,gclass);}
public IPersistentMap meta(){return _meta;}
}

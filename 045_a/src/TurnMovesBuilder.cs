/*
 * Builds a view of the current round from a game state: the round's moves with each move's cards
 * sorted, the winning position, and whether the turn is finished. Both the state and its
 * :current-round may be maps or key/value sequences and are turned into maps first. One
 * SortCardsUpdater carrying the full state sorts every move. The finish test compares how many
 * moves effective-moves keeps with :players-num.
 */
using System;
using clojure.lang;
public class TurnMovesBuilder : clojure.lang.AFunction{
    internal static clojure.lang.Keyword WinPosKeyword;
    internal static clojure.lang.Keyword TurnFinishKeyword;
    internal static clojure.lang.Keyword StartLineKeyword;
    internal static clojure.lang.Keyword SourceSpanKeyword;
    internal static clojure.lang.Keyword MovesKeyword;
    internal static clojure.lang.Keyword EndColumnKeyword;
    internal static clojure.lang.Keyword CurrentRoundKeyword;
    internal static clojure.lang.Keyword ColumnKeyword;
    internal static clojure.lang.Keyword LineKeyword;
    internal static clojure.lang.Keyword CardsKeyword;
    internal static clojure.lang.Keyword EndLineKeyword;
    internal static clojure.lang.Keyword StartColumnKeyword;
    internal static clojure.lang.Keyword WinnerPosKeyword;
    internal static clojure.lang.Keyword PlayersNumKeyword;
    internal static clojure.lang.Var EffectiveMovesVar;
    internal static clojure.lang.Var MapvVar;
    internal static clojure.lang.Var SortCardsVar;
    internal static clojure.lang.Var UpdateVar;
    internal static clojure.lang.Var PartialVar;
    internal static clojure.lang.Var SeqVar;
    internal static clojure.lang.Var CountVar;
    internal static clojure.lang.Var EqualsVar;
    internal static clojure.lang.Var SeqPredicateVar;
    static TurnMovesBuilder(){WinPosKeyword = clojure.lang.Keyword.intern(null, "win-pos");
TurnFinishKeyword = clojure.lang.Keyword.intern(null, "turn-finish?");
StartLineKeyword = clojure.lang.Keyword.intern(null, "start-line");
SourceSpanKeyword = clojure.lang.Keyword.intern(null, "source-span");
MovesKeyword = clojure.lang.Keyword.intern(null, "moves");
EndColumnKeyword = clojure.lang.Keyword.intern(null, "end-column");
CurrentRoundKeyword = clojure.lang.Keyword.intern(null, "current-round");
ColumnKeyword = clojure.lang.Keyword.intern(null, "column");
LineKeyword = clojure.lang.Keyword.intern(null, "line");
CardsKeyword = clojure.lang.Keyword.intern(null, "cards");
EndLineKeyword = clojure.lang.Keyword.intern(null, "end-line");
StartColumnKeyword = clojure.lang.Keyword.intern(null, "start-column");
WinnerPosKeyword = clojure.lang.Keyword.intern(null, "winner-pos");
PlayersNumKeyword = clojure.lang.Keyword.intern(null, "players-num");
EffectiveMovesVar = clojure.lang.RT.var("nornerio.eqw.playing", "effective-moves");
MapvVar = clojure.lang.RT.var("clojure.core", "mapv");
SortCardsVar = clojure.lang.RT.var("nornerio.eqw", "sort-cards");
UpdateVar = clojure.lang.RT.var("clojure.core", "update");
PartialVar = clojure.lang.RT.var("clojure.core", "partial");
SeqVar = clojure.lang.RT.var("clojure.core", "seq");
CountVar = clojure.lang.RT.var("clojure.core", "count");
EqualsVar = clojure.lang.RT.var("clojure.core", "=");
SeqPredicateVar = clojure.lang.RT.var("clojure.core", "seq?");}
public TurnMovesBuilder(){}
public override clojure.lang.APersistentMap invokeTyped(Object args){Object options = args;
Object isSeq;
      isSeq = ((clojure.lang.IFn)(SeqPredicateVar.getRawRoot())).invoke(options);
Object stateMap = (((isSeq is bool)?((bool)isSeq) : isSeq!=null))
            ?clojure.lang.PersistentHashMap.create((ISeq)(((clojure.lang.IFn)(SeqVar.getRawRoot())).invoke((ISeq)(options))))
            :options;
// The normalised map, not the original sequence, is what sort-cards later receives as its state.
Object state = stateMap;
Object currentRound;
      currentRound = clojure.lang.RT.get(stateMap,CurrentRoundKeyword);
Object playersNum = clojure.lang.RT.get(stateMap,PlayersNumKeyword);
Object round = currentRound;
Object roundIsSeq;
      roundIsSeq = ((clojure.lang.IFn)(SeqPredicateVar.getRawRoot())).invoke(round);
Object roundMap = ((((roundIsSeq is bool)?((bool)roundIsSeq) : roundIsSeq!=null)))
            ?clojure.lang.PersistentHashMap.create((ISeq)(((clojure.lang.IFn)(SeqVar.getRawRoot())).invoke((ISeq)(round))))
            :round;
Object moves;
      moves = clojure.lang.RT.get(roundMap,MovesKeyword);
Object winnerPos;
      winnerPos = clojure.lang.RT.get(roundMap,WinnerPosKeyword);
// Six slots hold three key/value pairs that mapUniqueKeys turns into a map, so the three keys must
// stay distinct.
var result =new Object[6];
            
result[0] = MovesKeyword;
Object[] slots = result;
int movesIndex = 1;clojure.lang.IFn mapv;
            
mapv = (clojure.lang.IFn)(MapvVar.getRawRoot());
// The state field must be set before mapv runs, because every call to the sorter passes it to
// sort-cards. The same instance serves every move.
SortCardsUpdater sorter = new SortCardsUpdater();
sorter.state = state;
// withMeta gives the sorter a metadata map. mapv then applies the sorter to each move in order and
// returns a vector, an empty one when :moves is nil.
slots[movesIndex] = mapv.invoke((clojure.lang.IObj)(((clojure.lang.IObj)(sorter))).withMeta((clojure.lang.APersistentMap)(clojure.lang.RT.mapUniqueKeys(new object[]{LineKeyword,1328,ColumnKeyword,20,SourceSpanKeyword,clojure.lang.RT.mapUniqueKeys(new object[]{StartLineKeyword,1328,StartColumnKeyword,20,EndLineKeyword,1330,EndColumnKeyword,78})}))),moves);
result[2] = WinPosKeyword;
// The round's :winner-pos is published under the key :win-pos.
result[3] = winnerPos;
result[4] = TurnFinishKeyword;
// = compares the count against :players-num. For example, with 4 players, four effective moves
// give true and three give false. A missing :players-num always gives false, since a count never
// equals nil.
result[5] = ((clojure.lang.IFn)(EqualsVar.getRawRoot())).invoke(clojure.lang.RT.count(((clojure.lang.IFn)(EffectiveMovesVar.getRawRoot())).invoke(moves)),playersNum);
return (clojure.lang.APersistentMap)(clojure.lang.RT.mapUniqueKeys(result));}
public override Object invoke(Object args){return invokeTyped(args);}
public override bool HasArity(int c) { if (c != 1) return false; return true; }
}

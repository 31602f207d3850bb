/*
 * Turns a money change into database write steps for the client's game view. MoneyViewDbTx reads
 * the :users-change collection from a change and maps GameViewMoneyUpdate over it. Each entry
 * becomes one :db/assoc-in step that stores that user's after-balance under [:game-view :money
 * username]. The resulting db hyperlink is what the timeline builders place first in their trigger
 * hyperlinks.
 */
using System;
using Var = clojure.lang.Var;
using RT = clojure.lang.RT;
using AFunction = clojure.lang.AFunction;
using IObj = clojure.lang.IObj;
using APersistentMap = clojure.lang.APersistentMap;
using APersistentVector = clojure.lang.APersistentVector;
using Keyword = clojure.lang.Keyword;
using IPersistentVector = clojure.lang.IPersistentVector;
using LazilyPersistentVector = clojure.lang.LazilyPersistentVector;
using IFn = clojure.lang.IFn;
using ISeq = clojure.lang.ISeq;
using IPersistentMap = clojure.lang.IPersistentMap;
using PersistentHashMap = clojure.lang.PersistentHashMap;

public class GameViewMoneyUpdate : AFunction {

internal static Keyword MoneyKey, UsernameKey, DbAssocInKey, AfterBalanceKey, GameViewKey;
internal static Var SeqVar, SeqPredVar;
static GameViewMoneyUpdate() {
MoneyKey = Keyword.intern(null, "money");
UsernameKey = Keyword.intern(null, "username");
DbAssocInKey = Keyword.intern("db", "assoc-in");
AfterBalanceKey = Keyword.intern(null, "after-balance");
GameViewKey = Keyword.intern(null, "game-view");
SeqVar = RT.var("clojure.core", "seq");
SeqPredVar = RT.var("clojure.core", "seq?");
}
public GameViewMoneyUpdate() {
}

/// <summary>
/// Accepts one users-change entry and returns a three-element vector: the :db/assoc-in tag, the key
/// path, and the new value.
/// </summary>
public override APersistentVector invokeTyped(object change) {
// A seq entry, such as a list of alternating keys and values, is first turned into a hash map. Any
// non-seq, such as a map, is read directly. A vector is not a seq, so it is not converted.
object isSeq = ((IFn)(SeqPredVar.getRawRoot())).invoke(change);
object changeMap = (isSeq is bool ? (bool)isSeq : isSeq != null)
? PersistentHashMap.create((ISeq)(((IFn)(SeqVar.getRawRoot())).invoke((ISeq)(change))))
: change;
// Missing keys give nil, which then appears as the last path element or as the stored value.
object username = RT.get(changeMap, UsernameKey);
object afterBalance = RT.get(changeMap, AfterBalanceKey);
// For an entry with :username "a" and :after-balance 50, this returns [:db/assoc-in [:game-view
// :money "a"] 50].
return (APersistentVector)LazilyPersistentVector.create(new Object[]{DbAssocInKey, LazilyPersistentVector.create(new Object[]{GameViewKey, MoneyKey, username}), afterBalance});
}

public override object invoke(object change) {
return ((object)(invokeTyped(change)));
}

public override bool HasArity(int i) {
switch((int)i) {
case 1:
{
return true;
}
default:
{
return false;
}
}
}

}
public class MoneyViewDbTx : AFunction {

internal static Keyword HyperlinkTypeKey, MoneyKey, StartLineKey, SourceSpanKey, UsernameKey, EndColumnKey, UsersChangeKey, HyperlinkTypeDbKey, ColumnKey, DbAssocInKey, AfterBalanceKey, LineKey, EndLineKey, StartColumnKey, DbTxKey, GameViewKey;
internal static Var MapvVar, SeqVar, SeqPredVar;
static MoneyViewDbTx() {
HyperlinkTypeKey = Keyword.intern("hyperlink", "type");
MoneyKey = Keyword.intern(null, "money");
StartLineKey = Keyword.intern(null, "start-line");
SourceSpanKey = Keyword.intern(null, "source-span");
UsernameKey = Keyword.intern(null, "username");
EndColumnKey = Keyword.intern(null, "end-column");
UsersChangeKey = Keyword.intern(null, "users-change");
HyperlinkTypeDbKey = Keyword.intern("hyperlink.type", "db");
ColumnKey = Keyword.intern(null, "column");
DbAssocInKey = Keyword.intern("db", "assoc-in");
AfterBalanceKey = Keyword.intern(null, "after-balance");
LineKey = Keyword.intern(null, "line");
EndLineKey = Keyword.intern(null, "end-line");
StartColumnKey = Keyword.intern(null, "start-column");
DbTxKey = Keyword.intern(null, "db-tx");
GameViewKey = Keyword.intern(null, "game-view");
MapvVar = RT.var("clojure.core", "mapv");
SeqVar = RT.var("clojure.core", "seq");
SeqPredVar = RT.var("clojure.core", "seq?");
}
public MoneyViewDbTx() {
}

/// <summary>
/// Maps a fresh GameViewMoneyUpdate over (:users-change i) with mapv, so the :db-tx vector has one
/// step per entry, in the same order. A nil or missing users-change gives an empty vector. The
/// metadata attached to the function object does not affect its result.
/// </summary>
public override APersistentMap invokeTyped(object i) {
return (APersistentMap)RT.mapUniqueKeys(Keyword.intern("hyperlink", "type"), Keyword.intern("hyperlink.type", "db"), Keyword.intern(null, "db-tx"), ((IFn)(MapvVar.getRawRoot())).invoke(((IObj)(new GameViewMoneyUpdate())).withMeta((IPersistentMap)RT.mapUniqueKeys(Keyword.intern(null, "line"), 452, Keyword.intern(null, "column"), 18, Keyword.intern(null, "source-span"), RT.mapUniqueKeys(Keyword.intern(null, "start-line"), 452, Keyword.intern(null, "start-column"), 18, Keyword.intern(null, "end-line"), 453, Keyword.intern(null, "end-column"), 77))), ((IFn)UsersChangeKey).invoke(i)));
}

public override object invoke(object i) {
return ((object)(invokeTyped(i)));
}

public override bool HasArity(int i) {
switch((int)i) {
case 1:
{
return true;
}
default:
{
return false;
}
}
}

}

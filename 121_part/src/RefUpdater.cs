/*
 * Records the card-logic namespace as loaded by adding its symbol to the *loaded-libs* ref with
 * commute and conj.
 */
using clojure.lang;
//design/game/card/card_logic.clj
public class RefUpdater : clojure.lang.AFunction{


public override bool HasArity(int __arity){
switch(__arity){
case 0:
return true;
default:
return false;
}
}
/// <summary>
/// Adds card-logic to *loaded-libs*.
/// </summary>
public override object invoke() {
// commute needs a running transaction, so this must be invoked inside one. conj into the set
// leaves it unchanged when the name is already there.
return ((IFn)CommuteVar.getRawRoot()).invoke(((IFn)DerefVar.getRawRoot()).invoke(RT.var("clojure.core", "*loaded-libs*")), ConjVar.getRawRoot(), Symbol.intern(null, "nornerio.integrated-client.design.game.card.card-logic"));
}
internal static clojure.lang.Var DerefVar = ((Var)(RT.var("clojure.core", "deref")));
internal static clojure.lang.Var CommuteVar = ((Var)(RT.var("clojure.core", "commute")));
internal static clojure.lang.Var ConjVar = ((Var)(RT.var("clojure.core", "conj")));
static RefUpdater(){}

}

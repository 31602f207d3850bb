/*
 * A zero-argument function, meant to run inside a transaction, that commutes conj onto the
 * dereferenced *loaded-libs* ref. It adds the sync-backup-after-queue namespace symbol, which
 * carries its doc metadata.
 */
using clojure.lang;

public class LoadedLibsRegistrar:AFunction{
internal static Var CommuteVar;
internal static Var ConjVar;
internal static Var DerefVar;
static LoadedLibsRegistrar(){
CommuteVar = RT.var("clojure.core", "commute");
ConjVar = RT.var("clojure.core", "conj");
DerefVar = RT.var("clojure.core", "deref");
}
public LoadedLibsRegistrar(){
}
public override object invoke(){
// commute throws outside a transaction, so design_expr_12 runs this through
// LockingTransaction.runInTransaction. Conj onto the set leaves it unchanged if an equal symbol is
// already there.
return ((IFn)CommuteVar.getRawRoot()).invoke(((IFn)DerefVar.getRawRoot()).invoke(RT.var("clojure.core", "*loaded-libs*")), ConjVar.getRawRoot(), (Symbol)(Symbol.intern((string)null, "nornerio.integrated-client.design.game.sync-backup-after-queue")).withMeta(RT.mapUniqueKeys(Keyword.intern((string)null, "doc"), "考虑到SSE连接不稳定，增加保底的后台轮询")));
}
public override bool HasArity(int @as){
if (@as != 0)
{
return false;
}
return true;
}
}

/*
 * Sets up norsavel.meta-game.score.core. The step in norsavel.meta_game enters the namespace,
 * refers clojure.core and registers the lib in a transaction. The steps in
 * norsavel.meta_game.score bind plain fns and create two multimethods. Fn vars are rebound every
 * time their step runs, but a multimethod var is rebound only when it does not already hold a
 * MultiFn. The two core_expr_1 classes live in different C# namespaces, so their names do not
 * clash.
 */
using System;
using clojure.lang;

namespace norsavel.meta_game{
/// <summary>
/// The ns form of norsavel.meta-game.score.core: enters the namespace, refers clojure.core and adds
/// it to *loaded-libs*.
/// </summary>
public static class core_expr_1{
    public static void eval(){
        ((IFn)RT.var("clojure.core","in-ns").getRawRoot()).invoke(Symbol.intern(null,"norsavel.meta-game.score.core"));
        ((IFn)new NamespaceReferrer()).invoke();
        // The two symbols always differ, so the transaction always runs here.
        if (!Symbol.intern(null,"norsavel.meta-game.score.core").Equals(Symbol.intern(null,"clojure.core"))) {
            // A transaction body can be retried on conflict, so RefOps may run more than once.
            LockingTransaction.runInTransaction(new RefOps());
        }
    }
}
}
namespace norsavel.meta_game.score{
public static class core_expr_0{
    public static void eval(){
        Var fnVar = RT.var("norsavel.meta-game.score.core","last-sub-summary");
        fnVar.bindRoot(new LastRecordRound());
        fnVar.setMeta((IPersistentMap)RT.mapUniqueKeys(Keyword.intern(null,"arglists"),PersistentList.create((System.Collections.IList)new object[]{RT.vector(Symbol.intern(null,"summary"))})));
    }
}
}
namespace norsavel.meta_game.score{
public static class core_expr_1{
    public static void eval(){
        Var fnVar = RT.var("norsavel.meta-game.score.core","round-rule-points");
        // A reload keeps an existing multimethod and the methods already added to it.
        if (!(fnVar.hasRoot() && fnVar.deref() is MultiFn)) {
            // Dispatch goes through RuleTypeSelector, :default names the fallback method, and the
            // global-hierarchy var is passed as a reference so later derive calls still count.
            fnVar.bindRoot(new MultiFn("round-rule-points",new RuleTypeSelector(),Keyword.intern(null,"default"),(IRef)RT.var("clojure.core","global-hierarchy")));
            fnVar.setMeta((IPersistentMap)RT.mapUniqueKeys(Keyword.intern(null,"arglists"),PersistentList.create((System.Collections.IList)new object[]{RT.vector(Symbol.intern(null,"rule"),Symbol.intern(null,"sub-score"),Symbol.intern(null,"summary"),Symbol.intern(null,"pos"))})));
        }
    }
}
}
namespace norsavel.meta_game.score{
public static class core_expr_5{
    public static void eval(){
        Var fnVar = RT.var("norsavel.meta-game.score.core","final-rule-points");
        // A reload keeps an existing multimethod and the methods already added to it.
        if (!(fnVar.hasRoot() && fnVar.deref() is MultiFn)) {
            // Uses the same pattern with RuleTypeOf; its arglist has three parameters, while
            // round-rule-points has four because it also takes pos.
            fnVar.bindRoot(new MultiFn("final-rule-points",new RuleTypeOf(),Keyword.intern(null,"default"),(IRef)RT.var("clojure.core","global-hierarchy")));
            fnVar.setMeta((IPersistentMap)RT.mapUniqueKeys(Keyword.intern(null,"arglists"),PersistentList.create((System.Collections.IList)new object[]{RT.vector(Symbol.intern(null,"rule"),Symbol.intern(null,"score"),Symbol.intern(null,"summary"))})));
        }
    }
}
}
namespace norsavel.meta_game.score{
public static class core_expr_9{
    public static void eval(){
        Var fnVar = RT.var("norsavel.meta-game.score.core","mk-score-round-rule");
        // Rebound on every run, unlike the multimethods above.
        fnVar.bindRoot(new ScoreRoundRuleBuilder());
        fnVar.setMeta((IPersistentMap)RT.mapUniqueKeys(Keyword.intern(null,"arglists"),PersistentList.create((System.Collections.IList)new object[]{RT.vector(Symbol.intern(null,"rule"))})));
    }
}
}
namespace norsavel.meta_game.score{
public static class core_expr_10{
    public static void eval(){
        Var fnVar = RT.var("norsavel.meta-game.score.core","mk-score-round");
        fnVar.bindRoot(new ScoreRoundBuilder());
        fnVar.setMeta((IPersistentMap)RT.mapUniqueKeys(Keyword.intern(null,"arglists"),PersistentList.create((System.Collections.IList)new object[]{RT.vector(Symbol.intern(null,"rounds-rules"))})));
    }
}
}
namespace norsavel.meta_game.score{
public static class core_expr_11{
    public static void eval(){
        Var fnVar = RT.var("norsavel.meta-game.score.core","mk-score-final");
        fnVar.bindRoot(new ScoreFinalBuilder());
        fnVar.setMeta((IPersistentMap)RT.mapUniqueKeys(Keyword.intern(null,"arglists"),PersistentList.create((System.Collections.IList)new object[]{RT.vector(Symbol.intern(null,"final-rule"))})));
    }
}
}
namespace norsavel.meta_game.score{
public static class core_expr_12{
    public static void eval(){
        Var fnVar = RT.var("norsavel.meta-game.score.core","score-independence");
        fnVar.bindRoot(new RoundRecordUpdater());
        fnVar.setMeta((IPersistentMap)RT.mapUniqueKeys(Keyword.intern(null,"arglists"),PersistentList.create((System.Collections.IList)new object[]{RT.vector(Symbol.intern(null,"score"),Symbol.intern(null,"sub-score"))})));
    }
}
}
namespace norsavel.meta_game.score{
public static class core_expr_13{
    public static void eval(){
        Var fnVar = RT.var("norsavel.meta-game.score.core","mk-score");
        fnVar.bindRoot(new ScoreRoundsBuilder());
        fnVar.setMeta((IPersistentMap)RT.mapUniqueKeys(Keyword.intern(null,"arglists"),PersistentList.create((System.Collections.IList)new object[]{RT.vector(Symbol.intern(null,"score-strategy"))})));
    }
}
}

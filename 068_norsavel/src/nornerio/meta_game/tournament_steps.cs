/*
 * Sets up the Clojure namespace norsavel.meta-game.tournament when its eval methods run.
 * integrated_client_expr_36 switches the current namespace to it, runs NamespaceRequireFunction,
 * and then runs RefUpdateFunction in a transaction. Each tournament_expr class binds one or two
 * vars of that namespace to a function object and attaches :arglists metadata naming the
 * parameters. The arglists only describe the call shape for tools such as doc; calling a var runs
 * whatever object is bound as its root.
 */
namespace nornerio {
    /// <summary>
    /// The ns form of norsavel.meta-game.tournament: enters the namespace, loads its libraries and
    /// adds it to *loaded-libs*.
    /// </summary>
    public static class integrated_client_expr_36 {
        public static void eval() {
            ((clojure.lang.IFn)clojure.lang.RT.@var("clojure.core", "in-ns").getRawRoot()).invoke(clojure.lang.Symbol.intern((string)null, "norsavel.meta-game.tournament"));
            ((clojure.lang.IFn)new NamespaceRequireFunction()).invoke();
            // Symbols compare by namespace and name, and these two names differ, so the ref update
            // runs for this namespace; only clojure.core would skip it.
            if (!clojure.lang.Symbol.intern((string)null, "norsavel.meta-game.tournament").Equals(clojure.lang.Symbol.intern((string)null, "clojure.core"))) {
                // runInTransaction runs RefUpdateFunction inside an STM transaction, so its ref
                // change commits atomically and is retried on conflict.
                clojure.lang.LockingTransaction.runInTransaction(new RefUpdateFunction());
            }
        }
    }
}
namespace norsavel.meta_game {
    /// <summary>
    /// defrecord Match: a bracket's players and the game they play.
    /// </summary>
    public static class tournament_expr_0 {
        public static void eval() {
            // RT.var interns the var in the namespace if it is not there yet, so this eval does
            // not depend on the var being defined earlier.
            clojure.lang.Var toMatchVar = clojure.lang.RT.@var("norsavel.meta-game.tournament", "->Match");
            // bindRoot sets the value seen by every thread without its own binding, and running
            // eval again replaces the function object.
            toMatchVar.bindRoot(new MatchConstructorFunction());
            // The arglists state that ->Match takes id, players and meta-game positionally, the
            // same order in which Match's seq lists its fields.
            toMatchVar.setMeta((clojure.lang.IPersistentMap)clojure.lang.RT.mapUniqueKeys(clojure.lang.Keyword.intern((string)null, "arglists"), clojure.lang.PersistentList.create((System.Collections.IList)new object[] {clojure.lang.RT.vector(clojure.lang.Symbol.intern((string)null, "id"), clojure.lang.Symbol.intern((string)null, "players"), clojure.lang.Symbol.intern((string)null, "meta-game"))})));
            clojure.lang.Var mapToMatchVar = clojure.lang.RT.@var("norsavel.meta-game.tournament", "map->Match");
            // map->Match takes a single map m instead of positional fields.
            mapToMatchVar.bindRoot(new MatchFromMapFunction());
            mapToMatchVar.setMeta((clojure.lang.IPersistentMap)clojure.lang.RT.mapUniqueKeys(clojure.lang.Keyword.intern((string)null, "arglists"), clojure.lang.PersistentList.create((System.Collections.IList)new object[] {clojure.lang.RT.vector(clojure.lang.Symbol.intern((string)null, "m"))})));
        }
    }
    /// <summary>
    /// match-winner: the player who won the match's game.
    /// </summary>
    public static class tournament_expr_1 {
        public static void eval() {
            clojure.lang.Var matchWinnerVar = clojure.lang.RT.@var("norsavel.meta-game.tournament", "match-winner");
            // A call to match-winner runs FindWinningPlayerFunction, the var's root, with its one
            // match argument.
            matchWinnerVar.bindRoot(new FindWinningPlayerFunction());
            matchWinnerVar.setMeta((clojure.lang.IPersistentMap)clojure.lang.RT.mapUniqueKeys(clojure.lang.Keyword.intern((string)null, "arglists"), clojure.lang.PersistentList.create((System.Collections.IList)new object[] {clojure.lang.RT.vector(clojure.lang.Symbol.intern((string)null, "match"))})));
        }
    }
    /// <summary>
    /// generate-brackets: the players in groups of nb-players, each group and its players indexed.
    /// </summary>
    public static class tournament_expr_2 {
        public static void eval() {
            clojure.lang.Var generateBracketsVar = clojure.lang.RT.@var("norsavel.meta-game.tournament", "generate-brackets");
            generateBracketsVar.bindRoot(new PartitionByPlayersFunction());
            // The arglists record two parameters: the players and the group size nb-players.
            generateBracketsVar.setMeta((clojure.lang.IPersistentMap)clojure.lang.RT.mapUniqueKeys(clojure.lang.Keyword.intern((string)null, "arglists"), clojure.lang.PersistentList.create((System.Collections.IList)new object[] {clojure.lang.RT.vector(clojure.lang.Symbol.intern((string)null, "players"), clojure.lang.Symbol.intern((string)null, "nb-players"))})));
        }
    }
    /// <summary>
    /// defrecord Stage: one round of matches.
    /// </summary>
    public static class tournament_expr_3 {
        public static void eval() {
            clojure.lang.Var toStageVar = clojure.lang.RT.@var("norsavel.meta-game.tournament", "->Stage");
            toStageVar.bindRoot(new StageConstructor());
            // ->Stage takes id, players, matches and properties, the same order in which Stage's
            // seq lists its fields.
            toStageVar.setMeta((clojure.lang.IPersistentMap)clojure.lang.RT.mapUniqueKeys(clojure.lang.Keyword.intern((string)null, "arglists"), clojure.lang.PersistentList.create((System.Collections.IList)new object[] {clojure.lang.RT.vector(clojure.lang.Symbol.intern((string)null, "id"), clojure.lang.Symbol.intern((string)null, "players"), clojure.lang.Symbol.intern((string)null, "matches"), clojure.lang.Symbol.intern((string)null, "properties"))})));
            clojure.lang.Var mapToStageVar = clojure.lang.RT.@var("norsavel.meta-game.tournament", "map->Stage");
            // map->Stage takes one map m, so fields are given by key rather than by position.
            mapToStageVar.bindRoot(new StageFromMapFunction());
            mapToStageVar.setMeta((clojure.lang.IPersistentMap)clojure.lang.RT.mapUniqueKeys(clojure.lang.Keyword.intern((string)null, "arglists"), clojure.lang.PersistentList.create((System.Collections.IList)new object[] {clojure.lang.RT.vector(clojure.lang.Symbol.intern((string)null, "m"))})));
        }
    }
    /// <summary>
    /// next-stage: the stage after stage among stages, set up with stage's winners as its players.
    /// </summary>
    public static class tournament_expr_5 {
        public static void eval() {
            clojure.lang.Var nextStageVar = clojure.lang.RT.@var("norsavel.meta-game.tournament", "next-stage");
            nextStageVar.bindRoot(new WinnerAssigner());
            // next-stage is called with a stage and the stages collection it is looked up in.
            nextStageVar.setMeta((clojure.lang.IPersistentMap)clojure.lang.RT.mapUniqueKeys(clojure.lang.Keyword.intern((string)null, "arglists"), clojure.lang.PersistentList.create((System.Collections.IList)new object[] {clojure.lang.RT.vector(clojure.lang.Symbol.intern((string)null, "stage"), clojure.lang.Symbol.intern((string)null, "stages"))})));
        }
    }
    /// <summary>
    /// defrecord Tournament: the stage being played and the tournament's properties.
    /// </summary>
    public static class tournament_expr_6 {
        public static void eval() {
            clojure.lang.Var toTournamentVar = clojure.lang.RT.@var("norsavel.meta-game.tournament", "->Tournament");
            toTournamentVar.bindRoot(new TournamentPositionalFactory());
            // ->Tournament takes the stage and the properties positionally.
            toTournamentVar.setMeta((clojure.lang.IPersistentMap)clojure.lang.RT.mapUniqueKeys(clojure.lang.Keyword.intern((string)null, "arglists"), clojure.lang.PersistentList.create((System.Collections.IList)new object[] {clojure.lang.RT.vector(clojure.lang.Symbol.intern((string)null, "stage"), clojure.lang.Symbol.intern((string)null, "properties"))})));
            clojure.lang.Var mapToTournamentVar = clojure.lang.RT.@var("norsavel.meta-game.tournament", "map->Tournament");
            // map->Tournament takes one map m, like the other map-> factories here.
            mapToTournamentVar.bindRoot(new TournamentMapFactory());
            mapToTournamentVar.setMeta((clojure.lang.IPersistentMap)clojure.lang.RT.mapUniqueKeys(clojure.lang.Keyword.intern((string)null, "arglists"), clojure.lang.PersistentList.create((System.Collections.IList)new object[] {clojure.lang.RT.vector(clojure.lang.Symbol.intern((string)null, "m"))})));
        }
    }
}

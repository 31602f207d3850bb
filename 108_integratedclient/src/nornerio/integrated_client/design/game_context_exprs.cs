/*
 * Works out which games the integrated client can play and which game the user is in, in
 * nornerio.integrated-client.design.game-context. game-types reads the dispatch values of the
 * setup-game multimethod. valid-games accepts those plus a fixed set of older game types, and
 * valid-in-games filters in-games through valid-games. in-game, in-game-type, in-game-field and
 * in-game-id are Fnk-wrapped values. system-map gathers them with new-games under :design keys, so
 * their evals must run before game_context_expr_8.
 */
using clojure.lang;

/// <summary>
/// The game types a game can be set up for: the dispatch values of gp/setup-game's methods.
/// </summary>
public class GameTypesFn : AFunction
{
    internal static Keyword DefaultKey;
    internal static Var SetupGameVar;
    internal static Var KeysVar;
    internal static Var SetVar;
    internal static Var DisjVar;

    static GameTypesFn()
    {
        DefaultKey = Keyword.intern((string)null, "default");
        SetupGameVar = RT.var("norsavel.game-protocols.game", "setup-game");
        KeysVar = RT.var("clojure.core", "keys");
        SetVar = RT.var("clojure.core", "set");
        DisjVar = RT.var("clojure.core", "disj");
    }

    public override object invoke()
    {
        // The cast needs the root of setup-game to be a MultiFn, so its namespace must be loaded
        // first. getMethodTable maps each dispatch value to its method.
        object methods = ((MultiFn)SetupGameVar.getRawRoot()).getMethodTable();
        // The table's keys become a set with :default removed. A table with :default and :x gives
        // #{:x}, and an empty table gives an empty set. The table is read on every call, so
        // methods added later are included.
        return ((IFn)DisjVar.getRawRoot()).invoke(((IFn)SetVar.getRawRoot()).invoke(((IFn)KeysVar.getRawRoot()).invoke(methods)), DefaultKey);
    }

    public override bool HasArity(int arity)
    {
        return arity == 0;
    }
}

/// <summary>
/// Whether the client can play games of game-type: one of game-types, or an older room's game, which the RoomScene
/// plays through its room controller (the game sign 3D... of the field's game type).
/// </summary>
public class ValidGamesFn : AFunction
{
    internal static Var GameTypesVar;
    internal static Var ContainsVar;
    internal static object LegacyGames;

    static ValidGamesFn()
    {
        GameTypesVar = RT.var("nornerio.integrated-client.design.game-context", "game-types");
        ContainsVar = RT.var("clojure.core", "contains?");
        LegacyGames = PersistentHashSet.create(new object[] { Keyword.intern((string)null, "pdk"), Keyword.intern((string)null, "pdk15"), Keyword.intern((string)null, "ddz"), Keyword.intern((string)null, "ncgz"), Keyword.intern((string)null, "welbeno"), Keyword.intern((string)null, "csmj"), Keyword.intern((string)null, "zzmj"), Keyword.intern((string)null, "hzzzmj"), Keyword.intern((string)null, "ncmj"), Keyword.intern((string)null, "phz"), Keyword.intern((string)null, "hgw"), Keyword.intern((string)null, "byzp") });
    }

    public override object invoke(object gameType)
    {
        // A type in the older set gives true without calling game-types. Any other type is looked
        // up in a freshly computed game-types set, giving true or false.
        return RT.booleanCast(((IFn)ContainsVar.getRawRoot()).invoke(LegacyGames, gameType)) ? Magic.Constants.True : ((IFn)ContainsVar.getRawRoot()).invoke(((IFn)GameTypesVar.getRawRoot()).invoke(), gameType);
    }

    public override bool HasArity(int arity)
    {
        return arity == 1;
    }
}

/// <summary>
/// The in-games whose game type is valid.
/// </summary>
public class ValidInGamesFn : AFunction
{
    internal static Keyword GameTypeKey;
    internal static Var FilterVar;
    internal static Var CompVar;
    internal static Var ValidGamesVar;

    static ValidInGamesFn()
    {
        GameTypeKey = Keyword.intern((string)null, "game-type");
        FilterVar = RT.var("clojure.core", "filter");
        CompVar = RT.var("clojure.core", "comp");
        ValidGamesVar = RT.var("nornerio.integrated-client.design.game-context", "valid-games");
    }

    public override object invoke(object inGames)
    {
        // comp applies :game-type first and then valid-games, whose root is read once per call of
        // this function. An in-game with no :game-type passes nil to valid-games and is dropped.
        // filter is lazy, so the test runs only as items are taken.
        return ((IFn)FilterVar.getRawRoot()).invoke(((IFn)CompVar.getRawRoot()).invoke(ValidGamesVar.getRawRoot(), GameTypeKey), inGames);
    }

    public override bool HasArity(int arity)
    {
        return arity == 1;
    }
}

/// <summary>
/// :design/new-games, (fw [] (game-types)): the game types the RoomScene plays with this design (a set, so also a predicate).
/// </summary>
public class NewGamesSelector : AFunction
{
    internal static Var GameTypesVar;

    static NewGamesSelector()
    {
        GameTypesVar = RT.var("nornerio.integrated-client.design.game-context", "game-types");
    }

    /// <summary>
    /// Both arguments are ignored, and game-types is computed again on each call.
    /// </summary>
    public override object invoke(object inputMap, object key)
    {
        return ((IFn)GameTypesVar.getRawRoot()).invoke();
    }

    public override bool HasArity(int arity)
    {
        return arity == 2;
    }
}

namespace nornerio.integrated_client.design
{
    static class GameContextDefs
    {
        internal const string Ns = "nornerio.integrated-client.design.game-context";

        /// <summary>(fnk [in-games] ...): f over the map, cached on its in-games.</summary>
        internal static object Fnk(object f, object deps)
        {
            // fun-wrapper wraps f, trace-wrapper with a nil second argument wraps that, and
            // cache-wrapper, given deps, is outermost. The wrapper vars are read on every call, so
            // zalnotia.fun-map.wrapper must be loaded first.
            return ((IFn)RT.var("zalnotia.fun-map.wrapper", "cache-wrapper").getRawRoot()).invoke(((IFn)RT.var("zalnotia.fun-map.wrapper", "trace-wrapper").getRawRoot()).invoke(((IFn)RT.var("zalnotia.fun-map.wrapper", "fun-wrapper").getRawRoot()).invoke(f), null), deps);
        }

        internal static void Def(string name, object root, string doc, params string[] args)
        {
            Var v = RT.var(Ns, name);
            v.bindRoot(root);
            object[] syms = new object[args.Length];
            for (int i = 0; i < args.Length; i++) syms[i] = Symbol.intern((string)null, args[i]);
            // Only a root that is not a function and has no argument names gets the doc alone. A
            // function with no argument names, such as game-types, gets an arglists of one empty
            // vector.
            v.setMeta(args.Length == 0 && !(root is AFunction)
                ? (IPersistentMap)RT.mapUniqueKeys(new object[] { Keyword.intern((string)null, "doc"), doc })
                : (IPersistentMap)RT.mapUniqueKeys(new object[] { Keyword.intern((string)null, "arglists"), PersistentList.create(new object[] { RT.vector(syms) }), Keyword.intern((string)null, "doc"), doc }));
        }
    }

    public static class game_context_expr_1
    {
        public static void eval()
        {
            GameContextDefs.Def("game-types", new GameTypesFn(), "The game types gp/setup-game can set up.");
        }
    }

    public static class game_context_expr_2
    {
        public static void eval()
        {
            GameContextDefs.Def("valid-games", new ValidGamesFn(), "Whether games of game-type can be played here.", "game-type");
        }
    }

    public static class game_context_expr_3
    {
        public static void eval()
        {
            GameContextDefs.Def("valid-in-games", new ValidInGamesFn(), "The in-games of a valid game type.", "in-games");
        }
    }

    public static class game_context_expr_4
    {
        public static void eval()
        {
            GameContextDefs.Def("in-game", GameContextDefs.Fnk(new FirstInGameSelector(), new InGamesExtractorForInGame()), "The game the user is in: the first of in-games.");
        }
    }

    public static class game_context_expr_5
    {
        public static void eval()
        {
            GameContextDefs.Def("in-game-type", GameContextDefs.Fnk(new GameTypeSelector(), new InGamesExtractor()), "The game type of the game the user is in.");
        }
    }

    public static class game_context_expr_6
    {
        public static void eval()
        {
            GameContextDefs.Def("in-game-field", GameContextDefs.Fnk(new FieldIdSelector(), new InGamesExtractorForField()), "The field id of the game the user is in.");
        }
    }

    public static class game_context_expr_7
    {
        public static void eval()
        {
            GameContextDefs.Def("in-game-id", GameContextDefs.Fnk(new GameIdSelector(), new InGamesExtractorForGameId()), "The game id of the game the user is in.");
        }
    }

    public static class game_context_expr_8
    {
        public static void eval()
        {
            Var v = RT.var(GameContextDefs.Ns, "system-map");
            // The four in-game values are read from their vars' roots at this point, so those vars
            // must already be bound. :design/new-games is wrapped without cache-wrapper, unlike
            // the Fnk values.
            v.bindRoot((APersistentMap)RT.mapUniqueKeys(new object[] {
                Keyword.intern("design", "in-game"), RT.var(GameContextDefs.Ns, "in-game").getRawRoot(),
                Keyword.intern("design", "in-game-type"), RT.var(GameContextDefs.Ns, "in-game-type").getRawRoot(),
                Keyword.intern("design", "in-game-field"), RT.var(GameContextDefs.Ns, "in-game-field").getRawRoot(),
                Keyword.intern("design", "in-game-id"), RT.var(GameContextDefs.Ns, "in-game-id").getRawRoot(),
                Keyword.intern("design", "new-games"), ((IFn)RT.var("zalnotia.fun-map.wrapper", "trace-wrapper").getRawRoot()).invoke(((IFn)RT.var("zalnotia.fun-map.wrapper", "fun-wrapper").getRawRoot()).invoke(new NewGamesSelector()), null) }));
            v.setMeta((IPersistentMap)RT.mapUniqueKeys(new object[] { Keyword.intern((string)null, "doc"), "The game the user is in, from in-games: :design/in-game, its type, field and id; and :design/new-games, the game types set up here." }));
        }
    }
}

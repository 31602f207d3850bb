/*
 * Sets up the Clojure namespace nornerio.data-sync.sync-source.game and defines its sync-sources
 * var from C#. Initialize first runs the namespace setup, which loads the event and fun-map
 * libraries, and then the definitions. The single sync source asks for the :op-id/in-games
 * operation. Its :servers and :system-map :in-games values are fun-map functions that read a map
 * holding :db-kv and :f-token, and its :get-server takes the first server. SyncResponseHandler
 * turns an event with a truthy :sync-result into a :db-tx that stores the event's timestamped
 * :sync-data under [:game-status from-user].
 */
using clojure.lang;

public static class Bootstrap
{
  public static void Initialize()
  {
    // The namespace setup must come first, so that the namespace is current and its libraries are
    // loaded before the definitions below run.
    nornerio.integrated_client_expr_13.eval();
    nornerio.data_sync.sync_source.game_expr_0.eval();
    nornerio.data_sync.sync_source.game_expr_1.eval();
  }
}

public class EventNamespaceLoader : AFunction
{
  internal static Var ReferVar;
  internal static Var RequireVar;

  static EventNamespaceLoader()
  {
    ReferVar = RT.var("clojure.core", "refer");
    RequireVar = RT.var("clojure.core", "require");
  }

  public EventNamespaceLoader()
  {
  }

  public override object invoke()
  {
    // The refer and require run inside a fresh, empty binding frame, and the finally block pops
    // that frame even if require throws.
    Var.pushThreadBindings(PersistentArrayMap.EMPTY);
    try
    {
      ((IFn)ReferVar.getRawRoot()).invoke(Symbol.intern(null, "clojure.core"));
      // Loads nornerio.data-sync.event under the alias e and refers fnk from zalnotia.fun-map,
      // then returns whatever require returns.
      return ((IFn)RequireVar.getRawRoot()).invoke(
        RT.vector(Symbol.intern(null, "nornerio.data-sync.event"), Keyword.intern(null, "as"), Symbol.intern(null, "e")),
        RT.vector(Symbol.intern(null, "zalnotia.fun-map"), Keyword.intern(null, "refer"), RT.vector(Symbol.intern(null, "fnk"))));
    }
    finally
    {
      Var.popThreadBindings();
    }
  }

  public override bool HasArity(int arity)
  {
    if (!(arity == 0))
      return false;
    return true;
  }
}

public class LoadedLibsRegistrar : AFunction
{
  internal static Var DerefVar;
  internal static Var CommuteVar;
  internal static Var ConjVar;

  static LoadedLibsRegistrar()
  {
    DerefVar = RT.var("clojure.core", "deref");
    CommuteVar = RT.var("clojure.core", "commute");
    ConjVar = RT.var("clojure.core", "conj");
  }

  public LoadedLibsRegistrar()
  {
  }

  public override object invoke()
  {
    // Adds the namespace symbol to the *loaded-libs* ref with commute. Commute only works inside
    // an STM transaction, which is why the caller runs this through
    // LockingTransaction.runInTransaction.
    return ((IFn)CommuteVar.getRawRoot()).invoke(((IFn)DerefVar.getRawRoot()).invoke(RT.var("clojure.core", "*loaded-libs*")), ConjVar.getRawRoot(), Symbol.intern(null, "nornerio.data-sync.sync-source.game"));
  }

  public override bool HasArity(int arity)
  {
    if (!(arity == 0))
      return false;
    return true;
  }
}

public class GameStatusLookup : AFunction
{
  internal static Keyword DbKvKeyword;
  internal static Keyword InGamesKeyword;
  internal static Keyword GameStatusKeyword;
  internal static Keyword FTokenKeyword;
  internal static Keyword UsernameKeyword;

  static GameStatusLookup()
  {
    DbKvKeyword = Keyword.intern(null, "db-kv");
    InGamesKeyword = Keyword.intern(null, "in-games");
    GameStatusKeyword = Keyword.intern(null, "game-status");
    FTokenKeyword = Keyword.intern(null, "f-token");
    UsernameKeyword = Keyword.intern(null, "username");
  }

  public GameStatusLookup()
  {
  }

  /// <summary>
  /// The event argument is ignored. fmk must hold :db-kv and :f-token functions, and both are
  /// invoked, so a missing key fails with a null call.
  /// </summary>
  public override object invoke(object fmk, object evt)
  {
    object dbKv = RT.get(fmk, DbKvKeyword);
    object fToken = RT.get(fmk, FTokenKeyword);
    // The user comes from calling f-token with :username, and db-kv then reads a path. If f-token
    // gives u1, this is (db-kv :game-status u1 :in-games).
    return ((IFn)dbKv).invoke(GameStatusKeyword, ((IFn)fToken).invoke(UsernameKeyword), InGamesKeyword);
  }

  public override bool HasArity(int arity)
  {
    if (!(arity == 2))
      return false;
    return true;
  }
}

public class TokenKeyPairExtractor : AFunction
{
  internal static Keyword DbKvKey;
  internal static Keyword FTokenKey;
  internal static Var SeqVar;
  internal static Var SeqPredVar;

  static TokenKeyPairExtractor()
  {
    DbKvKey = Keyword.intern(null, "db-kv");
    FTokenKey = Keyword.intern(null, "f-token");
    SeqVar = RT.var("clojure.core", "seq");
    SeqPredVar = RT.var("clojure.core", "seq?");
  }

  public TokenKeyPairExtractor()
  {
  }

  public APersistentVector invokeTyped(object arg)
  {
    // A seq argument, as keyword arguments arrive, is turned into a hash map of alternating keys
    // and values, so (:db-kv f :f-token g) becomes {:db-kv f :f-token g}. Any other argument is
    // used as the map unchanged.
    object map = RT.booleanCast(((IFn)SeqPredVar.getRawRoot()).invoke(arg))
      ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke(arg))
      : arg;
    object dbKv = RT.get(map, DbKvKey);
    object fToken = RT.get(map, FTokenKey);
    // Returns the pair [db-kv f-token], the two values the wrapped functions read. Either is nil
    // if its key is absent.
    return (APersistentVector)RT.vector(dbKv, fToken);
  }

  public override object invoke(object arg)
  {
    return invokeTyped(arg);
  }

  public override bool HasArity(int arity)
  {
    if (!(arity == 1))
      return false;
    return true;
  }
}

public class SyncResponseHandler : AFunction
{
  internal static Keyword GameStatusKey;
  internal static Keyword FNowKey;
  internal static Keyword SyncDataKey;
  internal static Keyword FromUserKey;
  internal static Keyword TimeKey;
  internal static Keyword DbAssocInKeyword;
  internal static Keyword SyncResultKey;
  internal static Keyword DbTxKey;
  internal static Var AssocVar;
  internal static Var SeqVar;
  internal static Var SeqPredVar;

  static SyncResponseHandler()
  {
    GameStatusKey = Keyword.intern(null, "game-status");
    FNowKey = Keyword.intern(null, "f-now");
    SyncDataKey = Keyword.intern(null, "sync-data");
    FromUserKey = Keyword.intern(null, "from-user");
    TimeKey = Keyword.intern(null, "time");
    DbAssocInKeyword = Keyword.intern("db", "assoc-in");
    SyncResultKey = Keyword.intern(null, "sync-result");
    DbTxKey = Keyword.intern(null, "db-tx");
    AssocVar = RT.var("clojure.core", "assoc");
    SeqVar = RT.var("clojure.core", "seq");
    SeqPredVar = RT.var("clojure.core", "seq?");
  }

  public SyncResponseHandler()
  {
  }

  /// <summary>
  /// A successful in-games answer is kept, with the time it came, as the game status of the user it
  /// was asked for.
  /// </summary>
  public override object invoke(object system, object evt)
  {
    // Both arguments get the same normalization, so a seq of alternating keys and values is read
    // as a map.
    object sys = RT.booleanCast(((IFn)SeqPredVar.getRawRoot()).invoke(system)) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke(system)) : system;
    object ev = RT.booleanCast(((IFn)SeqPredVar.getRawRoot()).invoke(evt)) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke(evt)) : evt;
    object fNow = RT.get(sys, FNowKey);
    object syncResult = RT.get(ev, SyncResultKey);
    // A nil or false :sync-result yields nil, which means no transaction is produced.
    if (!RT.booleanCast(syncResult))
      return null;
    // Adds :time, set to the result of calling f-now, to the event's :sync-data. For example,
    // {:games g} becomes {:games g :time t}, and a nil :sync-data gives {:time t}.
    object status = ((IFn)AssocVar.getRawRoot()).invoke(RT.get(ev, SyncDataKey), TimeKey, ((IFn)fNow).invoke());
    // The result has the shape {:db-tx [[:db/assoc-in [:game-status from-user] status]]}, a single
    // assoc-in step.
    return RT.mapUniqueKeys(DbTxKey, RT.vector(RT.vector(DbAssocInKeyword, RT.vector(GameStatusKey, RT.get(ev, FromUserKey)), status)));
  }
  public override bool HasArity(int arity)
  {
    if (!(arity == 2))
      return false;
    return true;
  }
}

/// <summary>
/// The game servers the db keeps under [:data-sync-source :game-server-source :servers] (the game
/// server list's answer), read through db-kv.
/// </summary>
public class GameServersLookup : AFunction
{
  internal static Keyword DbKvKeyword = Keyword.intern(null, "db-kv");
  public override object invoke(object fmk, object k)
  {
    // Both arguments other than fmk are ignored, and fmk must hold a callable :db-kv.
    return ((IFn)RT.get(fmk, DbKvKeyword)).invoke(Keyword.intern(null, "data-sync-source"), Keyword.intern(null, "game-server-source"), Keyword.intern(null, "servers"));
  }
  public override bool HasArity(int arity)
  {
    return arity == 2;
  }
}

/// <summary>
/// The :get-server of the in-games source: the first game server.
/// </summary>
public class FirstGameServer : AFunction
{
  internal static Var FirstVar = RT.var("clojure.core", "first");
  public override object invoke(object servers, object effect)
  {
    // The effect argument is ignored. A nil or empty server list gives nil.
    return ((IFn)FirstVar.getRawRoot()).invoke(servers);
  }
  public override bool HasArity(int arity)
  {
    return arity == 2;
  }
}

namespace nornerio.data_sync.sync_source
{
  /// <summary>
  /// (def sync-sources ..): :op-id/in-games asked of the first game server; :in-games in the system
  /// is the current user's game status.
  /// </summary>
  public static class game_expr_0
  {
    /// <summary>
    /// The body is first wrapped by fun-wrapper, then by trace-wrapper with a nil second argument,
    /// and then by cache-wrapper with deps, so the cache wrapper is outermost.
    /// </summary>
    static object Fnk(IFn body, IFn deps)
    {
      return ((IFn)RT.var("zalnotia.fun-map.wrapper", "cache-wrapper").getRawRoot()).invoke(((IFn)RT.var("zalnotia.fun-map.wrapper", "trace-wrapper").getRawRoot()).invoke(((IFn)RT.var("zalnotia.fun-map.wrapper", "fun-wrapper").getRawRoot()).invoke(body), null), deps);
    }

    public static void eval()
    {
      // Describes the in-games operation: its pull-api op name and the keyword of the decoder for
      // its result.
      object inGames = RT.mapUniqueKeys(Keyword.intern("pull-api", "op-name"), Keyword.intern(null, "in-games"), Keyword.intern(null, "result-decoder"), Keyword.intern(null, "record-compressed-clojure"));
      object source = RT.mapUniqueKeys(
        Keyword.intern(null, "support-op"), RT.mapUniqueKeys(Keyword.intern("op-id", "in-games"), inGames),
        Keyword.intern(null, "servers"), Fnk(new GameServersLookup(), new TokenKeyPairExtractor()),
        Keyword.intern(null, "get-server"), new FirstGameServer(),
        Keyword.intern(null, "system-map"), RT.mapUniqueKeys(Keyword.intern(null, "in-games"), Fnk(new GameStatusLookup(), new TokenKeyPairExtractor())));
      Var v = RT.var("nornerio.data-sync.sync-source.game", "sync-sources");
      // The var's root becomes a vector holding just this one source map.
      v.bindRoot(RT.vector(source));
      v.setMeta(RT.mapUniqueKeys(Keyword.intern(null, "doc"), "The sync sources of the user's games: the games the user is in"));
    }
  }
}

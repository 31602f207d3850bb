/*
 * Builds the nornerio.card-game/system-map value: a map of named lookup functions plus an
 * :event-fns table that routes event and operation ids to handlers. The game-by-id entry is a
 * GameByIdFactory passed through fun-wrapper, trace-wrapper and cache-wrapper, with DbKvSelector
 * given to cache-wrapper. The factory reads :db-kv from its first argument and returns a
 * GameByIdLookup that reads games from that store. The game-start-info entry searches three
 * sections of a game map in turn. Handlers are read from their vars when eval runs, so
 * wrap-sync-succ and on-managed must already be bound.
 */
using System;

using clojure.lang;

/// <summary>
/// One-argument lookup created per store by GameByIdFactory; it fetches the game collection afresh
/// on every call rather than caching it.
/// </summary>
public class GameByIdLookup : clojure.lang.AFunction
{
	internal static clojure.lang.Keyword GameKey;
	/// <summary>
	/// The db-kv value captured by GameByIdFactory. It is called as a function with :game to obtain
	/// the game collection, and a null here makes invoke fail on that call.
	/// </summary>
	internal object DbKv;

	static GameByIdLookup()
	{
		GameKey = clojure.lang.Keyword.intern((string)null, "game");
	}

	public GameByIdLookup()
	{
	}

	/// <summary>
	/// Calls DbKv with :game and uses the argument as a key into the result. For example, with a
	/// store returning {7 g}, invoking with 7 gives g and invoking with 8 gives nil.
	/// </summary>
	public override object invoke(object f)
	{
		return clojure.lang.RT.get(((clojure.lang.IFn)DbKv).invoke((System.Object)GameKey), f);
	}

	public override bool HasArity(int param1)
	{
		return param1 == 1;
	}
}

public class GameByIdFactory : clojure.lang.AFunction, Magic.Function<clojure.lang.IObj, System.Object, System.Object>
{
	internal static clojure.lang.Keyword DbKvKey;
	internal static clojure.lang.Keyword StartLineKey;
	internal static clojure.lang.Keyword SourceSpanKey;
	internal static clojure.lang.Keyword GameKey;
	internal static clojure.lang.Keyword EndColumnKey;
	internal static clojure.lang.Keyword ColumnKey;
	internal static clojure.lang.Keyword LineKey;
	internal static clojure.lang.Keyword EndLineKey;
	internal static clojure.lang.Keyword StartColumnKey;

	static GameByIdFactory()
	{
		DbKvKey = clojure.lang.Keyword.intern((string)null, "db-kv");
		StartLineKey = clojure.lang.Keyword.intern((string)null, "start-line");
		SourceSpanKey = clojure.lang.Keyword.intern((string)null, "source-span");
		GameKey = clojure.lang.Keyword.intern((string)null, "game");
		EndColumnKey = clojure.lang.Keyword.intern((string)null, "end-column");
		ColumnKey = clojure.lang.Keyword.intern((string)null, "column");
		LineKey = clojure.lang.Keyword.intern((string)null, "line");
		EndLineKey = clojure.lang.Keyword.intern((string)null, "end-line");
		StartColumnKey = clojure.lang.Keyword.intern((string)null, "start-column");
	}

	public GameByIdFactory()
	{
	}

	/// <summary>
	/// Takes :db-kv from the first argument; a missing key or a nil argument leaves the store nil.
	/// Each call returns a new lookup bound to that store and tagged with source metadata.
	/// </summary>
	public override clojure.lang.IObj invokeTyped(System.Object fmk4429, System.Object f)
	{
		System.Object db_kv = clojure.lang.RT.get(fmk4429, (System.Object)DbKvKey);
		GameByIdLookup fn = new GameByIdLookup();
		fn.DbKv = db_kv;
		return ((clojure.lang.IObj)fn).withMeta((clojure.lang.IPersistentMap)(clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(new object[]
		{
			LineKey,
			280,
			ColumnKey,
			18,
			SourceSpanKey,
			(clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(new object[]
			{
				StartLineKey,
				280,
				StartColumnKey,
				18,
				EndLineKey,
				280,
				EndColumnKey,
				59
			})
		}));
	}

	public override object invoke(object fmk4429, object f)
	{
		return invokeTyped(fmk4429, f);
	}

	public override bool HasArity(int param1)
	{
		return param1 == 2;
	}
}

/// <summary>
/// The second argument handed to cache-wrapper alongside the wrapped factory.
/// </summary>
public class DbKvSelector : clojure.lang.AFunction
{
	internal static clojure.lang.Keyword DbKvKey;
	internal static clojure.lang.Var SeqPredicateVar;
	internal static clojure.lang.Var SeqVar;

	static DbKvSelector()
	{
		DbKvKey = clojure.lang.Keyword.intern((string)null, "db-kv");
		SeqPredicateVar = clojure.lang.RT.var("clojure.core", "seq?");
		SeqVar = clojure.lang.RT.var("clojure.core", "seq");
	}

	public DbKvSelector()
	{
	}

	/// <summary>
	/// Normalises a seq argument to a map, then returns a one-element vector holding its :db-kv.
	/// For example, {:db-kv s :x 1} gives [s], and a map without :db-kv gives [nil].
	/// </summary>
	public override clojure.lang.APersistentVector invokeTyped(System.Object args)
	{
		System.Object map = args;
		System.Object is_seq = ((clojure.lang.IFn)SeqPredicateVar.getRawRoot()).invoke(map);
		map = (is_seq is bool ? (bool)is_seq : is_seq != null) ? clojure.lang.PersistentHashMap.create((clojure.lang.ISeq)((clojure.lang.IFn)SeqVar.getRawRoot()).invoke((System.Object)(clojure.lang.ISeq)map)) : map;
		System.Object db_kv = clojure.lang.RT.get(map, (System.Object)DbKvKey);
		return (clojure.lang.APersistentVector)clojure.lang.RT.vector(new object[]
		{
			db_kv
		});
	}

	public override object invoke(object args)
	{
		return invokeTyped(args);
	}

	public override bool HasArity(int param1)
	{
		return param1 == 1;
	}
}

/// <summary>
/// The value stored under :card-game/f-game-start-info; it keeps no instance state.
/// </summary>
public class GameStartInfoLookup : clojure.lang.AFunction
{
	internal static clojure.lang.Keyword InGameKey;
	internal static clojure.lang.Keyword QueueSuccKey;
	internal static clojure.lang.Keyword GameStartKey;

	static GameStartInfoLookup()
	{
		InGameKey = clojure.lang.Keyword.intern((string)null, "in-game");
		QueueSuccKey = clojure.lang.Keyword.intern((string)null, "queue-succ");
		GameStartKey = clojure.lang.Keyword.intern((string)null, "game-start");
	}

	public GameStartInfoLookup()
	{
	}

	/// <summary>
	/// Looks up f in the :game-start section first, then in :queue-succ, then in :in-game, and
	/// returns the first truthy hit. For example, with {:game-start {} :queue-succ {5 q} :in-game
	/// {5 i}} and f 5, the first lookup gives nil and the second gives q, so q is returned and
	/// :in-game is never read. A false value stored in an earlier section also falls through.
	/// </summary>
	public override object invoke(object game, object f)
	{
		System.Object game_start = clojure.lang.RT.get(((clojure.lang.IFn)GameStartKey).invoke(game), f);
		if (game_start is bool ? (bool)game_start : game_start != null)
		{
			return game_start;
		}
		System.Object queue_succ = clojure.lang.RT.get(((clojure.lang.IFn)QueueSuccKey).invoke(game), f);
		// When neither earlier section matched, the :in-game lookup is returned as it stands,
		// which is nil when absent.
		return (queue_succ is bool ? (bool)queue_succ : queue_succ != null) ? queue_succ : clojure.lang.RT.get(((clojure.lang.IFn)InGameKey).invoke(game), f);
	}

	public override bool HasArity(int param1)
	{
		return param1 == 2;
	}
}

namespace nornerio
{
	public static class card_game_expr_38
	{
		public static void eval()
		{
			// In :event-fns, the handlers for register-game-events, in-games, advance-game,
			// game-money-changes and managed are wrapped with wrap-sync-succ, so they run only on
			// a truthy :sync-result. The ready, start-multi-queue (routed to on-invalid-queue),
			// game-ops and game-latest operations, and the advance-game event, keep their bare
			// handlers. Every handler is read with getRawRoot here, so the map holds the values
			// current at this moment, and a later rebinding of those vars is not seen through it.
			clojure.lang.Var system_map = clojure.lang.RT.var("nornerio.card-game", "system-map");
			// Under :card-game/f-game-by-id, fun-wrapper is applied to the factory first.
			// trace-wrapper then wraps that result with nil as its second argument, and
			// cache-wrapper wraps the traced result with DbKvSelector. The var root is replaced by
			// a freshly built map each time eval runs.
			system_map.bindRoot((System.Object)(clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(new object[]
			{
				clojure.lang.Keyword.intern(@"card-game", @"f-game-by-id"),
				((clojure.lang.IFn)clojure.lang.RT.var("zalnotia.fun-map.wrapper", "cache-wrapper").getRawRoot()).invoke((System.Object)((clojure.lang.IFn)clojure.lang.RT.var("zalnotia.fun-map.wrapper", "trace-wrapper").getRawRoot()).invoke((System.Object)((clojure.lang.IFn)clojure.lang.RT.var("zalnotia.fun-map.wrapper", "fun-wrapper").getRawRoot()).invoke((System.Object)new GameByIdFactory()), (System.Object)null), (System.Object)new DbKvSelector()),
				clojure.lang.Keyword.intern(@"card-game", @"f-game-start-info"),
				((clojure.lang.IObj)new GameStartInfoLookup()).withMeta((clojure.lang.IPersistentMap)(clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(new object[]
				{
					clojure.lang.Keyword.intern((string)null, "line"),
					283,
					clojure.lang.Keyword.intern((string)null, "column"),
					5,
					clojure.lang.Keyword.intern((string)null, "source-span"),
					(clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(new object[]
					{
						clojure.lang.Keyword.intern((string)null, "start-line"),
						283,
						clojure.lang.Keyword.intern((string)null, "start-column"),
						5,
						clojure.lang.Keyword.intern((string)null, "end-line"),
						285,
						clojure.lang.Keyword.intern((string)null, "end-column"),
						63
					})
				})),
				clojure.lang.Keyword.intern((string)null, "event-fns"),
				(clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(new object[]
				{
					clojure.lang.Keyword.intern(@"event-id", @"advance-game"),
					clojure.lang.RT.var("nornerio.card-game", "advance-game").getRawRoot(),
					clojure.lang.Keyword.intern(@"op-id", @"register-game-events"),
					((clojure.lang.IFn)clojure.lang.RT.var("nornerio.card-game", "wrap-sync-succ").getRawRoot()).invoke((System.Object)clojure.lang.RT.var("nornerio.card-game", "on-game-events").getRawRoot()),
					clojure.lang.Keyword.intern(@"op-id", @"ready"),
					clojure.lang.RT.var("nornerio.card-game", "on-ready").getRawRoot(),
					clojure.lang.Keyword.intern(@"op-id", @"in-games"),
					((clojure.lang.IFn)clojure.lang.RT.var("nornerio.card-game", "wrap-sync-succ").getRawRoot()).invoke((System.Object)clojure.lang.RT.var("nornerio.card-game", "on-in-games").getRawRoot()),
					clojure.lang.Keyword.intern(@"op-id", @"advance-game"),
					((clojure.lang.IFn)clojure.lang.RT.var("nornerio.card-game", "wrap-sync-succ").getRawRoot()).invoke((System.Object)clojure.lang.RT.var("nornerio.card-game", "on-advance-game").getRawRoot()),
					clojure.lang.Keyword.intern(@"op-id", @"start-multi-queue"),
					clojure.lang.RT.var("nornerio.card-game", "on-invalid-queue").getRawRoot(),
					clojure.lang.Keyword.intern(@"op-id", @"game-ops"),
					clojure.lang.RT.var("nornerio.card-game", "on-game-ops").getRawRoot(),
					clojure.lang.Keyword.intern(@"op-id", @"game-money-changes"),
					((clojure.lang.IFn)clojure.lang.RT.var("nornerio.card-game", "wrap-sync-succ").getRawRoot()).invoke((System.Object)clojure.lang.RT.var("nornerio.card-game", "on-game-money-changes").getRawRoot()),
					clojure.lang.Keyword.intern(@"op-id", @"managed"),
					((clojure.lang.IFn)clojure.lang.RT.var("nornerio.card-game", "wrap-sync-succ").getRawRoot()).invoke((System.Object)clojure.lang.RT.var("nornerio.card-game", "on-managed").getRawRoot()),
					clojure.lang.Keyword.intern(@"op-id", @"game-latest"),
					clojure.lang.RT.var("nornerio.card-game", "on-game-latest").getRawRoot()
				})
			}));
			// This metadata, the source span and file of the definition, is attached to the var
			// rather than to the map value it holds.
			system_map.setMeta((clojure.lang.IPersistentMap)(clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(new object[]
			{
				clojure.lang.Keyword.intern((string)null, "source-span"),
				(clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(new object[]
				{
					clojure.lang.Keyword.intern((string)null, "start-line"),
					277,
					clojure.lang.Keyword.intern((string)null, "start-column"),
					2,
					clojure.lang.Keyword.intern((string)null, "end-line"),
					297,
					clojure.lang.Keyword.intern((string)null, "end-column"),
					81
				}),
				clojure.lang.Keyword.intern((string)null, "column"),
				2,
				clojure.lang.Keyword.intern((string)null, "line"),
				277,
				clojure.lang.Keyword.intern((string)null, "file"),
				@"/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/card-game-master/src/nornerio/card_game.clj"
			}));
		}
	}
}

/*
 * Supplies wrap-sync-succ, which takes a handler f and returns a gate that calls f only when the
 * incoming argument map carries a truthy :sync-result. SyncSuccessWrapperFn builds a
 * SyncResultHandler, stores f in its Next field, and returns the handler with source metadata
 * attached. Later, the gate receives (ctx, args), normalises args to a map, and either forwards
 * both to Next or returns nil. eval binds the wrapper to its var so that the system map in
 * card_game_expr_38 can wrap several operation handlers with it.
 */
using System;

using clojure.lang;

/// <summary>
/// Gate produced by wrap-sync-succ; it holds no state apart from the handler it forwards to.
/// </summary>
public class SyncResultHandler : clojure.lang.AFunction
{
	internal static clojure.lang.Keyword SyncResultKey;
	internal static clojure.lang.Var SeqPredicateVar;
	internal static clojure.lang.Var SeqVar;
	/// <summary>
	/// The wrapped handler, assigned by SyncSuccessWrapperFn right after construction. It must be
	/// set before the gate is called, because a null here makes a forwarded call fail.
	/// </summary>
	internal object Next;

	static SyncResultHandler()
	{
		SyncResultKey = clojure.lang.Keyword.intern((string)null, "sync-result");
		SeqPredicateVar = clojure.lang.RT.var("clojure.core", "seq?");
		SeqVar = clojure.lang.RT.var("clojure.core", "seq");
	}

	public SyncResultHandler()
	{
	}

	public override object invoke(object ctx, object args)
	{
		System.Object map = args;
		System.Object is_seq = ((clojure.lang.IFn)SeqPredicateVar.getRawRoot()).invoke(map);
		// A seq argument is rebuilt as a hash map of its key/value pairs; maps and other values
		// pass through unchanged.
		map = (is_seq is bool ? (bool)is_seq : is_seq != null) ? clojure.lang.PersistentHashMap.create((clojure.lang.ISeq)((clojure.lang.IFn)SeqVar.getRawRoot()).invoke((System.Object)(clojure.lang.ISeq)map)) : map;
		// Next receives this normalised map rather than the original argument, so a handler
		// wrapped by this gate sees a map even when the caller passed a flat seq.
		System.Object req_env = map;
		System.Object sync_result = clojure.lang.RT.get(map, (System.Object)SyncResultKey);
		// Both false and nil count as failure. For example, {:sync-result false} returns nil
		// without calling Next, while {:sync-result :ok} forwards ctx and the whole map,
		// :sync-result included.
		return (sync_result is bool ? (bool)sync_result : sync_result != null) ? ((clojure.lang.IFn)Next).invoke(ctx, (System.Object)req_env) : null;
	}

	public override bool HasArity(int param1)
	{
		return param1 == 2;
	}
}

/// <summary>
/// The value bound to wrap-sync-succ: a one-argument function that produces a new gate for each
/// handler it is given.
/// </summary>
public class SyncSuccessWrapperFn : clojure.lang.AFunction, Magic.Function<clojure.lang.IObj, System.Object>
{
	internal static clojure.lang.Keyword StartLineKey;
	internal static clojure.lang.Keyword SourceSpanKey;
	internal static clojure.lang.Keyword EndColumnKey;
	internal static clojure.lang.Keyword ColumnKey;
	internal static clojure.lang.Keyword SyncResultKey;
	internal static clojure.lang.Keyword LineKey;
	internal static clojure.lang.Keyword EndLineKey;
	internal static clojure.lang.Keyword StartColumnKey;
	internal static clojure.lang.Var SeqPredicateVar;
	internal static clojure.lang.Var SeqVar;

	static SyncSuccessWrapperFn()
	{
		StartLineKey = clojure.lang.Keyword.intern((string)null, "start-line");
		SourceSpanKey = clojure.lang.Keyword.intern((string)null, "source-span");
		EndColumnKey = clojure.lang.Keyword.intern((string)null, "end-column");
		ColumnKey = clojure.lang.Keyword.intern((string)null, "column");
		SyncResultKey = clojure.lang.Keyword.intern((string)null, "sync-result");
		LineKey = clojure.lang.Keyword.intern((string)null, "line");
		EndLineKey = clojure.lang.Keyword.intern((string)null, "end-line");
		StartColumnKey = clojure.lang.Keyword.intern((string)null, "start-column");
		SeqPredicateVar = clojure.lang.RT.var("clojure.core", "seq?");
		SeqVar = clojure.lang.RT.var("clojure.core", "seq");
	}

	public SyncSuccessWrapperFn()
	{
	}

	/// <summary>
	/// Each call makes a new gate with its own Next, so wrapping two handlers gives two independent
	/// objects that share only the static keywords.
	/// </summary>
	public override clojure.lang.IObj invokeTyped(System.Object f)
	{
		SyncResultHandler handler = new SyncResultHandler();
		handler.Next = f;
		return ((clojure.lang.IObj)handler).withMeta((clojure.lang.IPersistentMap)(clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(new object[]
		{
			LineKey,
			273,
			ColumnKey,
			4,
			SourceSpanKey,
			(clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(new object[]
			{
				StartLineKey,
				273,
				StartColumnKey,
				4,
				EndLineKey,
				275,
				EndColumnKey,
				27
			})
		}));
	}

	/// <summary>
	/// The untyped entry point delegates to invokeTyped, so both paths build the gate the same way.
	/// </summary>
	public override object invoke(object f)
	{
		return invokeTyped(f);
	}

	public override bool HasArity(int param1)
	{
		return param1 == 1;
	}
}

namespace nornerio
{
	public static class card_game_expr_37
	{
		public static void eval()
		{
			// Binds the var root to a fresh wrapper and records its one-parameter signature [f]
			// with its source location. Code that calls wrap-sync-succ through the var's root
			// needs this to have run first.
			clojure.lang.Var wrap_sync_succ = clojure.lang.RT.var("nornerio.card-game", "wrap-sync-succ");
			wrap_sync_succ.bindRoot((System.Object)new SyncSuccessWrapperFn());
			wrap_sync_succ.setMeta((clojure.lang.IPersistentMap)(clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(new object[]
			{
				clojure.lang.Keyword.intern((string)null, "arglists"),
				clojure.lang.PersistentList.create((System.Collections.IList)new object[]
				{
					(clojure.lang.APersistentVector)clojure.lang.RT.vector(new object[]
					{
						clojure.lang.Symbol.intern((string)null, "f")
					})
				}),
				clojure.lang.Keyword.intern((string)null, "source-span"),
				(clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(new object[]
				{
					clojure.lang.Keyword.intern((string)null, "start-line"),
					271,
					clojure.lang.Keyword.intern((string)null, "start-column"),
					2,
					clojure.lang.Keyword.intern((string)null, "end-line"),
					275,
					clojure.lang.Keyword.intern((string)null, "end-column"),
					28
				}),
				clojure.lang.Keyword.intern((string)null, "column"),
				2,
				clojure.lang.Keyword.intern((string)null, "line"),
				271,
				clojure.lang.Keyword.intern((string)null, "file"),
				@"/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/card-game-master/src/nornerio/card_game.clj"
			}));
		}
	}
}

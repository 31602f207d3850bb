/*
 * Defines the handler bound to nornerio.card-game/on-managed and installs it. The handler takes a
 * context and an argument map. It pulls the :managed entry out of the sync data and the game id
 * out of the originating effect, then passes both, with the context, to update-effect. Keywords
 * and vars are resolved once in the static constructor. The var roots are read again on every
 * call, so a rebound update-effect is picked up without rebuilding this object.
 */
using System;

using clojure.lang;

public class UpdateManagedEffect : clojure.lang.AFunction
{
	internal static clojure.lang.Keyword GameIdKey;
	internal static clojure.lang.Keyword SyncDataKey;
	internal static clojure.lang.Keyword FromEffectKey;
	internal static clojure.lang.Keyword ManagedKey;
	internal static clojure.lang.Var UpdateEffectVar;
	internal static clojure.lang.Var SeqPredicateVar;
	internal static clojure.lang.Var GetInVar;
	internal static clojure.lang.Var SeqVar;

	static UpdateManagedEffect()
	{
		GameIdKey = clojure.lang.Keyword.intern((string)null, "game-id");
		SyncDataKey = clojure.lang.Keyword.intern((string)null, "sync-data");
		FromEffectKey = clojure.lang.Keyword.intern((string)null, "from-effect");
		ManagedKey = clojure.lang.Keyword.intern((string)null, "managed");
		UpdateEffectVar = clojure.lang.RT.var("nornerio.card-game", "update-effect");
		SeqPredicateVar = clojure.lang.RT.var("clojure.core", "seq?");
		GetInVar = clojure.lang.RT.var("clojure.core", "get-in");
		SeqVar = clojure.lang.RT.var("clojure.core", "seq");
	}

	public UpdateManagedEffect()
	{
	}

	public override object invoke(object ctx, object args)
	{
		System.Object map = args;
		// A seq argument, such as the flat list (:sync-data s :from-effect e), is turned into a
		// hash map of its key/value pairs. Any other value, including a map or nil, is used as
		// given, and lookups on nil simply yield nil.
		System.Object is_seq = ((clojure.lang.IFn)SeqPredicateVar.getRawRoot()).invoke(map);
		map = (is_seq is bool ? (bool)is_seq : is_seq != null) ? clojure.lang.PersistentHashMap.create((clojure.lang.ISeq)((clojure.lang.IFn)SeqVar.getRawRoot()).invoke((System.Object)(clojure.lang.ISeq)map)) : map;
		System.Object sync_data = clojure.lang.RT.get(map, (System.Object)SyncDataKey);
		System.Object from_effect = clojure.lang.RT.get(map, (System.Object)FromEffectKey);
		// The path is the symbol &? followed by :managed, so the result is whatever sits under
		// :managed inside the entry keyed by that symbol. A missing step, or nil sync data, yields
		// nil.
		System.Object sync_managed = ((clojure.lang.IFn)GetInVar.getRawRoot()).invoke(sync_data, (System.Object)(clojure.lang.APersistentVector)clojure.lang.RT.vector(new object[]
		{
			clojure.lang.Symbol.intern((string)null, "&?"),
			ManagedKey
		}));
		// Invoking the keyword looks up :game-id in from-effect, and a nil from-effect gives nil
		// rather than an error.
		System.Object game_id = ((clojure.lang.IFn)GameIdKey).invoke((System.Object)from_effect);
		// update-effect receives four arguments in this order: ctx, the :managed keyword, the game
		// id and the managed data. Its return value becomes this handler's result.
		return ((clojure.lang.IFn)UpdateEffectVar.getRawRoot()).invoke(ctx, (System.Object)ManagedKey, (System.Object)game_id, (System.Object)sync_managed);
	}

	/// <summary>
	/// Only the two-argument form, context plus argument map, is accepted.
	/// </summary>
	public override bool HasArity(int param1)
	{
		return param1 == 2;
	}
}

namespace nornerio
{
	public static class card_game_expr_36
	{
		public static void eval()
		{
			// Binds the var root to a fresh handler instance. The metadata records the
			// destructured signature [ctx {:keys [sync-data from-effect]}] and where the
			// definition sits in its source file.
			clojure.lang.Var on_managed = clojure.lang.RT.var("nornerio.card-game", "on-managed");
			on_managed.bindRoot((System.Object)new UpdateManagedEffect());
			on_managed.setMeta((clojure.lang.IPersistentMap)(clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(new object[]
			{
				clojure.lang.Keyword.intern((string)null, "arglists"),
				clojure.lang.PersistentList.create((System.Collections.IList)new object[]
				{
					(clojure.lang.APersistentVector)clojure.lang.RT.vector(new object[]
					{
						clojure.lang.Symbol.intern((string)null, "ctx"),
						(clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(new object[]
						{
							clojure.lang.Keyword.intern((string)null, "keys"),
							(clojure.lang.APersistentVector)clojure.lang.RT.vector(new object[]
							{
								clojure.lang.Symbol.intern((string)null, "sync-data"),
								clojure.lang.Symbol.intern((string)null, "from-effect")
							})
						})
					})
				}),
				clojure.lang.Keyword.intern((string)null, "source-span"),
				(clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(new object[]
				{
					clojure.lang.Keyword.intern((string)null, "start-line"),
					263,
					clojure.lang.Keyword.intern((string)null, "start-column"),
					2,
					clojure.lang.Keyword.intern((string)null, "end-line"),
					267,
					clojure.lang.Keyword.intern((string)null, "end-column"),
					48
				}),
				clojure.lang.Keyword.intern((string)null, "column"),
				2,
				clojure.lang.Keyword.intern((string)null, "line"),
				263,
				clojure.lang.Keyword.intern((string)null, "file"),
				@"/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/card-game-master/src/nornerio/card_game.clj"
			}));
		}
	}
}

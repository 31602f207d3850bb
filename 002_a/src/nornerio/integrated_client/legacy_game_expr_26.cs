using RT = clojure.lang.RT;

/// <summary>
/// Dispatch function for parse-da-pai. It maps game types that share a parse format onto one key:
/// :pdk and :pdk15 go to :ddz, and :edh, :eqw and :prisavio go to :sdh.
/// </summary>
public class DaPaiKeyLookup : clojure.lang.AFunction
{
	/// <summary>
	/// Cache the value of reading the keyword :eqw
	/// </summary>
	internal static clojure.lang.Keyword EqwKey;
	/// <summary>
	/// Cache the value of reading the keyword :sdh
	/// </summary>
	internal static clojure.lang.Keyword SdhKey;
	/// <summary>
	/// Cache the value of reading the keyword :pdk
	/// </summary>
	internal static clojure.lang.Keyword PdkKey;
	/// <summary>
	/// Cache the value of reading the keyword :prisavio
	/// </summary>
	internal static clojure.lang.Keyword PrisavioKey;
	/// <summary>
	/// Cache the value of reading the keyword :pdk15
	/// </summary>
	internal static clojure.lang.Keyword Pdk15Key;
	/// <summary>
	/// Cache the value of reading the keyword :ddz
	/// </summary>
	internal static clojure.lang.Keyword DdzKey;
	/// <summary>
	/// Cache the value of reading the keyword :edh
	/// </summary>
	internal static clojure.lang.Keyword EdhKey;

	static DaPaiKeyLookup()
	{
		EqwKey = clojure.lang.Keyword.intern(null, "eqw");
		SdhKey = clojure.lang.Keyword.intern(null, "sdh");
		PdkKey = clojure.lang.Keyword.intern(null, "pdk");
		PrisavioKey = clojure.lang.Keyword.intern(null, "prisavio");
		Pdk15Key = clojure.lang.Keyword.intern(null, "pdk15");
		DdzKey = clojure.lang.Keyword.intern(null, "ddz");
		EdhKey = clojure.lang.Keyword.intern(null, "edh");
	}

	/// <summary>
	/// Only gameType affects dispatch; state and fields are ignored. An unmapped type is returned
	/// unchanged, so it can match its own method or fall to :default.
	/// </summary>
	public override object invoke(object gameType, object state, object fields)
	{
		// The lookup map is rebuilt on every call.
		return RT.get((clojure.lang.APersistentMap)RT.mapUniqueKeys(new object[] { PdkKey, DdzKey, Pdk15Key, DdzKey, EdhKey, SdhKey, EqwKey, SdhKey, PrisavioKey, SdhKey }), gameType, gameType);
	}

	public override bool HasArity(int arity)
	{
		if (arity != 3)
		{
			return false;
		}
		else
		{
			return true;
		}
	}
}

namespace nornerio.integrated_client
{
	public static class legacy_game_expr_26
	{
		/// <summary>
		/// Creates the parse-da-pai multimethod only when the var has no MultiFn root. Re-running
		/// this keeps the methods already added instead of replacing them.
		/// </summary>
		public static void eval()
		{
			string sourceFile = "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/legacy_game.clj";
			clojure.lang.Var parseDaPai = RT.var("nornerio.integrated-client.legacy-game", "parse-da-pai");
			// The :file metadata is set again after bindRoot, so the var ends up carrying it
			// whichever branch runs.
			parseDaPai.setMeta((clojure.lang.IPersistentMap)RT.mapUniqueKeys(new object[] { clojure.lang.Keyword.intern(null, "file"), sourceFile }));
			if (!(parseDaPai.hasRoot() && parseDaPai.deref() is clojure.lang.MultiFn))
			{
				// These source positions are attached as metadata to the dispatch function for
				// diagnostics. They have no effect on dispatch.
				clojure.lang.IPersistentMap sourceSpan = (clojure.lang.IPersistentMap)RT.mapUniqueKeys(new object[] { clojure.lang.Keyword.intern(null, "start-line"), 239, clojure.lang.Keyword.intern(null, "start-column"), 25, clojure.lang.Keyword.intern(null, "end-line"), 244, clojure.lang.Keyword.intern(null, "end-column"), 75 });
				clojure.lang.IPersistentMap dispatchMeta = (clojure.lang.IPersistentMap)RT.mapUniqueKeys(new object[] { clojure.lang.Keyword.intern(null, "line"), 239, clojure.lang.Keyword.intern(null, "column"), 25, clojure.lang.Keyword.intern(null, "source-span"), sourceSpan });
				clojure.lang.IFn dispatchFn = (clojure.lang.IFn)((clojure.lang.IObj)new DaPaiKeyLookup()).withMeta(dispatchMeta);
				// Dispatch falls back to the :default method, and isa? checks use the global
				// hierarchy.
				parseDaPai.bindRoot(new clojure.lang.MultiFn("parse-da-pai", dispatchFn, clojure.lang.Keyword.intern(null, "default"), (clojure.lang.IRef)RT.var("clojure.core", "global-hierarchy")));
				parseDaPai.setMeta((clojure.lang.IPersistentMap)RT.mapUniqueKeys(new object[] { clojure.lang.Keyword.intern(null, "file"), sourceFile }));
			}
		}
	}
}

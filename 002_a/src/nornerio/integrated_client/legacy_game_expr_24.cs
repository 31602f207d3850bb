using RT = clojure.lang.RT;

/// <summary>
/// Effect for the per-round table tax message. It writes the parsed tax onto the entity stored
/// under :syncing-legacy-game and emits no events.
/// </summary>
public class PaiJuMoneyEffect : clojure.lang.AFunction
{
	/// <summary>
	/// Cache the value of reading the keyword :db-kv
	/// </summary>
	internal static clojure.lang.Keyword DbKvKey;
	/// <summary>
	/// Cache the value of reading the keyword :syncing-legacy-game
	/// </summary>
	internal static clojure.lang.Keyword SyncingLegacyGameKey;
	/// <summary>
	/// Cache the value of reading the keyword :entity-id
	/// </summary>
	internal static clojure.lang.Keyword EntityIdKey;
	/// <summary>
	/// Cache the value of reading the keyword :tax
	/// </summary>
	internal static clojure.lang.Keyword TaxKey;
	/// <summary>
	/// Cache the value of reading the keyword :db-tx
	/// </summary>
	internal static clojure.lang.Keyword DbTxKey;
	/// <summary>
	/// Cache the value of #&apos;clojure.core/nth
	/// </summary>
	internal static clojure.lang.Var NthVar;
	/// <summary>
	/// Cache the value of #&apos;clojure.core/seq?
	/// </summary>
	internal static clojure.lang.Var IsSeqVar;
	/// <summary>
	/// Cache the value of #&apos;nornerio.integrated-client.utils/safe-parse-long
	/// </summary>
	internal static clojure.lang.Var SafeParseLongVar;
	/// <summary>
	/// Cache the value of #&apos;clojure.core/seq
	/// </summary>
	internal static clojure.lang.Var SeqVar;

	/// <summary>
	/// Keywords and vars are looked up once here. Each call reads the var's current root, so a
	/// later redefinition still takes effect.
	/// </summary>
	static PaiJuMoneyEffect()
	{
		DbKvKey = clojure.lang.Keyword.intern(null, "db-kv");
		SyncingLegacyGameKey = clojure.lang.Keyword.intern(null, "syncing-legacy-game");
		EntityIdKey = clojure.lang.Keyword.intern(null, "entity-id");
		TaxKey = clojure.lang.Keyword.intern(null, "tax");
		DbTxKey = clojure.lang.Keyword.intern(null, "db-tx");
		NthVar = RT.var("clojure.core", "nth");
		IsSeqVar = RT.var("clojure.core", "seq?");
		SafeParseLongVar = RT.var("nornerio.integrated-client.utils", "safe-parse-long");
		SeqVar = RT.var("clojure.core", "seq");
	}

	public override clojure.lang.APersistentMap invokeTyped(object state, object message)
	{
		// If state arrives as a seq of key/value pairs, it is rebuilt into a hash map before
		// keyword lookup, the same way Clojure destructures keyword arguments. A map is used as it
		// is.
		object isSeq = ((clojure.lang.IFn)IsSeqVar.getRawRoot()).invoke(state);
		object stateMap = (((isSeq is bool b) ? b : (isSeq != null)) ? clojure.lang.PersistentHashMap.create((clojure.lang.ISeq)((clojure.lang.IFn)SeqVar.getRawRoot()).invoke((clojure.lang.ISeq)state)) : state);
		object dbKv = RT.get(stateMap, DbKvKey);
		// The tax is the field at index 1. nth with a null default gives null for a short message
		// instead of throwing.
		object taxPart = ((clojure.lang.IFn)NthVar.getRawRoot()).invoke(message, 1L, null);
		// safe-parse-long is applied to the raw field, so the tax stays whatever that parser
		// returns for text that is not a number.
		object tax = ((clojure.lang.IFn)SafeParseLongVar.getRawRoot()).invoke(taxPart);
		// :db-kv is called as a function, so it must be a map or some other IFn. A null :db-kv
		// throws here.
		object entityId = ((clojure.lang.IFn)dbKv).invoke(SyncingLegacyGameKey);
		// The result is a single-entry transaction: {:db-tx [{:entity-id id :tax tax}]}.
		return (clojure.lang.APersistentMap)RT.mapUniqueKeys(new object[] { DbTxKey, (clojure.lang.APersistentVector)RT.vector(new object[] { (clojure.lang.APersistentMap)RT.mapUniqueKeys(new object[] { EntityIdKey, entityId, TaxKey, tax }) }) });
	}

	public override object invoke(object state, object message) => this.invokeTyped(state, message);

	/// <summary>
	/// Only two arguments (state, message) are accepted, matching the message-&gt;effect dispatch.
	/// </summary>
	public override bool HasArity(int arity)
	{
		if (arity != 2)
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
	public static class legacy_game_expr_24
	{
		/// <summary>
		/// Registers the tax effect for the "&lt;sh_PaiJu_SvMoney&gt;" message tag. This needs
		/// message-&gt;effect to already hold a MultiFn, or the cast throws.
		/// </summary>
		public static void eval()
		{
			((clojure.lang.MultiFn)RT.var("nornerio.integrated-client.legacy-game", "message->effect").getRawRoot()).addMethod(
				"<sh_PaiJu_SvMoney>",
				(clojure.lang.IFn)new PaiJuMoneyEffect());
		}
	}
}

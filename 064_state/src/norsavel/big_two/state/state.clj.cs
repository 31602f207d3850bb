/*
 * Declares the GameState interface for querying and updating a card game (a player's hand, cards
 * on the table, whose turn it is, player count, winner, validating a play and applying an update).
 * The rest is built around BTGameState. Six lookup thunks each read one BTGameState field, but
 * only when the target's class matches the class they captured. Small function objects build and
 * reshape state: key/value entries are rewritten with datafy or bt-combination, players are
 * flagged when their cards are empty, and a BTGameState is built from seven positional values or
 * from a map. A variadic setup function holds the keywords and vars it looks up.
 */
using clojure.lang;
using norsavel.big_two.state;
using Magic;
using System.Collections.Concurrent;

/// <summary>
/// The namespace of big_two.state.clj.
/// </summary>
namespace norsavel.big_two.state
{
	/// <summary>
	/// Every member takes and returns object, so implementers decide the concrete types of players,
	/// plays and errors.
	/// </summary>
	public interface GameState
	{
		object _hand_of(object p0);
		object _on_table();
		object _on_turn();
		object _player_count();
		object _winner();
		/// <summary>
		/// Receives both the acting player's id and the cards played, while _break_rules_QMARK_
		/// receives only the played cards.
		/// </summary>
		object _valid_error(object player_id, object played);
		object _break_rules_QMARK_(object played);
		object _update(object new__GT_game_state);
	}
}

/// <summary>
/// Fast field reader for a keyword lookup site: it yields BTGameState.GameOver only for targets
/// whose class is identical to the captured one.
/// </summary>
public sealed class GameOverLookupThunk : IObj, ILookupThunk
{
	/// <summary>
	/// The class this thunk is bound to; comparison is by reference identity, not equality.
	/// </summary>
	private readonly object gclass;
	private readonly IPersistentMap metadata;
	/// <summary>
	/// Leaves metadata null; the two-argument constructor chains here first and then sets it.
	/// </summary>
	public GameOverLookupThunk(object targetClass) : base()
	{
		this.gclass = targetClass;
		return;
	}

	public GameOverLookupThunk(IPersistentMap meta, object targetClass) : this(targetClass)
	{
		this.metadata = meta;
		return;
	}

	public object get(object target)
	{
		// The class of the target comes from the function held in BTGameState.ClassVar. On a
		// mismatch the thunk returns itself, which Clojure lookup sites read as a miss, so a null
		// or foreign target never reaches the cast.
		return !Util.identical(((IFn)BTGameState.ClassVar.getRawRoot()).invoke(target), this.gclass) ? this : ((BTGameState)target).GameOver;
	}

	public IObj withMeta(IPersistentMap meta)
	{
		// Returns a new thunk with the same bound class, because both fields are readonly.
		return new GameOverLookupThunk(meta, this.gclass);
	}

	public IPersistentMap meta()
	{
		return this.metadata;
	}
}

/// <summary>
/// Same identity-checked reader as GameOverLookupThunk, returning BTGameState.MoveCount.
/// </summary>
public sealed class MoveCountLookupThunk : IObj, ILookupThunk
{
	private readonly object gclass;
	private readonly IPersistentMap metadata;
	public MoveCountLookupThunk(object targetClass) : base()
	{
		this.gclass = targetClass;
		return;
	}

	public MoveCountLookupThunk(IPersistentMap meta, object targetClass) : this(targetClass)
	{
		this.metadata = meta;
		return;
	}

	public object get(object target)
	{
		// A mismatch yields the thunk itself rather than null, so callers can tell a miss from a
		// null MoveCount.
		return !Util.identical(((IFn)BTGameState.ClassVar.getRawRoot()).invoke(target), this.gclass) ? this : ((BTGameState)target).MoveCount;
	}

	public IObj withMeta(IPersistentMap meta)
	{
		return new MoveCountLookupThunk(meta, this.gclass);
	}

	public IPersistentMap meta()
	{
		return this.metadata;
	}
}

/// <summary>
/// Identity-checked reader for the rules field of BTGameState.
/// </summary>
public sealed class RulesLookupThunk : IObj, ILookupThunk
{
	private readonly object gclass;
	private readonly IPersistentMap metadata;
	public RulesLookupThunk(object targetClass) : base()
	{
		this.gclass = targetClass;
		return;
	}

	public RulesLookupThunk(IPersistentMap meta, object targetClass) : this(targetClass)
	{
		this.metadata = meta;
		return;
	}

	public object get(object target)
	{
		return !Util.identical(((IFn)BTGameState.ClassVar.getRawRoot()).invoke(target), this.gclass) ? this : ((BTGameState)target).rules;
	}

	public IObj withMeta(IPersistentMap meta)
	{
		return new RulesLookupThunk(meta, this.gclass);
	}

	public IPersistentMap meta()
	{
		return this.metadata;
	}
}

/// <summary>
/// Identity-checked reader that returns BTGameState.TableCards.
/// </summary>
public sealed class OnTableLookupThunk : IObj, ILookupThunk
{
	private readonly object gclass;
	private readonly IPersistentMap metadata;
	public OnTableLookupThunk(object targetClass) : base()
	{
		this.gclass = targetClass;
		return;
	}

	public OnTableLookupThunk(IPersistentMap meta, object targetClass) : this(targetClass)
	{
		this.metadata = meta;
		return;
	}

	public object get(object target)
	{
		return !Util.identical(((IFn)BTGameState.ClassVar.getRawRoot()).invoke(target), this.gclass) ? this : ((BTGameState)target).TableCards;
	}

	public IObj withMeta(IPersistentMap meta)
	{
		return new OnTableLookupThunk(meta, this.gclass);
	}

	public IPersistentMap meta()
	{
		return this.metadata;
	}
}

/// <summary>
/// Identity-checked reader for BTGameState.NextPos.
/// </summary>
public sealed class NextPosLookupThunk : IObj, ILookupThunk
{
	private readonly object gclass;
	private readonly IPersistentMap metadata;
	public NextPosLookupThunk(object targetClass) : base()
	{
		this.gclass = targetClass;
		return;
	}

	public NextPosLookupThunk(IPersistentMap meta, object targetClass) : this(targetClass)
	{
		this.metadata = meta;
		return;
	}

	public object get(object target)
	{
		return !Util.identical(((IFn)BTGameState.ClassVar.getRawRoot()).invoke(target), this.gclass) ? this : ((BTGameState)target).NextPos;
	}

	public IObj withMeta(IPersistentMap meta)
	{
		return new NextPosLookupThunk(meta, this.gclass);
	}

	public IPersistentMap meta()
	{
		return this.metadata;
	}
}

/// <summary>
/// Identity-checked reader for the players field of BTGameState.
/// </summary>
public sealed class PlayersLookupThunk : IObj, ILookupThunk
{
	private readonly object gclass;
	private readonly IPersistentMap metadata;
	public PlayersLookupThunk(object targetClass) : base()
	{
		this.gclass = targetClass;
		return;
	}

	public PlayersLookupThunk(IPersistentMap meta, object targetClass) : this(targetClass)
	{
		this.metadata = meta;
		return;
	}

	public object get(object target)
	{
		return !Util.identical(((IFn)BTGameState.ClassVar.getRawRoot()).invoke(target), this.gclass) ? this : ((BTGameState)target).players;
	}

	public IObj withMeta(IPersistentMap meta)
	{
		return new PlayersLookupThunk(meta, this.gclass);
	}

	public IPersistentMap meta()
	{
		return this.metadata;
	}
}

/// <summary>
/// Mapping function over map entries that passes each key through norsavel.big-two.utils/datafy and
/// leaves the value untouched.
/// </summary>
public class DatafyFirstMapper : AFunction
{
	internal static Var NthVar;
	internal static Var DatafyVar;

	static DatafyFirstMapper()
	{
		DatafyFirstMapper.NthVar = RT.var("clojure.core", "nth");
		DatafyFirstMapper.DatafyVar = RT.var("norsavel.big-two.utils", "datafy");
	}

	public override APersistentVector invokeTyped(object entry)
	{
		object obj = entry;
		// nth is given a null default, so an entry with fewer than two items gives null for the
		// missing part instead of throwing.
		object key = ((IFn)DatafyFirstMapper.NthVar.getRawRoot()).invoke(obj, 0L, null);
		object value = ((IFn)DatafyFirstMapper.NthVar.getRawRoot()).invoke(obj, 1L, null);
		// Example: the entry [k 5] becomes [(datafy k) 5]. The result is always a fresh
		// two-element vector.
		return (APersistentVector)RT.vector(new object[]
		{
			((IFn)DatafyFirstMapper.DatafyVar.getRawRoot()).invoke(key),
			value
		});
	}

	public override object invoke(object entry)
	{
		return this.invokeTyped(entry);
	}

	public override bool HasArity(int arity)
	{
		return arity == 1;
	}
}

/// <summary>
/// Two-argument function that pairs a player id with whether that player holds no cards.
/// </summary>
public class CardsEmptyCheck : AFunction
{
	internal static Keyword CardsKeyword;
	internal static Var CountVar;

	static CardsEmptyCheck()
	{
		CardsEmptyCheck.CardsKeyword = Keyword.intern(null, "cards");
		CardsEmptyCheck.CountVar = RT.var("clojure.core", "count");
	}

	public override APersistentVector invokeTyped(object player_id, object player)
	{
		// The :cards keyword reads from the player, and RT.count treats null as 0. So a player
		// with no :cards entry counts as empty; three cards gives false.
		bool noCards = Numbers.isZero((long)RT.count(((IFn)CardsEmptyCheck.CardsKeyword).invoke(player)));
		return (APersistentVector)RT.vector(new object[]
		{
			player_id,
			noCards ? (object)Constants.True : (object)Constants.False
		});
	}

	public override object invoke(object player_id, object player)
	{
		return this.invokeTyped(player_id, player);
	}

	public override bool HasArity(int arity)
	{
		return arity == 2;
	}
}

/// <summary>
/// Positional factory that forwards its seven arguments to the BTGameState constructor in the same
/// order.
/// </summary>
public class BTGameStateConstructor : AFunction, Function<BTGameState, object, object, object, object, object, object, object>
{
	public override BTGameState invokeTyped(object players, object arg1, object arg2, object arg3, object arg4, object arg5, object rules)
	{
		return new BTGameState(players, arg1, arg2, arg3, arg4, arg5, rules);
	}

	public override object invoke(object players, object arg1, object arg2, object arg3, object arg4, object arg5, object rules)
	{
		return this.invokeTyped(players, arg1, arg2, arg3, arg4, arg5, rules);
	}

	public override bool HasArity(int arity)
	{
		// Only exactly seven arguments are accepted; any other count is rejected through HasArity.
		return arity == 7;
	}
}

/// <summary>
/// Builds a BTGameState from any map-like value by normalising it to an IPersistentMap and passing
/// it to BTGameState.create.
/// </summary>
public class BTGameStateFromMap : AFunction, Function<BTGameState, object>
{
	internal static Var IntoVar;
	internal static Var InstanceVar;

	static BTGameStateFromMap()
	{
		BTGameStateFromMap.IntoVar = RT.var("clojure.core", "into");
		BTGameStateFromMap.InstanceVar = RT.var("clojure.core", "instance?");
	}

	public override BTGameState invokeTyped(object map)
	{
		// Maps that already have map equivalence are cast directly. Anything else is poured into
		// an empty array map with into; for example, a sequence of [:players p] pairs becomes
		// {:players p}.
		IPersistentMap players = (map is MapEquivalence) ? ((IPersistentMap)map) : ((IPersistentMap)((IFn)BTGameStateFromMap.IntoVar.getRawRoot()).invoke(PersistentArrayMap.EMPTY, map));
		return BTGameState.create(players);
	}

	public override object invoke(object map)
	{
		return this.invokeTyped(map);
	}

	public override bool HasArity(int arity)
	{
		return arity == 1;
	}
}

/// <summary>
/// Closure over a rules value that turns a player id into a player via bt-player.
/// </summary>
public class PlayerFromRules : AFunction
{
	internal static Keyword TypesDefKeyword;
	internal static Var BtPlayerVar;

	static PlayerFromRules()
	{
		PlayerFromRules.TypesDefKeyword = Keyword.intern(null, "types-def");
		PlayerFromRules.BtPlayerVar = RT.var("norsavel.big-two.state", "bt-player");
	}

	/// <summary>
	/// Must be assigned before invoke; if it stays null, the :types-def lookup yields null and
	/// bt-player receives null as its last argument.
	/// </summary>
	internal object rules;

	public override object invoke(object player_id)
	{
		// The two middle arguments of bt-player are passed as null; the fourth is the :types-def
		// entry read from rules on each call.
		return ((IFn)PlayerFromRules.BtPlayerVar.getRawRoot()).invoke(player_id, null, null, ((IFn)PlayerFromRules.TypesDefKeyword).invoke(this.rules));
	}

	public override bool HasArity(int arity)
	{
		return arity == 1;
	}
}

/// <summary>
/// Closure over rules that maps an entry [k v] to [(bt-combination types-def k) v], keeping the
/// value.
/// </summary>
public class CombinationFromRules : AFunction
{
	internal static Keyword TypesDefKeyword;
	internal static Var NthVar;
	internal static Var BtCombinationVar;

	static CombinationFromRules()
	{
		CombinationFromRules.TypesDefKeyword = Keyword.intern(null, "types-def");
		CombinationFromRules.NthVar = RT.var("clojure.core", "nth");
		CombinationFromRules.BtCombinationVar = RT.var("norsavel.big-two.combination", "bt-combination");
	}

	internal object rules;

	public override APersistentVector invokeTyped(object entry)
	{
		object obj = entry;
		object key = ((IFn)CombinationFromRules.NthVar.getRawRoot()).invoke(obj, 0L, null);
		object value = ((IFn)CombinationFromRules.NthVar.getRawRoot()).invoke(obj, 1L, null);
		// :types-def is looked up from rules on every call, so reassigning rules affects later
		// calls.
		object typesDef = ((IFn)CombinationFromRules.TypesDefKeyword).invoke(this.rules);
		return (APersistentVector)RT.vector(new object[]
		{
			((IFn)CombinationFromRules.BtCombinationVar.getRawRoot()).invoke(typesDef, key),
			value
		});
	}

	public override object invoke(object entry)
	{
		return this.invokeTyped(entry);
	}

	public override bool HasArity(int arity)
	{
		return arity == 1;
	}
}

public partial class GameSetupFunction : RestFn
{
	/// <summary>
	/// These keywords and vars are interned once, in the static constructor, and shared by every
	/// instance.
	/// </summary>
	internal static Keyword StartLineKeyword;
	internal static Keyword SourceSpanKeyword;
	internal static Keyword EndColumnKeyword;
	internal static Keyword ColumnKeyword;
	internal static Keyword LineKeyword;
	internal static Keyword EndLineKeyword;
	internal static Keyword StartColumnKeyword;
	internal static Keyword RandCardIdKeyword;
	internal static Keyword TypesDefKeyword;
	internal static Var NthVar;
	internal static Var FirstVar;
	internal static Var DefaultRulesVar;
	internal static Var MergeVar;
	internal static Var MapvVar;
	internal static Var BtPlayerVar;
	internal static Var SecondVar;
	internal static Var BtCombinationVar;

	static GameSetupFunction()
	{
		GameSetupFunction.StartLineKeyword = Keyword.intern(null, "start-line");
		GameSetupFunction.SourceSpanKeyword = Keyword.intern(null, "source-span");
		GameSetupFunction.EndColumnKeyword = Keyword.intern(null, "end-column");
		GameSetupFunction.ColumnKeyword = Keyword.intern(null, "column");
		GameSetupFunction.LineKeyword = Keyword.intern(null, "line");
		GameSetupFunction.EndLineKeyword = Keyword.intern(null, "end-line");
		GameSetupFunction.StartColumnKeyword = Keyword.intern(null, "start-column");
		GameSetupFunction.RandCardIdKeyword = Keyword.intern(null, "rand-card-id?");
		GameSetupFunction.TypesDefKeyword = Keyword.intern(null, "types-def");
		GameSetupFunction.NthVar = RT.var("clojure.core", "nth");
		GameSetupFunction.FirstVar = RT.var("clojure.core", "first");
		GameSetupFunction.DefaultRulesVar = RT.var("norsavel.big-two.ruleset", "default-rules");
		GameSetupFunction.MergeVar = RT.var("clojure.core", "merge");
		GameSetupFunction.MapvVar = RT.var("clojure.core", "mapv");
		GameSetupFunction.BtPlayerVar = RT.var("norsavel.big-two.state", "bt-player");
		GameSetupFunction.SecondVar = RT.var("clojure.core", "second");
		GameSetupFunction.BtCombinationVar = RT.var("norsavel.big-two.combination", "bt-combination");
	}

	public override object doInvoke(object player_count, object rest_args)
	{
		// The rest arguments arrive as a seq and are cast to ISeq before dispatching to the typed
		// entry point.
		return this.invokeTyped(player_count, (ISeq)rest_args);
	}

	public override bool HasArity(int arity)
	{
		return arity >= 1;
	}

	/// <summary>
	/// A required arity of 1 means a call with zero arguments does not reach doInvoke.
	/// </summary>
	public override int getRequiredArity()
	{
		return 1;
	}
}

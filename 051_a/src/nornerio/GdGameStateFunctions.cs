/*
 * Registers functions in the nornerio.gd namespace and defines the function objects and
 * GdGameState field-lookup helpers behind them. Each gd_expr_N.eval looks up or interns a var,
 * binds its root to an instance of one of the AFunction subclasses below, and attaches arglists
 * and doc metadata; gd_expr_6 has to run before ->GdGameState or map->GdGameState can be called.
 * The lookup thunks read one GdGameState field when the target's class matches the one they were
 * built for. The other AFunction subclasses close over internal fields that their empty
 * constructors never set, so whoever creates them must fill those fields before invoke. Truthiness
 * follows Clojure: only null and false count as false.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using clojure.lang;
using nornerio.gd;
using Magic;
using Action = System.Action;
using keyword = clojure.lang.Keyword;
#pragma warning disable CS0108, CS0162, CS0219, CS1591, CS3021

namespace nornerio
{
	public static class gd_expr_7
	{
		public static void eval()
		{
// RT.var interns the var in nornerio.gd if it is not there yet, so this step does not depend on an
// earlier declaration.
var assertExVar = RT.var("nornerio.gd", "assert-ex");
// From here on every call of assert-ex reaches AssertExFunction; binding the root again replaces
// whatever function was there before.
assertExVar.bindRoot(new AssertExFunction());
// setMeta replaces the var's whole metadata map, and the two arglists match the 2- and 3-argument
// overloads that AssertExFunction.HasArity accepts.
assertExVar.setMeta( (APersistentMap)RT.mapUniqueKeys( (keyword.intern((string)null, "arglists")) , (PersistentList.create((IList)new object[]{(APersistentVector)RT.vector(new object[]{Symbol.intern((string)null, "condition"), Symbol.intern((string)null, "ex-data")}), (APersistentVector)RT.vector(new object[]{Symbol.intern((string)null, "condition"), Symbol.intern((string)null, "ex-data"), Symbol.intern((string)null, "msg")})})) , (keyword.intern((string)null, "doc")) , ("前置条件检查。如果不能满足 condition，则抛出业务异常(ex-info), 其数据是 ex-data") , (keyword.intern((string)null, "source-span")) , (APersistentMap)RT.mapUniqueKeys( (keyword.intern((string)null, "start-line")) , (202) , (keyword.intern((string)null, "start-column")) , (2) , (keyword.intern((string)null, "end-line")) , (208) , (keyword.intern((string)null, "end-column")) , (38) ) , (keyword.intern((string)null, "column")) , (2) , (keyword.intern((string)null, "line")) , (202) , (keyword.intern((string)null, "file")) , ("/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/gd-master/src/nornerio/gd.cljc") ));

		}
	}

	public static class gd_expr_8
	{
		public static void eval()
		{
var flopCardVar = RT.var("nornerio.gd", "flop-card");
// Binds flop-card to a FlopCardSelector, the two-argument selector defined further down.
flopCardVar.bindRoot(new FlopCardSelector());
// The single arglist matches FlopCardSelector.invoke(handsCards, universalCards) and its HasArity,
// which allows exactly two arguments.
flopCardVar.setMeta( (APersistentMap)RT.mapUniqueKeys( (keyword.intern((string)null, "arglists")) , (PersistentList.create((IList)new object[]{(APersistentVector)RT.vector(new object[]{Symbol.intern((string)null, "hands-cards"), Symbol.intern((string)null, "universal-cards")})})) , (keyword.intern((string)null, "doc")) , ("翻牌,不取王和万能牌，简单处理为在第一个位置玩家手牌里取一张牌,取中间位置的一张") , (keyword.intern((string)null, "source-span")) , (APersistentMap)RT.mapUniqueKeys( (keyword.intern((string)null, "start-line")) , (210) , (keyword.intern((string)null, "start-column")) , (2) , (keyword.intern((string)null, "end-line")) , (216) , (keyword.intern((string)null, "end-column")) , (44) ) , (keyword.intern((string)null, "column")) , (2) , (keyword.intern((string)null, "line")) , (210) , (keyword.intern((string)null, "file")) , ("/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/gd-master/src/nornerio/gd.cljc") ));

		}
	}

	public static class gd_expr_9
	{
		/// <summary>
		/// This eval has an empty body, so calling it changes nothing.
		/// </summary>
		public static void eval()
		{

		}
	}

	public static class gd_expr_6
	{
		public static void eval()
		{
// Both factory vars are first interned with only :declared and :file; the setMeta calls on the
// same vars further down replace this map entirely, so :declared is gone once eval returns.
var declaredFactoryVar = RT.var("nornerio.gd", "->GdGameState");
declaredFactoryVar.setMeta( (APersistentMap)RT.mapUniqueKeys( (keyword.intern((string)null, "declared")) , Constants.True , (keyword.intern((string)null, "file")) , ("/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/gd-master/src/nornerio/gd.cljc") ));
var declaredMapFactoryVar = RT.var("nornerio.gd", "map->GdGameState");
declaredMapFactoryVar.setMeta( (APersistentMap)RT.mapUniqueKeys( (keyword.intern((string)null, "declared")) , Constants.True , (keyword.intern((string)null, "file")) , ("/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/gd-master/src/nornerio/gd.cljc") ));
// The Type value goes into a local that nothing reads afterwards.
Type _ = typeof( nornerio.gd.GdGameState );

			// importClass works on whatever namespace Compiler.CurrentNamespace is when eval runs,
			// which is not necessarily nornerio.gd.
			Compiler.CurrentNamespace.importClass( typeof( nornerio.gd.GdGameState ));

// RT.var returns the same var interned at the top of this method, because a namespace holds one
// var per name.
var positionalFactoryVar = RT.var("nornerio.gd", "->GdGameState");
// The positional factory takes rules, players, on-turn, next-acts, end? and extension in that
// order, and GameStateFactory passes them straight to the GdGameState constructor.
positionalFactoryVar.bindRoot(new GameStateFactory());
positionalFactoryVar.setMeta( (APersistentMap)RT.mapUniqueKeys( (keyword.intern((string)null, "arglists")) , (PersistentList.create((IList)new object[]{(APersistentVector)RT.vector(new object[]{Symbol.intern((string)null, "rules"), Symbol.intern((string)null, "players"), Symbol.intern((string)null, "on-turn"), Symbol.intern((string)null, "next-acts"), Symbol.intern((string)null, "end?"), Symbol.intern((string)null, "extension")})})) , (keyword.intern((string)null, "doc")) , ("Positional factory function for class nornerio.gd.GdGameState.") , (keyword.intern((string)null, "file")) , ("/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/gd-master/src/nornerio/gd.cljc") ));

var mapFactoryVar = RT.var("nornerio.gd", "map->GdGameState");
// map->GdGameState accepts one map-like argument; GameStateMapFactory turns anything that is not
// already a map into one before building the record.
mapFactoryVar.bindRoot(new GameStateMapFactory());
mapFactoryVar.setMeta( (APersistentMap)RT.mapUniqueKeys( (keyword.intern((string)null, "arglists")) , (PersistentList.create((IList)new object[]{(APersistentVector)RT.vector(new object[]{Symbol.intern((string)null, "m__23527__auto__")})})) , (keyword.intern((string)null, "doc")) , ("Factory function for class nornerio.gd.GdGameState, taking a map of keywords to field values.") , (keyword.intern((string)null, "file")) , ("/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/gd-master/src/nornerio/gd.cljc") ));
_ = typeof( nornerio.gd.GdGameState );

		}
	}
}



/// <summary>
/// Fast field lookup for OnTurn: get compares, by reference identity, the class that
/// GdGameState.ClassFn reports for the target with the gclass captured when the thunk was made.
/// </summary>
public sealed class FirstSlotLookupThunk : IObj, ILookupThunk
{
	/// <summary>
	/// gclass is fixed at construction; metadata is assigned only by the two-argument constructor
	/// and stays null otherwise.
	/// </summary>
	readonly object gclass ;IPersistentMap metadata ;public FirstSlotLookupThunk ( Object gclass ) 
	{
		this .gclass =  gclass;
		}public FirstSlotLookupThunk ( IPersistentMap metadata , Object gclass ) : this( gclass) 
	{
		this .metadata =  metadata;
		}public object get ( Object target ) 
	{
		// On a match the target is cast and OnTurn is read directly; on a mismatch the thunk
		// returns itself, which under Clojure's lookup-thunk protocol tells the caller the fast
		// path failed and the lookup must be resolved again. A thunk built for GdGameState and
		// given a plain map therefore returns the thunk, not null. ClassFn's root is read on every
		// call.
		return (( Util.identical(((IFn)(Object)(((Var)nornerio.gd.GdGameState.ClassFn).getRawRoot()) ).invoke( target ), gclass ) ) ?  ((GdGameState) target) .OnTurn :  this );
	}public IObj withMeta ( IPersistentMap meta ) 
	{
		// Returns a new thunk that shares gclass, leaving this one and its metadata untouched.
		return new FirstSlotLookupThunk( meta , gclass) ;
	}public IPersistentMap meta ( ) 
	{
		return this .metadata;
	}
	}



/// <summary>
/// Same check as the OnTurn thunk, but a match reads the extension field.
/// </summary>
public sealed class ExtensionLookupThunk : IObj, ILookupThunk
{
	readonly object gclass ;IPersistentMap metadata ;public ExtensionLookupThunk ( Object gclass ) 
	{
		this .gclass =  gclass;
		}public ExtensionLookupThunk ( IPersistentMap metadata , Object gclass ) : this( gclass) 
	{
		this .metadata =  metadata;
		}public object get ( Object target ) 
	{
		// A mismatch returns this thunk, so the caller has to look the value up again.
		return (( Util.identical(((IFn)(Object)(((Var)nornerio.gd.GdGameState.ClassFn).getRawRoot()) ).invoke( target ), gclass ) ) ?  ((GdGameState) target) .extension :  this );
	}public IObj withMeta ( IPersistentMap meta ) 
	{
		return new ExtensionLookupThunk( meta , gclass) ;
	}public IPersistentMap meta ( ) 
	{
		return this .metadata;
	}
	}



/// <summary>
/// Same check as the other thunks; a match reads EndFlag.
/// </summary>
public sealed class SecondSlotLookupThunk : IObj, ILookupThunk
{
	readonly object gclass ;IPersistentMap metadata ;public SecondSlotLookupThunk ( Object gclass ) 
	{
		this .gclass =  gclass;
		}public SecondSlotLookupThunk ( IPersistentMap metadata , Object gclass ) : this( gclass) 
	{
		this .metadata =  metadata;
		}public object get ( Object target ) 
	{
		return (( Util.identical(((IFn)(Object)(((Var)nornerio.gd.GdGameState.ClassFn).getRawRoot()) ).invoke( target ), gclass ) ) ?  ((GdGameState) target) .EndFlag :  this );
	}public IObj withMeta ( IPersistentMap meta ) 
	{
		return new SecondSlotLookupThunk( meta , gclass) ;
	}public IPersistentMap meta ( ) 
	{
		return this .metadata;
	}
	}



/// <summary>
/// Same check as the other thunks; a match reads players.
/// </summary>
public sealed class PlayersLookupThunk : IObj, ILookupThunk
{
	readonly object gclass ;IPersistentMap metadata ;public PlayersLookupThunk ( Object gclass ) 
	{
		this .gclass =  gclass;
		}public PlayersLookupThunk ( IPersistentMap metadata , Object gclass ) : this( gclass) 
	{
		this .metadata =  metadata;
		}public object get ( Object target ) 
	{
		return (( Util.identical(((IFn)(Object)(((Var)nornerio.gd.GdGameState.ClassFn).getRawRoot()) ).invoke( target ), gclass ) ) ?  ((GdGameState) target) .players :  this );
	}public IObj withMeta ( IPersistentMap meta ) 
	{
		return new PlayersLookupThunk( meta , gclass) ;
	}public IPersistentMap meta ( ) 
	{
		return this .metadata;
	}
	}



/// <summary>
/// Same check as the other thunks; a match reads NextActs.
/// </summary>
public sealed class ThirdSlotLookupThunk : IObj, ILookupThunk
{
	readonly object gclass ;IPersistentMap metadata ;public ThirdSlotLookupThunk ( Object gclass ) 
	{
		this .gclass =  gclass;
		}public ThirdSlotLookupThunk ( IPersistentMap metadata , Object gclass ) : this( gclass) 
	{
		this .metadata =  metadata;
		}public object get ( Object target ) 
	{
		return (( Util.identical(((IFn)(Object)(((Var)nornerio.gd.GdGameState.ClassFn).getRawRoot()) ).invoke( target ), gclass ) ) ?  ((GdGameState) target) .NextActs :  this );
	}public IObj withMeta ( IPersistentMap meta ) 
	{
		return new ThirdSlotLookupThunk( meta , gclass) ;
	}public IPersistentMap meta ( ) 
	{
		return this .metadata;
	}
	}



/// <summary>
/// Same check as the other thunks; a match reads rules.
/// </summary>
public sealed class RulesLookupThunk : IObj, ILookupThunk
{
	readonly object gclass ;IPersistentMap metadata ;public RulesLookupThunk ( Object gclass ) 
	{
		this .gclass =  gclass;
		}public RulesLookupThunk ( IPersistentMap metadata , Object gclass ) : this( gclass) 
	{
		this .metadata =  metadata;
		}public object get ( Object target ) 
	{
		return (( Util.identical(((IFn)(Object)(((Var)nornerio.gd.GdGameState.ClassFn).getRawRoot()) ).invoke( target ), gclass ) ) ?  ((GdGameState) target) .rules :  this );
	}public IObj withMeta ( IPersistentMap meta ) 
	{
		return new RulesLookupThunk( meta , gclass) ;
	}public IPersistentMap meta ( ) 
	{
		return this .metadata;
	}
	}



/// <summary>
/// (empty? (:cards target)): a target with no :cards entry, or a null target, yields nil, and
/// empty? of nil is true.
/// </summary>
public class NoCardsPredicate : AFunction
{
	internal static Keyword cardsKeyword;
	internal static Var emptyVar;

	static NoCardsPredicate()
	{
		cardsKeyword = Keyword.intern((string)null, "cards");
		emptyVar = RT.var("clojure.core", "empty?");
	}

	public NoCardsPredicate()
	{
	}

	public override object invoke( object target )
	{
		// The root of empty? is read on every call, so rebinding clojure.core/empty? changes the
		// result.
		return ((IFn)emptyVar.getRawRoot()).invoke((object)((IFn)(object)cardsKeyword).invoke(target));
	}

	/// <summary>
	/// Accepts exactly one argument.
	/// </summary>
	public override bool HasArity( int arglistCount )
	{
		if (arglistCount != 1)
		{
			return false;
		}
		return true;
	}

}


/// <summary>
/// (= :play (:act target)); a missing :act gives nil, which is never equal to :play.
/// </summary>
public class IsPlayActPredicate : AFunction
{
	internal static Keyword actKeyword;
	internal static Keyword playKeyword;
	internal static Var equalsVar;

	static IsPlayActPredicate()
	{
		actKeyword = Keyword.intern((string)null, "act");
		playKeyword = Keyword.intern((string)null, "play");
		equalsVar = RT.var("clojure.core", "=");
	}

	public IsPlayActPredicate()
	{
	}

	public override object invoke( object target )
	{
		return ((IFn)equalsVar.getRawRoot()).invoke((object)playKeyword, (object)((IFn)(object)actKeyword).invoke(target));
	}

	public override bool HasArity( int arglistCount )
	{
		if (arglistCount != 1)
		{
			return false;
		}
		return true;
	}

}



/// <summary>
/// Returns trueValue or its negation, depending on what flagMap holds for the target.
/// </summary>
public class ConditionalNegate : AFunction
{
	internal static Var negateVar;

	/// <summary>
	/// Looked up with the target as the key through RT.get, so a map, a set or nil all work; nil
	/// gives nil for every key.
	/// </summary>
	internal object flagMap;

	internal object trueValue;

	static ConditionalNegate()
	{
		negateVar = RT.var("clojure.core", "-");
	}

	public ConditionalNegate()
	{
	}

	public override object invoke( object target )
	{
		object flag = RT.get(flagMap, target);
		// With trueValue 5, a truthy flag gives 5, while a false or missing flag gives (- 5), that
		// is -5; on that path a non-numeric trueValue makes clojure.core/- throw.
		return ((flag is bool) ? ((bool)flag) : (flag != null)) ? trueValue : ((IFn)negateVar.getRawRoot()).invoke(trueValue);
	}

	public override bool HasArity( int arglistCount )
	{
		if (arglistCount != 1)
		{
			return false;
		}
		return true;
	}

}


/// <summary>
/// Builds one map per position with :round-role, :win-order and :finish-order.
/// </summary>
public class RoundRoleMapBuilder : AFunction
{
	internal static Keyword winnerKeyword;
	internal static Keyword loserKeyword;
	internal static Keyword winOrderKeyword;
	internal static Keyword finishOrderKeyword;
	internal static Keyword roundRoleKeyword;
	internal static Var nthVar;

	internal object roleTest;

	/// <summary>
	/// Indexed by pos through nth to produce :finish-order.
	/// </summary>
	internal object orderedCards;

	static RoundRoleMapBuilder()
	{
		winnerKeyword = Keyword.intern((string)null, "winner");
		loserKeyword = Keyword.intern((string)null, "loser");
		winOrderKeyword = Keyword.intern((string)null, "win-order");
		finishOrderKeyword = Keyword.intern((string)null, "finish-order");
		roundRoleKeyword = Keyword.intern((string)null, "round-role");
		nthVar = RT.var("clojure.core", "nth");
	}

	public RoundRoleMapBuilder()
	{
	}

	public APersistentMap invokeTyped( object pos )
	{
		object isWinner = ((IFn)roleTest).invoke(pos);
		// roleTest is called twice with the same pos; the first result picks the role and the
		// second the win order.
		object isFirst = ((IFn)roleTest).invoke(pos);
		// Example: a truthy result gives :winner and 0L, a falsy one gives :loser and 1L. nth
		// throws when orderedCards is a collection with no element at pos.
		return (APersistentMap)(object)RT.mapUniqueKeys((object)roundRoleKeyword, (object)(((isWinner is bool) ? ((bool)isWinner) : (isWinner != null)) ? winnerKeyword : loserKeyword), (object)winOrderKeyword, (object)(((isFirst is bool) ? ((bool)isFirst) : (isFirst != null)) ? 0L : 1L), (object)finishOrderKeyword, ((IFn)nthVar.getRawRoot()).invoke(orderedCards, pos));
	}

	public override object invoke( object pos )
	{
		return invokeTyped( pos );
	}

	public override bool HasArity( int arglistCount )
	{
		if (arglistCount != 1)
		{
			return false;
		}
		return true;
	}

}


/// <summary>
/// Returns the set of double-down actions open for a position, depending on the round result.
/// </summary>
public class DoubleDownActionSet : AFunction
{
	internal static Keyword doubleDownLoseKeyword;
	internal static Keyword doubleDownKeyword;
	internal static Keyword doubleDownTestKeyword;

	/// <summary>
	/// Read with the :double-down? keyword; nil or a missing key counts as false.
	/// </summary>
	internal object result;

	/// <summary>
	/// Called with pos only when the result says double-down is in play.
	/// </summary>
	internal object doubleDownTest;

	static DoubleDownActionSet()
	{
		doubleDownLoseKeyword = Keyword.intern((string)null, "double-down-lose");
		doubleDownKeyword = Keyword.intern((string)null, "double-down");
		doubleDownTestKeyword = Keyword.intern((string)null, "double-down?");
	}

	public DoubleDownActionSet()
	{
	}

	public APersistentSet invokeTyped( object pos )
	{
		object isDoubleDown = ((IFn)(object)doubleDownTestKeyword).invoke(result);
		APersistentSet actions;
		// Without the :double-down? flag the answer is the empty set and doubleDownTest is never
		// called.
		if (!((isDoubleDown is bool) ? ((bool)isDoubleDown) : (isDoubleDown != null))) {
			actions = (APersistentSet)(object)PersistentHashSet.EMPTY;
		} else {
			object passed = ((IFn)doubleDownTest).invoke(pos);
			// With the flag set, a passing test gives #{:double-down} and a failing one gives
			// #{:double-down-lose}.
			actions = ((passed is bool) ? ((bool)passed) : (passed != null)) ? (APersistentSet)(object)RT.set(new object[]{doubleDownKeyword}) : (APersistentSet)(object)RT.set(new object[]{doubleDownLoseKeyword});
		}
		return actions;
	}

	public override object invoke( object pos )
	{
		return invokeTyped( pos );
	}

	public override bool HasArity( int arglistCount )
	{
		if (arglistCount != 1)
		{
			return false;
		}
		return true;
	}

}


/// <summary>
/// Keeps a card when knownCards knows it and otherwise replaces it with unknown-card of that card.
/// </summary>
public class CardOrUnknown : AFunction
{
	internal static Var unknownCardVar;

	/// <summary>
	/// Looked up with the card as the key through RT.get, so a set, a map or nil works; with nil
	/// every card is replaced.
	/// </summary>
	internal object knownCards;

	static CardOrUnknown()
	{
		unknownCardVar = RT.var("norsavel.poker-utils.card", "unknown-card");
	}

	public CardOrUnknown()
	{
	}

	public override object invoke( object card )
	{
		object known = RT.get(knownCards, card);
		// Example: with knownCards #{c1}, card c1 comes back as is, and any other card c2 becomes
		// (unknown-card c2).
		return ((known is bool) ? ((bool)known) : (known != null)) ? card : ((IFn)unknownCardVar.getRawRoot()).invoke(card);
	}

	public override bool HasArity( int arglistCount )
	{
		if (arglistCount != 1)
		{
			return false;
		}
		return true;
	}

}


/// <summary>
/// Shuffles a collection, then maps each shuffled element through targetVector.
/// </summary>
public class ShuffledMapper : AFunction
{
	internal static Var mapVectorVar;
	internal static Var shuffleVar;

	/// <summary>
	/// Called as a function on each element by mapv; a vector here uses each element as an index.
	/// </summary>
	internal IObj targetVector;

	static ShuffledMapper()
	{
		mapVectorVar = RT.var("clojure.core", "mapv");
		shuffleVar = RT.var("clojure.core", "shuffle");
	}

	public ShuffledMapper()
	{
	}

	public override object invoke( object target )
	{
		// shuffle gives a new random order, so the output differs between calls. Example:
		// targetVector [:a :b :c] and target [0 1 2] shuffled to [2 0 1] give [:c :a :b].
		return ((IFn)mapVectorVar.getRawRoot()).invoke((object)targetVector, (object)((IFn)shuffleVar.getRawRoot()).invoke(target));
	}

	public override bool HasArity( int arglistCount )
	{
		if (arglistCount != 1)
		{
			return false;
		}
		return true;
	}

}


/// <summary>
/// Two-argument function over a position and a player that scrambles the cards of every player
/// except the one at pos.
/// </summary>
public class UpdatePlayerCards : AFunction
{
	internal static Keyword cardsKeyword;
	internal static Var mapVectorVar;
	internal static Var updateVar;
	internal static Var equalsVar;
	internal static Var shuffleVar;

	/// <summary>
	/// The position whose player is returned unchanged.
	/// </summary>
	internal object pos;

	/// <summary>
	/// Handed to each new ShuffledMapper as its targetVector.
	/// </summary>
	internal IObj cardMapMeta;

	static UpdatePlayerCards()
	{
		cardsKeyword = Keyword.intern((string)null, "cards");
		mapVectorVar = RT.var("clojure.core", "mapv");
		updateVar = RT.var("clojure.core", "update");
		equalsVar = RT.var("clojure.core", "=");
		shuffleVar = RT.var("clojure.core", "shuffle");
	}

	public UpdatePlayerCards()
	{
	}

	public override object invoke( object target, object player )
	{
		object samePos = ((IFn)equalsVar.getRawRoot()).invoke(pos, target);
		// Example: with pos 0, a call with 0 returns the player as is, while a call with 2 returns
		// the player with :cards shuffled and mapped through cardMapMeta. A fresh ShuffledMapper
		// is made on every non-matching call.
		return ((samePos is bool) ? ((bool)samePos) : (samePos != null)) ? player : ((IFn)updateVar.getRawRoot()).invoke(player, (object)cardsKeyword, (object)new ShuffledMapper { targetVector = cardMapMeta});
	}

	public override bool HasArity( int arglistCount )
	{
		// Accepts exactly two arguments, the position and the player.
		if (arglistCount != 2)
		{
			return false;
		}
		return true;
	}

}


public class MapToUnknownCards : AFunction
{
	internal static Var mapVectorVar;
	internal static Var unknownCardVar;

	static MapToUnknownCards()
	{
		mapVectorVar = RT.var("clojure.core", "mapv");
		unknownCardVar = RT.var("norsavel.poker-utils.card", "unknown-card");
	}

	public MapToUnknownCards()
	{
	}

	public override object invoke( object target )
	{
		// (mapv unknown-card target): the result is a vector as long as target, and the root of
		// unknown-card is read on every call.
		return ((IFn)mapVectorVar.getRawRoot()).invoke(unknownCardVar.getRawRoot(), target);
	}

	public override bool HasArity( int arglistCount )
	{
		if (arglistCount != 1)
		{
			return false;
		}
		return true;
	}

}


/// <summary>
/// Counts the cards under :cards; RT.count of nil is 0, so a target without cards gives 0.
/// </summary>
public class CardCount : AFunction, Magic.Function<int, object>
{
	internal static Keyword cardsKeyword;
	internal static Var countVar;

	static CardCount()
	{
		cardsKeyword = Keyword.intern((string)null, "cards");
		countVar = RT.var("clojure.core", "count");
	}

	public CardCount()
	{
	}

	public int invokeTyped( object target )
	{
		return RT.count(((IFn)(object)cardsKeyword).invoke(target));
	}

	public override object invoke( object target )
	{
		// The untyped entry boxes the int from invokeTyped.
		return (object)invokeTyped( target );
	}

	public override bool HasArity( int arglistCount )
	{
		if (arglistCount != 1)
		{
			return false;
		}
		return true;
	}

}


/// <summary>
/// Positional constructor wrapper for GdGameState.
/// </summary>
public class GameStateFactory : AFunction, Magic.Function<GdGameState, object, object, object, object, object, object>
{
	public GameStateFactory()
	{
	}

	public GdGameState invokeTyped( object rules, object players, object onTurn, object nextActs, object endFlag, object extension )
	{
		// The arguments go to the constructor in the same order they arrive, so callers must
		// follow the arglist order.
		return new GdGameState(rules, players, onTurn, nextActs, endFlag, extension);
	}

	public override object invoke( object rules, object players, object onTurn, object nextActs, object endFlag, object extension )
	{
		return invokeTyped( rules, players, onTurn, nextActs, endFlag, extension);
	}

	public override bool HasArity( int arglistCount )
	{
		// Accepts exactly six arguments.
		if (arglistCount != 6)
		{
			return false;
		}
		return true;
	}

}


public class GameStateMapFactory : AFunction, Magic.Function<GdGameState, object>
{
	internal static Var intoVar;
	internal static Var isInstanceVar;

	static GameStateMapFactory()
	{
		intoVar = RT.var("clojure.core", "into");
		isInstanceVar = RT.var("clojure.core", "instance?");
	}

	public GameStateMapFactory()
	{
	}

	public GdGameState invokeTyped( object fieldMap )
	{
		// A value that already implements MapEquivalence passes through unchanged; anything else,
		// such as a sequence of key/value pairs or nil, is poured into an empty map with into, so
		// nil becomes an empty map. The cast then requires an IPersistentMap.
		IPersistentMap m = (IPersistentMap)((!(fieldMap is MapEquivalence)) ? ((IFn)intoVar.getRawRoot()).invoke(PersistentArrayMap.EMPTY, fieldMap) : fieldMap);
		// The normalised map is handed to GdGameState.create, which builds the record.
		return GdGameState.create(m);
	}

	public override object invoke( object fieldMap )
	{
		return invokeTyped( fieldMap);
	}

	public override bool HasArity( int arglistCount )
	{
		if (arglistCount != 1)
		{
			return false;
		}
		return true;
	}

}


/// <summary>
/// Checks a condition and throws an ex-info built from a message and a data map when it fails.
/// </summary>
public class AssertExFunction : AFunction
{
	internal static Var exInfoVar;

	static AssertExFunction()
	{
		exInfoVar = RT.var("clojure.core", "ex-info");
	}

	public AssertExFunction()
	{
	}

	public override object invoke( object condition, object exData )
	{
		// The two-argument form supplies a default message and otherwise acts like the
		// three-argument form.
		return invoke( condition, exData, "Can not meet condition");
	}
	public override object invoke( object condition, object exData, object msg )
	{
		object met = condition;
		if (!((met is bool) ? ((bool)met) : (met != null))) {
			// Example: a condition of false or nil with data {:k 1} throws an exception carrying
			// msg and {:k 1}; any other condition value returns null.
			throw (Exception)((IFn)exInfoVar.getRawRoot()).invoke(msg, exData);
		}
		return null;
	}

	public override bool HasArity( int arglistCount )
	{
		// Accepts two or three arguments, matching the two overloads.
		if (arglistCount != 2 && arglistCount != 3)
		{
			return false;
		}
		return true;
	}

}


/// <summary>
/// Chooses one card from the first hand.
/// </summary>
public class FlopCardSelector : AFunction
{
	internal static Keyword suitKeyword;
	internal static Keyword jokerSuitValue;
	internal static Var nthVar;
	internal static Var firstVar;
	internal static Var intCastVar;
	internal static Var notVar;
	internal static Var divideVar;
	internal static Var filterVar;
	internal static Var countVar;
	internal static Var notEqualsVar;

	static FlopCardSelector()
	{
		suitKeyword = Keyword.intern((string)null, "suit");
		jokerSuitValue = Keyword.intern((string)null, "j");
		nthVar = RT.var("clojure.core", "nth");
		firstVar = RT.var("clojure.core", "first");
		intCastVar = RT.var("clojure.core", "int");
		notVar = RT.var("clojure.core", "not");
		divideVar = RT.var("clojure.core", "/");
		filterVar = RT.var("clojure.core", "filter");
		countVar = RT.var("clojure.core", "count");
		notEqualsVar = RT.var("clojure.core", "not=");
	}

	public FlopCardSelector()
	{
	}

	public override object invoke( object handsCards, object universalCards )
	{
		// Takes (first handsCards), drops every card for which universalCards returns truthy
		// (universalCards is used as a predicate, a set for example), then drops jokers. The
		// filters are lazy, so the predicates run only when candidates is counted.
		object candidates = ((IFn)filterVar.getRawRoot()).invoke((object)new NotJokerPredicate(), (object)((IFn)filterVar.getRawRoot()).invoke((object)new NegatedPredicate { predicate = universalCards}, (object)((IFn)firstVar.getRawRoot()).invoke(handsCards)));
		// The index is half the candidate count, truncated to an int. Example: 7 candidates give
		// 7/2, so index 3; 8 give index 4. With no candidates the index is 0 and nth on the empty
		// sequence throws.
		return ((IFn)nthVar.getRawRoot()).invoke(candidates, (object)RT.uncheckedIntCast((object)((IFn)divideVar.getRawRoot()).invoke((object)RT.count(candidates), (object)2L)));
	}

	public override bool HasArity( int arglistCount )
	{
		if (arglistCount != 2)
		{
			return false;
		}
		return true;
	}

}


/// <summary>
/// Keeps a card unless its :suit is :j; a card without :suit gives nil, which differs from :j, so
/// the card is kept.
/// </summary>
public class NotJokerPredicate : AFunction, Magic.Function<bool, object>
{
	internal static Keyword suitKeyword;
	internal static Keyword jokerSuitValue;
	internal static Var notEqualsVar;

	static NotJokerPredicate()
	{
		suitKeyword = Keyword.intern((string)null, "suit");
		jokerSuitValue = Keyword.intern((string)null, "j");
		notEqualsVar = RT.var("clojure.core", "not=");
	}

	public NotJokerPredicate()
	{
	}

	public bool invokeTyped( object target )
	{
		object notJoker = ((IFn)notEqualsVar.getRawRoot()).invoke((object)jokerSuitValue, (object)((IFn)(object)suitKeyword).invoke(target));
		return (notJoker is bool) ? ((bool)notJoker) : (notJoker != null);
	}

	public override object invoke( object target )
	{
		// The untyped entry returns the boxed Constants.True or Constants.False.
		return invokeTyped( target ) ? (object)Constants.True : (object)Constants.False;
	}

	public override bool HasArity( int arglistCount )
	{
		if (arglistCount != 1)
		{
			return false;
		}
		return true;
	}

}


/// <summary>
/// Complement of the wrapped predicate: truthy results become false, and nil or false become true.
/// </summary>
public class NegatedPredicate : AFunction, Magic.Function<bool, object>
{
	internal static Var notVar;

	/// <summary>
	/// Any IFn; FlopCardSelector puts universalCards here.
	/// </summary>
	internal object predicate;

	static NegatedPredicate()
	{
		notVar = RT.var("clojure.core", "not");
	}

	public NegatedPredicate()
	{
	}

	public bool invokeTyped( object target )
	{
		object matched = ((IFn)predicate).invoke(target);
		return !((matched is bool) ? ((bool)matched) : (matched != null));
	}

	public override object invoke( object target )
	{
		return invokeTyped( target ) ? (object)Constants.True : (object)Constants.False;
	}

	public override bool HasArity( int arglistCount )
	{
		if (arglistCount != 1)
		{
			return false;
		}
		return true;
	}
}
/// <summary>
/// Pairs a card with the point value of that card scored on its own as a :single combination.
/// </summary>
public class SingleCardStrength : AFunction
	{
		internal static Keyword singleKeyword;
		internal static Keyword pointKeyword;
		internal static Var cardsStrengthVar;

		/// <summary>
		/// Passed as the third argument to nornerio.gd.combination/cards-strength.
		/// </summary>
		internal object comboContext;

		static SingleCardStrength()
		{
			singleKeyword = Keyword.intern((string)null, "single");
			pointKeyword = Keyword.intern((string)null, "point");
			cardsStrengthVar = RT.var("nornerio.gd.combination", "cards-strength");
		}

		public SingleCardStrength()
		{
		}

		public APersistentVector invokeTyped( object card )
		{
			// Example: for card c the result is [c p], where p is the :point entry of
			// (cards-strength :single [c] comboContext), or nil if that entry is missing.
			return (APersistentVector)(object)RT.vector(new object[]{card, ((IFn)(object)pointKeyword).invoke(((IFn)cardsStrengthVar.getRawRoot()).invoke(singleKeyword, (object)RT.vector(new object[]{card}), comboContext))});
		}

		public override object invoke( object card )
		{
			return invokeTyped( card );
		}

		public override bool HasArity( int arglistCount )
		{
			if (arglistCount != 1)
			{
				return false;
			}
			return true;
		}

	}


	/// <summary>
	/// Same complement logic as NegatedPredicate: it calls predicate on the target and inverts the
	/// Clojure truthiness of the result.
	/// </summary>
	public class NegatedFieldPredicate : AFunction, Magic.Function<bool, object>
	{
		internal static Var notVar;

		internal object predicate;

		static NegatedFieldPredicate()
		{
			notVar = RT.var("clojure.core", "not");
		}

		public NegatedFieldPredicate()
		{
		}

		public bool invokeTyped( object target )
		{
			object matched = ((IFn)predicate).invoke(target);
			// Only nil or false from predicate make this return true.
			return !((matched is bool) ? ((bool)matched) : (matched != null));
		}

		public override object invoke( object target )
		{
			return invokeTyped( target ) ? (object)Constants.True : (object)Constants.False;
		}

		public override bool HasArity( int arglistCount )
		{
			if (arglistCount != 1)
			{
				return false;
			}
			return true;
		}

	}

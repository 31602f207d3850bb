/*
 * Defines, through the Clojure runtime, the big-two functions that list a player's possible plays,
 * a player's possible moves and the plays a set of cards allows, plus the spec that describes
 * possible-plays. Each function class extends AFunction. A static Bind method installs each
 * function as the root of a norsavel.big-two var and sets its arglists and doc metadata. The
 * classes reach one another only through vars: possible-moves looks up possible-plays, which looks
 * up possible-plays-combi, and the plays-from mapper looks up plays-from, so each var must be
 * bound before its caller runs. Results are Clojure vectors built with mapv, and each play becomes
 * a vector of cards.
 */
using clojure.lang;
using Magic;
using System;

namespace norsavel
{
	/// <summary>
	/// Builds and registers the possible-plays spec; holds no state.
	/// </summary>
	public static class big_two_expr_16
	{
		/// <summary>
		/// Returns the quoted form (valid-pos-lower-than-players? (-&gt; arg :state :players)
		/// (-&gt; arg :pos)). It is data used as a spec description and is not evaluated here.
		/// </summary>
		private static object ValidPosForm(object arg)
		{
			return PersistentList.create(new object[] { Symbol.intern("norsavel.big-two.specs.validation", "valid-pos-lower-than-players?"), PersistentList.create(new object[] { Symbol.intern("clojure.core", "->"), arg, Keyword.intern(null, "state"), Keyword.intern(null, "players") }), PersistentList.create(new object[] { Symbol.intern("clojure.core", "->"), arg, Keyword.intern(null, "pos") }) });
		}

		/// <summary>
		/// Returns the quoted return check, which relates the players in the call's :args :state
		/// and the :args :pos to the :ret value.
		/// </summary>
		private static object CardsAccurateForm(object arg)
		{
			return PersistentList.create(new object[] { Symbol.intern("norsavel.big-two.specs.validation", "possible-plays-cards-accurate?"), PersistentList.create(new object[] { Symbol.intern("clojure.core", "->"), arg, Keyword.intern(null, "args"), Keyword.intern(null, "state"), Keyword.intern(null, "players") }), PersistentList.create(new object[] { Symbol.intern("clojure.core", "->"), arg, Keyword.intern(null, "args"), Keyword.intern(null, "pos") }), PersistentList.create(new object[] { Symbol.intern("clojure.core", "->"), arg, Keyword.intern(null, "ret") }) });
		}

		/// <summary>
		/// Registers an fspec for norsavel.big-two/possible-plays by pairing each quoted form with
		/// a runtime spec object for args, ret and fn. The forms only describe the spec; checking
		/// runs through the objects passed beside them. The generator is read from the state-pos-cg
		/// var's root while this method runs, so that var must already be bound.
		/// </summary>
		public static void DefinePossiblePlaysSpec()
		{
			// Namespaced keys naming specs registered elsewhere; cat checks each positional
			// argument against the spec registered under its key.
			Keyword stateKey = Keyword.intern("norsavel.big-two.specs.registry", "state");
			Keyword posKey = Keyword.intern("norsavel.big-two.specs.registry", "pos");
			Keyword passKey = Keyword.intern("norsavel.big-two.specs.registry", "pass?");
			Keyword cardsKey = Keyword.intern("norsavel.big-two.specs.registry", "cards");
			// Argument symbols used only inside quoted fn* forms, shaped like the names the reader
			// gives #(...) literals.
			Symbol argsArg = Symbol.intern(null, "p1__34383#");
			Symbol fnArg = Symbol.intern(null, "p1__34384#");
			Symbol percent = Symbol.intern(null, "%");

			// Tags the three positional arguments :state, :pos and :pass?, so a conformed call
			// becomes a map with those keys.
			object catForm = PersistentList.create(new object[] { Symbol.intern("clojure.spec.alpha", "cat"), Keyword.intern(null, "state"), stateKey, Keyword.intern(null, "pos"), posKey, Keyword.intern(null, "pass?"), passKey });
			// Describes the args as (with-gen (and (cat ...) #(...)) (constantly state-pos-cg));
			// because and passes the conformed map on, the position check can read (-> % :state
			// :players).
			object argsForm = PersistentList.create(new object[] { Symbol.intern("clojure.spec.alpha", "with-gen"), PersistentList.create(new object[] { Symbol.intern("clojure.spec.alpha", "and"), catForm, PersistentList.create(new object[] { Symbol.intern(null, "fn*"), RT.vector(new object[] { argsArg }), ValidPosForm(argsArg) }) }), PersistentList.create(new object[] { Symbol.intern("clojure.core", "constantly"), Symbol.intern("norsavel.big-two.specs.generators", "state-pos-cg") }) });
			object retForm = PersistentList.create(new object[] { Symbol.intern("clojure.spec.alpha", "coll-of"), cardsKey });
			// The ret part is a collection of ::cards values, and the fn part ties args to ret
			// through possible-plays-cards-accurate?.
			object fspecForm = PersistentList.create(new object[] { Symbol.intern("clojure.spec.alpha", "fspec"), Keyword.intern(null, "args"), argsForm, Keyword.intern(null, "ret"), retForm, Keyword.intern(null, "fn"), PersistentList.create(new object[] { Symbol.intern(null, "fn*"), RT.vector(new object[] { fnArg }), CardsAccurateForm(fnArg) }) });
			// The forms paired with the runtime predicates use fn with %, unlike the fn* forms
			// inside fspecForm.
			object andFnForm = PersistentList.create(new object[] { Symbol.intern("clojure.core", "fn"), RT.vector(new object[] { percent }), ValidPosForm(percent) });
			object fnForm = PersistentList.create(new object[] { Symbol.intern("clojure.core", "fn"), RT.vector(new object[] { percent }), CardsAccurateForm(percent) });

			// and-spec-impl takes a vector of forms and a matching vector of preds in the same
			// order: first the cat-impl (tags, preds, forms), then the position validator, so cat
			// conforms before the validator runs. with-gen expects a function that returns a
			// generator, so the generator value is wrapped in constantly.
			object argsSpec = ((IFn)RT.var("clojure.spec.alpha", "spec-impl").getRawRoot()).invoke(argsForm, ((IFn)RT.var("clojure.spec.alpha", "with-gen").getRawRoot()).invoke(((IFn)RT.var("clojure.spec.alpha", "and-spec-impl").getRawRoot()).invoke(RT.vector(new object[] { catForm, andFnForm }), RT.vector(new object[] { ((IFn)RT.var("clojure.spec.alpha", "cat-impl").getRawRoot()).invoke(RT.vector(new object[] { Keyword.intern(null, "state"), Keyword.intern(null, "pos"), Keyword.intern(null, "pass?") }), RT.vector(new object[] { stateKey, posKey, passKey }), RT.vector(new object[] { stateKey, posKey, passKey })), new PosWithinPlayersValidator() }), null), ((IFn)RT.var("clojure.core", "constantly").getRawRoot()).invoke(RT.var("norsavel.big-two.specs.generators", "state-pos-cg").getRawRoot())), null, null);
			// every-impl with ::conform-all true conforms each element against ::cards; ::cpred
			// holds the collection predicate, and ::describe reuses retForm.
			object retSpec = ((IFn)RT.var("clojure.spec.alpha", "spec-impl").getRawRoot()).invoke(retForm, ((IFn)RT.var("clojure.spec.alpha", "every-impl").getRawRoot()).invoke(cardsKey, cardsKey, RT.mapUniqueKeys(new object[] { Keyword.intern("clojure.spec.alpha", "conform-all"), Constants.True, Keyword.intern("clojure.spec.alpha", "kind-form"), null, Keyword.intern("clojure.spec.alpha", "cpred"), new IsCollectionFunction(), Keyword.intern("clojure.spec.alpha", "describe"), retForm }), null), null, null);
			// The fspec passes this object a map of :args and :ret when the function is checked.
			object fnSpec = ((IFn)RT.var("clojure.spec.alpha", "spec-impl").getRawRoot()).invoke(fnForm, new PossiblePlaysCardsAccurateFunction(), null, null);

			((IFn)RT.var("clojure.spec.alpha", "def-impl").getRawRoot()).invoke(Symbol.intern("norsavel.big-two", "possible-plays"), fspecForm, ((IFn)RT.var("clojure.spec.alpha", "fspec-impl").getRawRoot()).invoke(argsSpec, argsForm, retSpec, retForm, fnSpec, fnForm, null));
		}
	}
}

/// <summary>
/// Implements possible-plays by reducing the combination records from possible-plays-combi to
/// vectors of cards, in the same order.
/// </summary>
public class PossiblePlaysFn : AFunction
{
	internal readonly static Keyword HandCardsKey;
	internal readonly static Var VecFn;
	internal readonly static Var MapvFn;
	internal readonly static Var MapFn;
	internal readonly static Var PossiblePlaysCombiFn;

	static PossiblePlaysFn()
	{
		HandCardsKey = Keyword.intern(null, "cards");
		VecFn = RT.var("clojure.core", "vec");
		MapvFn = RT.var("clojure.core", "mapv");
		MapFn = RT.var("clojure.core", "map");
		PossiblePlaysCombiFn = RT.var("norsavel.big-two", "possible-plays-combi");
	}

	public PossiblePlaysFn()
	{
	}

	/// <summary>
	/// The two-argument call passes pass? as true, so the pass play is included by default.
	/// </summary>
	public override object invoke(object state, object pos)
	{
		return ((IFn)this).invoke(state, pos, Constants.True);
	}

	public override object invoke(object state, object pos, object i)
	{
		// Each record from possible-plays-combi is read with :cards, a keyword called as a
		// function. vec makes each card list a vector, and mapv makes the outer result a vector.
		// Example: records whose :cards are (c1) and () give [[c1] []]. The var roots are read on
		// every call, so rebinding possible-plays-combi takes effect without rebuilding this
		// object.
		return ((IFn)(((IFn)RT.var("clojure.core", "mapv").getRawRoot()))).invoke(VecFn.getRawRoot(), (((IFn)(((IFn)RT.var("clojure.core", "map").getRawRoot()))).invoke(HandCardsKey, ((IFn)(((IFn)RT.var("norsavel.big-two", "possible-plays-combi").getRawRoot()))).invoke(state, pos, i))));
	}

	/// <summary>
	/// Accepts only the two- and three-argument calls named in the arglists.
	/// </summary>
	public override bool HasArity(int i)
	{
		if (i != 2 && i != 3)
		{
			return false;
		}
		return true;
	}
}
namespace norsavel
{
	public static class big_two_expr_17
	{
		/// <summary>
		/// Installs a new PossiblePlaysFn as the var root and replaces the var's metadata with
		/// arglists, doc and source position. The arglists name the optional third argument pass?.
		/// </summary>
		public static void BindPossiblePlays()
		{
			Var big_two_possible_plays = RT.var("norsavel.big-two", "possible-plays");
			big_two_possible_plays.bindRoot(new PossiblePlaysFn());
			big_two_possible_plays.setMeta(RT.mapUniqueKeys(new Object[] { Keyword.intern(null, "arglists"), PersistentList.create(new Object[] { RT.vector(new Object[] { Symbol.intern(null, "state"), Symbol.intern(null, "pos") }), RT.vector(new Object[] { Symbol.intern(null, "state"), Symbol.intern(null, "pos"), Symbol.intern(null, "pass?") }) }), Keyword.intern(null, "doc"), "Determines all the possible plays of a player.\n  Returns a sequence of [cards ...] representing all the possible plays given the:\n  - `state` of the game\n  - `pos` of the player.\n  - `pass?` a flag to include the pass play (empty-cards), default true.\n  The result is ordered by strength from high to low.", Keyword.intern(null, "source-span"), RT.mapUniqueKeys(new Object[] { Keyword.intern(null, "start-line"), 170, Keyword.intern(null, "start-column"), 2, Keyword.intern(null, "end-line"), 182, Keyword.intern(null, "end-column"), 22 }), Keyword.intern(null, "column"), 2, Keyword.intern(null, "line"), 170, Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/norsavel/big-two-master/src/norsavel/big_two.cljc" }));
		}
	}
}

/// <summary>
/// Closure built on each possible-moves call. act and pos are set right after construction and stay
/// fixed while it maps over the plays.
/// </summary>
public class MoveRecord : AFunction
{
	internal readonly static Keyword PosKey;
	internal readonly static Keyword ActKey;
	internal readonly static Keyword CardsKey;
	/// <summary>
	/// Null until set; a call made before then puts nil under :act or :pos.
	/// </summary>
	internal object act;
	internal object pos;

	static MoveRecord()
	{
		PosKey = Keyword.intern(null, "pos");
		ActKey = Keyword.intern(null, "act");
		CardsKey = Keyword.intern(null, "cards");
	}

	public MoveRecord()
	{
	}

	/// <summary>
	/// Builds a new map {:act act :pos pos :cards cards}; for example act :play, pos 1 and cards []
	/// give {:act :play :pos 1 :cards []}. The three keys differ, as mapUniqueKeys requires.
	/// </summary>
	public new APersistentMap invokeTyped(object cards)
	{
		return ((APersistentMap)(RT.mapUniqueKeys(new Object[] { ActKey, act, PosKey, pos, CardsKey, cards })));
	}

	/// <summary>
	/// The one-argument entry that mapv calls; it forwards to invokeTyped.
	/// </summary>
	public override object invoke(object cards)
	{
		return invokeTyped(((object)cards));
	}

	public override bool HasArity(int i)
	{
		if (i != 1)
		{
			return false;
		}
		return true;
	}
}

/// <summary>
/// Implements possible-moves, which returns one move map per possible play of the player at pos.
/// </summary>
public class PossibleMovesFn : AFunction
{
	internal readonly static Keyword StartLineKey;
	internal readonly static Keyword SourceSpanKey;
	internal readonly static Keyword EndColumnKey;
	internal readonly static Keyword MovePosKey;
	internal readonly static Keyword MoveActKey;
	internal readonly static Keyword ColumnKey;
	internal readonly static Keyword LineKey;
	internal readonly static Keyword MoveCardsKey;
	internal readonly static Keyword EndLineKey;
	internal readonly static Keyword StartColumnKey;
	internal readonly static Var NextActFn;
	internal readonly static Var PossiblePlaysFn;
	internal readonly static Var MovesMapvFn;

	static PossibleMovesFn()
	{
		StartLineKey = Keyword.intern(null, "start-line");
		SourceSpanKey = Keyword.intern(null, "source-span");
		EndColumnKey = Keyword.intern(null, "end-column");
		MovePosKey = Keyword.intern(null, "pos");
		MoveActKey = Keyword.intern(null, "act");
		ColumnKey = Keyword.intern(null, "column");
		LineKey = Keyword.intern(null, "line");
		MoveCardsKey = Keyword.intern(null, "cards");
		EndLineKey = Keyword.intern(null, "end-line");
		StartColumnKey = Keyword.intern(null, "start-column");
		NextActFn = RT.var("norsavel.big-two", "next-act");
		PossiblePlaysFn = RT.var("norsavel.big-two", "possible-plays");
		MovesMapvFn = RT.var("clojure.core", "mapv");
	}

	public PossibleMovesFn()
	{
	}

	public override object invoke(object state, object pos)
	{
		// next-act is computed once from state and shared by every move in the result.
		object act = ((IFn)(((IFn)RT.var("norsavel.big-two", "next-act").getRawRoot()))).invoke(state);
		IFn mapv = ((IFn)(((IFn)RT.var("clojure.core", "mapv").getRawRoot())));
		MoveRecord func = new MoveRecord();
		func.act = act;
		func.pos = pos;
		// The metadata only records the closure's source position. possible-plays is called with
		// two arguments, so the pass play is kept. Each play vector becomes one move map in the
		// same order, and an empty play list gives [].
		return mapv.invoke(((IObj)(((IObj)((IObj)func))).withMeta(RT.mapUniqueKeys(new Object[] { Keyword.intern(null, "line"), 192, Keyword.intern(null, "column"), 17, Keyword.intern(null, "source-span"), RT.mapUniqueKeys(new Object[] { Keyword.intern(null, "start-line"), 192, Keyword.intern(null, "start-column"), 17, Keyword.intern(null, "end-line"), 192, Keyword.intern(null, "end-column"), 61 }) }))), ((IFn)(((IFn)RT.var("norsavel.big-two", "possible-plays").getRawRoot()))).invoke(state, pos));
	}

	public override bool HasArity(int i)
	{
		if (i != 2)
		{
			return false;
		}
		return true;
	}
}
namespace norsavel
{
	public static class big_two_expr_18
	{
		/// <summary>
		/// Installs a new PossibleMovesFn as the var root and sets its arglists, doc and source
		/// metadata.
		/// </summary>
		public static void BindPossibleMoves()
		{
			Var big_two_possible_moves = RT.var("norsavel.big-two", "possible-moves");
			big_two_possible_moves.bindRoot(new PossibleMovesFn());
			big_two_possible_moves.setMeta(RT.mapUniqueKeys(new Object[] { Keyword.intern(null, "arglists"), PersistentList.create(new Object[] { RT.vector(new Object[] { Symbol.intern(null, "state"), Symbol.intern(null, "pos") }) }), Keyword.intern(null, "doc"), "Returns a sequence of move representing all the possible move. Such as [{:act :play :pos 1 :cards []} {:act :play :pos 1 :cards [{:suit d :num 3}]}].\n   Returns [] for a pass.\n   Returns nil if not turn of player.\n   The plays result is order by strength.", Keyword.intern(null, "source-span"), RT.mapUniqueKeys(new Object[] { Keyword.intern(null, "start-line"), 184, Keyword.intern(null, "start-column"), 2, Keyword.intern(null, "end-line"), 192, Keyword.intern(null, "end-column"), 65 }), Keyword.intern(null, "column"), 2, Keyword.intern(null, "line"), 184, Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/norsavel/big-two-master/src/norsavel/big_two.cljc" }));
		}
	}
}

/// <summary>
/// Implements plays-from, which returns every play the given cards allow, without regard to the
/// cards on the table.
/// </summary>
public class PlaysFromFn : AFunction
{
	internal readonly static Keyword RulesKey;
	internal readonly static Keyword PlaysCardsKey;
	internal readonly static Keyword TypesDefKey;
	internal readonly static Var PlaysVecFn;
	internal readonly static Var PlaysMapvFn;
	internal readonly static Var PlaysMapFn;
	internal readonly static Var CombiPossiblePlaysFn;
	internal readonly static Var BtCombinationFn;

	static PlaysFromFn()
	{
		RulesKey = Keyword.intern(null, "rules");
		PlaysCardsKey = Keyword.intern(null, "cards");
		TypesDefKey = Keyword.intern(null, "types-def");
		PlaysVecFn = RT.var("clojure.core", "vec");
		PlaysMapvFn = RT.var("clojure.core", "mapv");
		PlaysMapFn = RT.var("clojure.core", "map");
		CombiPossiblePlaysFn = RT.var("norsavel.big-two.combination", "possible-plays");
		BtCombinationFn = RT.var("norsavel.big-two.combination", "bt-combination");
	}

	public PlaysFromFn()
	{
	}

	public override object invoke(object state, object cards)
	{
		// Reads (:types-def (:rules state)); a missing :rules gives nil here rather than an error,
		// because a keyword called on nil returns nil.
		object typesDef = ((IFn)(((IFn)TypesDefKey))).invoke(((IFn)RulesKey).invoke(state));
		// combination/possible-plays receives the combination built from cards and, as its second
		// argument, one built from nil cards, so nothing from the table in state enters the
		// result. The plays are then reduced to their :cards and returned as a vector of vectors,
		// as in possible-plays.
		return ((IFn)(((IFn)RT.var("clojure.core", "mapv").getRawRoot()))).invoke(PlaysVecFn.getRawRoot(), (((IFn)(((IFn)RT.var("clojure.core", "map").getRawRoot()))).invoke(PlaysCardsKey, ((IFn)(((IFn)RT.var("norsavel.big-two.combination", "possible-plays").getRawRoot()))).invoke(((IFn)(((IFn)RT.var("norsavel.big-two.combination", "bt-combination").getRawRoot()))).invoke(typesDef, cards), ((IFn)(((IFn)RT.var("norsavel.big-two.combination", "bt-combination").getRawRoot()))).invoke(typesDef, null)))));
	}

	public override bool HasArity(int i)
	{
		if (i != 2)
		{
			return false;
		}
		return true;
	}
}
namespace norsavel
{
	public static class big_two_expr_19
	{
		/// <summary>
		/// Installs a new PlaysFromFn as the var root and sets its arglists, doc and source
		/// metadata.
		/// </summary>
		public static void BindPlaysFrom()
		{
			Var big_two_plays_from = RT.var("norsavel.big-two", "plays-from");
			big_two_plays_from.bindRoot(new PlaysFromFn());
			big_two_plays_from.setMeta(RT.mapUniqueKeys(new Object[] { Keyword.intern(null, "arglists"), PersistentList.create(new Object[] { RT.vector(new Object[] { Symbol.intern(null, "state"), Symbol.intern(null, "cards") }) }), Keyword.intern(null, "doc"), "Determines all the plays from the given cards.\n  It does not consider the current cards on-table.\n  It does not include the pass.\n  Returns a sequence of [cards ...] representing all the plays given the:\n  - `state` of the game\n  - `cards` we want to get the plays from.\n  The result is ordered by strength from high to low.", Keyword.intern(null, "source-span"), RT.mapUniqueKeys(new Object[] { Keyword.intern(null, "start-line"), 194, Keyword.intern(null, "start-column"), 2, Keyword.intern(null, "end-line"), 207, Keyword.intern(null, "end-column"), 23 }), Keyword.intern(null, "column"), 2, Keyword.intern(null, "line"), 194, Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/norsavel/big-two-master/src/norsavel/big_two.cljc" }));
		}
	}
}

/// <summary>
/// Wraps one play as a map; for example [c1 c2] becomes {:cards [c1 c2]}.
/// </summary>
public class WrapCardsFn : AFunction
{
	internal readonly static Keyword CardsArgKey;
	internal readonly static Var AssocFn;

	static WrapCardsFn()
	{
		CardsArgKey = Keyword.intern(null, "cards");
		AssocFn = RT.var("clojure.core", "assoc");
	}

	public WrapCardsFn()
	{
	}

	public override object invoke(object i)
	{
		// assoc on the shared empty array map returns a new map and leaves EMPTY unchanged.
		return ((IFn)(((IFn)RT.var("clojure.core", "assoc").getRawRoot()))).invoke(PersistentArrayMap.EMPTY, CardsArgKey, i);
	}

	public override bool HasArity(int i)
	{
		if (i != 1)
		{
			return false;
		}
		return true;
	}
}

/// <summary>
/// Turns each play from plays-from into a {:cards ...} map, keeping the order.
/// </summary>
public class MapPlaysFromFn : AFunction
{
	internal readonly static Keyword PlayCardsKey;
	internal readonly static Var MapvFnForPlays;
	internal readonly static Var PlaysFromFn;
	internal readonly static Var AssocWithCardsFn;

	static MapPlaysFromFn()
	{
		PlayCardsKey = Keyword.intern(null, "cards");
		MapvFnForPlays = RT.var("clojure.core", "mapv");
		PlaysFromFn = RT.var("norsavel.big-two", "plays-from");
		AssocWithCardsFn = RT.var("clojure.core", "assoc");
	}

	public MapPlaysFromFn()
	{
	}

	public override object invoke(object state, object cards)
	{
		// Makes a new WrapCardsFn on each call; it holds no state. plays-from is looked up through
		// its var, so that var must be bound before this runs.
		return ((IFn)(((IFn)RT.var("clojure.core", "mapv").getRawRoot()))).invoke(new WrapCardsFn(), (((IFn)(((IFn)RT.var("norsavel.big-two", "plays-from").getRawRoot()))).invoke(state, cards)));
	}

	public override bool HasArity(int i)
	{
		if (i != 2)
		{
			return false;
		}
		return true;
	}
}

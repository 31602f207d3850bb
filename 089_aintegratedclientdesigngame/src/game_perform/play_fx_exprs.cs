/*
 * Builds the out-card effect data as vars in one Clojure namespace: a map from card combination to
 * game-action scene, pos-fx hyperlinks, an avatar throw animation, and effect entries per scene
 * grouped by the user's game-action. Each play_fx_expr class's eval defines one var through
 * PlayFx.Def. Many of them read earlier vars through PlayFx.Root, so the evals must run in their
 * numbered order. PlayFx.Throw builds the effect entries: it puts the avatar-fx root into :f and
 * the throw timing into :time and :delay. The var roots are shared global state, and later code
 * reads them by name.
 */
using clojure.lang;

namespace nornerio.integrated_client.design.game.game_perform
{
	/// <summary>
	/// What the steps of play-fx share: its namespace name and the meta they set.
	/// </summary>
	internal static class PlayFx
	{
		/// <summary>
		/// Every var that Def binds and Root reads is interned under this one namespace name.
		/// </summary>
		internal const string Ns = "nornerio.integrated-client.design.game.game-perform.play-fx";

		/// <summary>
		/// A null ns gives an unqualified keyword, so K(null, "doc") is :doc.
		/// </summary>
		internal static Keyword K(string ns, string name) { return Keyword.intern(ns, name); }

		/// <summary>
		/// Reads the var's root binding and ignores any thread binding, so it sees exactly what Def
		/// bound; an earlier eval must already have defined the var.
		/// </summary>
		internal static object Root(string name) { return RT.var(Ns, name).getRawRoot(); }

		internal static void Def(string name, object value, string doc, params string[] args)
		{
			// RT.var interns the var if it is absent, so Def both creates and redefines.
			Var v = RT.var(Ns, name);
			v.bindRoot(value);
			// Each arg name becomes an unqualified symbol for the single arglists vector.
			object[] syms = new object[args.Length];
			for (int i = 0; i < args.Length; i++)
				syms[i] = Symbol.intern(null, args[i]);
			// setMeta replaces the whole meta map. With args "ctx" and "move" it becomes
			// {:arglists ([ctx move]) :doc doc}; with no args only :doc is set, so value vars
			// carry no arglists.
			v.setMeta(args.Length == 0
				? RT.mapUniqueKeys(K(null, "doc"), doc)
				: RT.mapUniqueKeys(K(null, "arglists"), PersistentList.create(new object[] { RT.vector(syms) }), K(null, "doc"), doc));
		}

		/// <summary>A :hyperlink.type/pos-fx link of one fx-type, its :pos and :cards-count added when it plays.</summary>
		internal static object PosFx(string fxType)
		{
			return RT.mapUniqueKeys(K("hyperlink", "type"), K("hyperlink.type", "pos-fx"), K(null, "fx-type"), K(null, fxType));
		}

		/// <summary>An effect entry of play-effects: the avatar throw with fx at its event, :now links beside it.</summary>
		internal static object Throw(string fx, object now, object nowTimer, bool bombEffect)
		{
			// fx names a var, not a keyword. Its root is placed as [[throw-event [fx-root] []]]
			// under :avatar-anim/events of a copy of avatar-throw; the shared avatar-throw map
			// stays unchanged because the map is persistent.
			object avatar = RT.assoc(Root("avatar-throw"), K("avatar-anim", "events"),
				RT.vector(RT.vector(Root("throw-event"), RT.vector(Root(fx)), PersistentVector.EMPTY)));
			// now and nowTimer may be null; mapUniqueKeys keeps those keys with nil values.
			object cfg = RT.mapUniqueKeys(K(null, "avatar"), avatar, K(null, "card-on-start"), Magic.Constants.True, K(null, "now"), now, K(null, "now-timer"), nowTimer);
			long time = RT.longCast(Root("throw-time"));
			// The delay falls 200 ms before the end: with throw-time 2400, :time is 2400 and
			// :delay is 2200.
			return RT.mapUniqueKeys(K(null, "f"), Root("avatar-fx"), K(null, "cfg"), cfg, K(null, "time"), time, K(null, "delay"), time - 200L,
				K(null, "bomb-effect?"), bombEffect ? Magic.Constants.True : Magic.Constants.False);
		}
	}

	public static class play_fx_expr_0
	{
		public static void eval()
		{
			// Six combination keys map to six distinct scenes, and game-action-scenes is derived
			// from these values.
			PlayFx.Def("combi-key->game-action-scene", RT.mapUniqueKeys(
				PlayFx.K(null, "bomb"), PlayFx.K("game-action.scene", "card-bomb"),
				PlayFx.K(null, "four-of-a-kind"), PlayFx.K("game-action.scene", "four-of-a-kind"),
				PlayFx.K(null, "king-bomb"), PlayFx.K("game-action.scene", "king-bomb"),
				PlayFx.K(null, "straight-flush"), PlayFx.K("game-action.scene", "straight-flush"),
				PlayFx.K(null, "tractor"), PlayFx.K("game-action.scene", "card-tractor"),
				PlayFx.K(null, "connected-triples"), PlayFx.K("game-action.scene", "card-plane")),
				"combination type -> the game-action scene whose out-card effect it plays");
		}
	}

	public static class play_fx_expr_1
	{
		public static void eval()
		{
			PlayFx.Def("move->game-action-scene", new CombiActionLookup(), "the game-action scene of a played move, or nil", "move");
		}
	}

	public static class play_fx_expr_2
	{
		public static void eval()
		{
			// Collects the combination map's values into a set, so duplicate scenes would
			// collapse; with the six distinct scenes it holds six. It must run after expr_0.
			PlayFx.Def("game-action-scenes", RT.set(RT.toArray(RT.vals(PlayFx.Root("combi-key->game-action-scene")))), "the scenes that have an out-card effect");
		}
	}

	public static class play_fx_expr_3
	{
		public static void eval() { PlayFx.Def("bomb-fx", PlayFx.PosFx("bomb"), "pos-fx of a bomb"); }
	}

	public static class play_fx_expr_4
	{
		public static void eval() { PlayFx.Def("bomb-hetun-fx", PlayFx.PosFx("bomb-hetun"), "pos-fx of a bomb, modern style"); }
	}

	public static class play_fx_expr_5
	{
		public static void eval() { PlayFx.Def("bomb-rocket-fx", PlayFx.PosFx("bomb-rocket"), "pos-fx of a king bomb"); }
	}

	public static class play_fx_expr_6
	{
		public static void eval() { PlayFx.Def("bomb-straight-flush-fx", PlayFx.PosFx("bomb-straight-flush"), "pos-fx of a straight flush"); }
	}

	public static class play_fx_expr_7
	{
		public static void eval() { PlayFx.Def("tractor-fx", PlayFx.PosFx("tractor"), "pos-fx of a tractor"); }
	}

	public static class play_fx_expr_8
	{
		public static void eval() { PlayFx.Def("lightning-fx", PlayFx.PosFx("lightning"), "pos-fx of lightning (planes, the fireball)"); }
	}

	public static class play_fx_expr_9
	{
		public static void eval() { PlayFx.Def("throw-card-track-fx", PlayFx.PosFx("throw-card-track"), "pos-fx of the cards' track from the thrower"); }
	}

	public static class play_fx_expr_10
	{
		/// <summary>
		/// Throw reads this value through Root as the event of every throw it builds.
		/// </summary>
		public static void eval() { PlayFx.Def("throw-event", "PDK_ShuaiPaiFinish", "the avatar anim event at which the thrown cards land"); }
	}

	public static class play_fx_expr_11
	{
		public static void eval()
		{
			// This map is the base of every throw's :avatar entry; Throw adds :avatar-anim/events
			// to its own copy.
			PlayFx.Def("avatar-throw", RT.mapUniqueKeys(PlayFx.K("hyperlink", "type"), PlayFx.K("hyperlink.type", "avatar-anim"),
				PlayFx.K("avatar-anim", "gesture"), PlayFx.K("avatar-anim.gesture", "win-game"),
				PlayFx.K("avatar-anim", "gesture-key"), PlayFx.K("avatar-anim.gesture-key", "pdk_dashuaipai")),
				"the avatar anim of throwing the played cards");
		}
	}

	public static class play_fx_expr_12
	{
		public static void eval()
		{
			PlayFx.Def("avatar-fx", new PlayFxFactory(), "the hyperlinks of an effect cfg {:avatar :now :now-timer :card-on-start} for the play in state-link", "cfg", "ctx", "state-link");
		}
	}

	public static class play_fx_expr_13
	{
		/// <summary>
		/// Throw reads this value through RT.longCast when it builds each effect, so the entries
		/// defined later keep the value they read; rebinding this var does not change them.
		/// </summary>
		public static void eval() { PlayFx.Def("throw-time", 2400L, "ms an out-card effect lasts"); }
	}

	public static class play_fx_expr_14
	{
		/// <summary>
		/// Bomb throws also get the card-track pos-fx as their :now link and :bomb-effect? true.
		/// The rocket and straight-flush throws get no :now link, though they keep bomb-effect?
		/// true.
		/// </summary>
		public static void eval() { PlayFx.Def("bomb-throw", PlayFx.Throw("bomb-fx", RT.vector(PlayFx.Root("throw-card-track-fx")), null, true), "effect of a bomb"); }
	}

	public static class play_fx_expr_15
	{
		public static void eval() { PlayFx.Def("bomb-hetun-throw", PlayFx.Throw("bomb-hetun-fx", RT.vector(PlayFx.Root("throw-card-track-fx")), null, true), "effect of a bomb, modern style"); }
	}

	public static class play_fx_expr_16
	{
		public static void eval() { PlayFx.Def("rocket-throw", PlayFx.Throw("bomb-rocket-fx", null, null, true), "effect of a king bomb"); }
	}

	public static class play_fx_expr_17
	{
		public static void eval() { PlayFx.Def("straight-flush-throw", PlayFx.Throw("bomb-straight-flush-fx", null, null, true), "effect of a straight flush"); }
	}

	public static class play_fx_expr_18
	{
		/// <summary>
		/// Tractor and plane throws are the only entries with :bomb-effect? false.
		/// </summary>
		public static void eval() { PlayFx.Def("tractor-throw", PlayFx.Throw("tractor-fx", null, null, false), "effect of a tractor"); }
	}

	public static class play_fx_expr_19
	{
		public static void eval() { PlayFx.Def("plane-throw", PlayFx.Throw("lightning-fx", null, null, false), "effect of a plane"); }
	}

	public static class play_fx_expr_20
	{
		public static void eval()
		{
			PlayFx.Def("play-effects-classic", RT.mapUniqueKeys(
				PlayFx.K("game-action.scene", "card-bomb"), PlayFx.Root("bomb-throw"),
				PlayFx.K("game-action.scene", "four-of-a-kind"), PlayFx.Root("bomb-throw"),
				PlayFx.K("game-action.scene", "king-bomb"), PlayFx.Root("rocket-throw"),
				PlayFx.K("game-action.scene", "straight-flush"), PlayFx.Root("straight-flush-throw"),
				PlayFx.K("game-action.scene", "card-tractor"), PlayFx.Root("tractor-throw"),
				PlayFx.K("game-action.scene", "card-plane"), PlayFx.Root("plane-throw")),
				"scene -> effect of the classic action");
		}
	}

	public static class play_fx_expr_21
	{
		public static void eval()
		{
			// Two nested assocs replace the card-bomb and four-of-a-kind entries with the hetun
			// throw. The other four scenes keep the classic effects, and the classic map itself is
			// left as it was.
			PlayFx.Def("play-effects-modern", RT.assoc(RT.assoc(PlayFx.Root("play-effects-classic"),
				PlayFx.K("game-action.scene", "card-bomb"), PlayFx.Root("bomb-hetun-throw")),
				PlayFx.K("game-action.scene", "four-of-a-kind"), PlayFx.Root("bomb-hetun-throw")),
				"scene -> effect of the modern action");
		}
	}

	public static class play_fx_expr_22
	{
		public static void eval()
		{
			// A timer hyperlink that fires lightning-fx after 300 ms. It becomes the :now-timer of
			// the fireball effect, next to the card-track :now link.
			object fireball = RT.vector(RT.mapUniqueKeys(PlayFx.K("hyperlink", "type"), PlayFx.K("hyperlink.type", "timer"), PlayFx.K(null, "delay"), 300L,
				PlayFx.K(null, "hyperlink"), RT.vector(PlayFx.Root("lightning-fx"))));
			PlayFx.Def("play-effects-fireball", PlayFx.Throw("bomb-fx", RT.vector(PlayFx.Root("throw-card-track-fx")), fireball, true), "effect of the bomb-fireball action, the same for every scene");
		}
	}

	public static class play_fx_expr_23
	{
		public static void eval()
		{
			// into and map come from the clojure.core roots, so the bomb-fireball map is built
			// with Clojure's own seq functions.
			IFn into = (IFn)RT.var("clojure.core", "into").getRawRoot();
			IFn map = (IFn)RT.var("clojure.core", "map").getRawRoot();
			// For bomb-fireball, map applies FireballScene to each scene in game-action-scenes,
			// and into puts each result into an empty map, so each result must be a key-value
			// pair. The lazy seq is fully realized here, at eval time.
			PlayFx.Def("play-effects", RT.mapUniqueKeys(
				PlayFx.K("game-action.action", "classic"), PlayFx.Root("play-effects-classic"),
				PlayFx.K("game-action.action", "modern"), PlayFx.Root("play-effects-modern"),
				PlayFx.K("game-action.action", "bomb-fireball"), into.invoke(PersistentArrayMap.EMPTY, map.invoke(new FireballScene(), PlayFx.Root("game-action-scenes")))),
				"out-card effect (the user's game-action) -> scene -> {:f :cfg :time :delay :bomb-effect?}");
		}
	}

	public static class play_fx_expr_24
	{
		public static void eval()
		{
			// The root is a PlayEffectsDispatcher object; Def records ctx and move as its
			// arglists.
			PlayFx.Def("bomb-effect?", new PlayEffectsDispatcher(), "whether the self user's effect for the move hides its cards until the effect shows them", "ctx", "move");
		}
	}

	public static class play_fx_expr_26
	{
		public static void eval()
		{
			// The root is a TimerEffectBuilder object; its meta lists scene, effect, ctx and
			// state-link as its arguments.
			PlayFx.Def("play-card-effect", new TimerEffectBuilder(), "[hyperlinks duration] of the effect for the scene, or nil", "scene", "effect", "ctx", "state-link");
		}
	}
}

/*
 * Sets up the nornerio.eqw.ending namespace. Each ending_expr class has a static eval that
 * performs one top-level step: binding pos-order, boss-lose? and win-order to their function
 * objects with doc and arglist metadata, creating the ending-advance multimethod, or registering
 * one of its three methods. The order of the steps matters. ending-advance must hold a MultiFn
 * before ending_expr_42, 44 and 46 cast its root and call addMethod, and pos-order must be bound
 * before win-order is first called. The empty eval methods do nothing.
 */
using System.Collections;
using System.Collections.Generic;
using clojure.lang;
using Magic;

namespace nornerio.eqw {
	public static class ending_expr_35 {
		/// <summary>
		/// Binds pos-order to a new PosOrder and gives the var a doc string and a single
		/// three-parameter arglist as metadata.
		/// </summary>
		public static void eval() {
			Var var = RT.var("nornerio.eqw.ending", "pos-order");
			var.bindRoot(new PosOrder());
			var.setMeta((IPersistentMap)RT.mapUniqueKeys(new object[12] {
				Keyword.intern((string)null, "arglists"),
				PersistentList.create((IList)new object[1] {
					(APersistentVector)RT.vector(new object[3] {
						Symbol.intern((string)null, "boss-pos"),
						Symbol.intern((string)null, "boss-lose?"),
						Symbol.intern((string)null, "players-num")
					})
				}),
				Keyword.intern((string)null, "doc"),
				"计算各位置的 win-order",
				Keyword.intern((string)null, "source-span"),
				(APersistentMap)RT.mapUniqueKeys(new object[8] {
					Keyword.intern((string)null, "start-line"),
					615,
					Keyword.intern((string)null, "start-column"),
					2,
					Keyword.intern((string)null, "end-line"),
					622,
					Keyword.intern((string)null, "end-column"),
					22
				}),
				Keyword.intern((string)null, "column"),
				2,
				Keyword.intern((string)null, "line"),
				615,
				Keyword.intern((string)null, "file"),
				"/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw/ending.cljc"
			}));
		}
	}

	public static class ending_expr_36 {
		public static void eval() {
		}
	}

	public static class ending_expr_37 {
		/// <summary>
		/// Binds boss-lose? to PlayerBossLoses. Its arglist documents two destructured maps: the
		/// first is read for :boss-give-up? and :last-round, the second for :dealer-bid and
		/// :total-challenger-score.
		/// </summary>
		public static void eval() {
			Var var = RT.var("nornerio.eqw.ending", "boss-lose?");
			var.bindRoot(new PlayerBossLoses());
			var.setMeta((IPersistentMap)RT.mapUniqueKeys(new object[12] {
				Keyword.intern((string)null, "arglists"),
				PersistentList.create((IList)new object[1] {
					(APersistentVector)RT.vector(new object[2] {
						(APersistentMap)RT.mapUniqueKeys(new object[2] {
							Keyword.intern((string)null, "keys"),
							(APersistentVector)RT.vector(new object[2] {
								Symbol.intern((string)null, "boss-give-up?"),
								Symbol.intern((string)null, "last-round")
							})
						}),
						(APersistentMap)RT.mapUniqueKeys(new object[2] {
							Keyword.intern((string)null, "keys"),
							(APersistentVector)RT.vector(new object[2] {
								Symbol.intern((string)null, "dealer-bid"),
								Symbol.intern((string)null, "total-challenger-score")
							})
						})
					})
				}),
				Keyword.intern((string)null, "doc"),
				"庄家是否输了游戏",
				Keyword.intern((string)null, "source-span"),
				(APersistentMap)RT.mapUniqueKeys(new object[8] {
					Keyword.intern((string)null, "start-line"),
					630,
					Keyword.intern((string)null, "start-column"),
					2,
					Keyword.intern((string)null, "end-line"),
					637,
					Keyword.intern((string)null, "end-column"),
					50
				}),
				Keyword.intern((string)null, "column"),
				2,
				Keyword.intern((string)null, "line"),
				630,
				Keyword.intern((string)null, "file"),
				"/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw/ending.cljc"
			}));
		}
	}

	public static class ending_expr_38 {
		public static void eval() {
		}
	}

	public static class ending_expr_39 {
		/// <summary>
		/// Binds win-order to WinOrder, whose arglist shows a map with :boss and :players-num plus
		/// a boss-lose? flag. Because WinOrder reaches pos-order through its var, rebinding
		/// pos-order changes win-order's results without rebinding this var.
		/// </summary>
		public static void eval() {
			Var var = RT.var("nornerio.eqw.ending", "win-order");
			var.bindRoot(new WinOrder());
			var.setMeta((IPersistentMap)RT.mapUniqueKeys(new object[12] {
				Keyword.intern((string)null, "arglists"),
				PersistentList.create((IList)new object[1] {
					(APersistentVector)RT.vector(new object[2] {
						(APersistentMap)RT.mapUniqueKeys(new object[2] {
							Keyword.intern((string)null, "keys"),
							(APersistentVector)RT.vector(new object[2] {
								Symbol.intern((string)null, "boss"),
								Symbol.intern((string)null, "players-num")
							})
						}),
						Symbol.intern((string)null, "boss-lose?")
					})
				}),
				Keyword.intern((string)null, "doc"),
				"根据庄家输赢情况，返回各位置的 win-order",
				Keyword.intern((string)null, "source-span"),
				(APersistentMap)RT.mapUniqueKeys(new object[8] {
					Keyword.intern((string)null, "start-line"),
					659,
					Keyword.intern((string)null, "start-column"),
					2,
					Keyword.intern((string)null, "end-line"),
					667,
					Keyword.intern((string)null, "end-column"),
					32
				}),
				Keyword.intern((string)null, "column"),
				2,
				Keyword.intern((string)null, "line"),
				659,
				Keyword.intern((string)null, "file"),
				"/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw/ending.cljc"
			}));
		}
	}

	public static class ending_expr_40 {
		public static void eval() {
		}
	}

	public static class ending_expr_41 {
		public static void eval() {
			Var var = RT.var("nornerio.eqw.ending", "ending-advance");
			// The metadata is set first, so the var carries its doc string even when the guard
			// below keeps an existing multimethod.
			var.setMeta((IPersistentMap)RT.mapUniqueKeys(new object[4] {
				Keyword.intern((string)null, "doc"),
				"按 :next-act 分发的 :end 阶段行内 advance 实现",
				Keyword.intern((string)null, "file"),
				"/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw/ending.cljc"
			}));
			Var var2 = var;
			// Creates the multimethod only when the var has no root or holds something other than
			// a MultiFn. Running this eval again therefore keeps the existing MultiFn and every
			// method already added to it.
			if (!var2.hasRoot() || !typeof(MultiFn).IsInstanceOfType(((IDeref)var2).deref())) {
				Var var3 = RT.var("nornerio.eqw.ending", "ending-advance");
				// The dispatch function is AdvanceByNextAct, so (ending-advance state move) runs
				// the method registered for (:next-act state). :default is the fallback dispatch
				// value, and the global hierarchy serves isa? matching.
				var3.bindRoot(new MultiFn("ending-advance", (IFn)((IObj)new AdvanceByNextAct()).withMeta((IPersistentMap)RT.mapUniqueKeys(new object[6] {
					Keyword.intern((string)null, "line"),
					683,
					Keyword.intern((string)null, "column"),
					4,
					Keyword.intern((string)null, "source-span"),
					(APersistentMap)RT.mapUniqueKeys(new object[8] {
						Keyword.intern((string)null, "start-line"),
						683,
						Keyword.intern((string)null, "start-column"),
						4,
						Keyword.intern((string)null, "end-line"),
						683,
						Keyword.intern((string)null, "end-column"),
						39
					})
				})), Keyword.intern((string)null, "default"), (IRef)RT.var("clojure.core", "global-hierarchy")));
				var3.setMeta((IPersistentMap)RT.mapUniqueKeys(new object[4] {
					Keyword.intern((string)null, "doc"),
					"按 :next-act 分发的 :end 阶段行内 advance 实现",
					Keyword.intern((string)null, "file"),
					"/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw/ending.cljc"
				}));
			}
		}
	}

	/// <summary>
	/// Registers DeclareEarlyEnd for :declare-early-end. The cast throws if ending-advance's root
	/// is not a MultiFn, so ending_expr_41 must run first.
	/// </summary>
	public static class ending_expr_42 {
		public static void eval() {
			((MultiFn)RT.var("nornerio.eqw.ending", "ending-advance").getRawRoot()).addMethod(Keyword.intern((string)null, "declare-early-end"), new DeclareEarlyEnd());
		}
	}

	public static class ending_expr_43 {
		public static void eval() {
		}
	}

	/// <summary>
	/// Registers DeclareTakeBottom for :declare-take-bottom; calling addMethod again with the same
	/// dispatch value replaces the earlier method.
	/// </summary>
	public static class ending_expr_44 {
		public static void eval() {
			((MultiFn)RT.var("nornerio.eqw.ending", "ending-advance").getRawRoot()).addMethod(Keyword.intern((string)null, "declare-take-bottom"), new DeclareTakeBottom());
		}
	}

	public static class ending_expr_45 {
		public static void eval() {
		}
	}

	/// <summary>
	/// Registers DeclareBottom for :declare-bottom. The state it returns carries :declare-dig or
	/// :declare-result as the next dispatch value.
	/// </summary>
	public static class ending_expr_46 {
		public static void eval() {
			((MultiFn)RT.var("nornerio.eqw.ending", "ending-advance").getRawRoot()).addMethod(Keyword.intern((string)null, "declare-bottom"), new DeclareBottom());
		}
	}

	public static class ending_expr_47 {
		public static void eval() {
		}
	}
}

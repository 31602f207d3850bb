/*
 * Builds the default card-placement table and binds it as the root value of the default-area-root
 * var, then attaches metadata to that var. Each namespaced card-area-type key maps to one of two
 * shapes: a seat map whose :bottom, :right, :top and :left entries each hold :position and
 * :rotation vectors, or a vector of placement maps. :out-in-finger is the exception among the
 * vector forms, because its placements carry a :follow map with an avatar-entity :follow-id
 * instead of coordinates. Several keys share one local value, so :hand and :deal-hand hold the
 * identical handAreaRoot map. Coordinate vectors mix long and double values, as in [0 0.068
 * -0.743].
 */
using clojure.lang;

namespace nornerio.integrated_client.design.game.card.card_area
{
    /// <summary>
    /// The class holds only the static Evaluate, so each call builds fresh maps and rebinds the
    /// var's root. :hand-for-share and :discard are built by zipmap over the four seat keywords and
    /// an endless repeat. zipmap stops at the shorter input, so each gets exactly four entries, for
    /// example {:bottom bottomEntry, :right bottomEntry, :top bottomEntry, :left bottomEntry}.
    /// :disappear instead passes a count of 4 to repeat and then applies vec, which gives a
    /// four-element vector of the discard map. Its slots are therefore reached by index rather than
    /// by seat keyword.
    /// </summary>
    public static class layout_expr_26
    {
        /// <summary>
        /// Must run before layout_expr_27, which reads this var's root value while merging, and
        /// before any area-with-root call that falls back to it.
        /// </summary>
        public static void Evaluate()
        {
            // 获取名为 default-area-root 的变量对象
            var targetVar = RT.var("nornerio.integrated-client.design.game.card.card-area.layout", "default-area-root");

            // bottom entry
            var rotation1 = RT.vector(-38.47, 0L, 0L); // [-38.47 0 0]
            // bottomEntry is shared by :hand, :deal-hand, :hand-for-open and every seat of
            // :hand-for-share, so editing it moves all of these together. rotation1 is also reused
            // by :pre-out-bomb.
            var bottomEntry = RT.mapUniqueKeys(
                Keyword.intern(null, "position"), RT.vector(0L, 0.068, -0.743),
                Keyword.intern(null, "rotation"), rotation1
            ); // {:position [0 0.068 -0.743], :rotation [-38.47 0 0]}

            // right entry
            var rightEntry = RT.mapUniqueKeys(
                Keyword.intern(null, "position"), RT.vector(0.77, 0L, 0L),
                Keyword.intern(null, "rotation"), RT.vector(0L, 270L, 0L)
            ); // {:position [0.77 0 0], :rotation [0 270 0]}

            // top entry
            var topEntry = RT.mapUniqueKeys(
                Keyword.intern(null, "position"), RT.vector(0L, 0L, 0.5),
                Keyword.intern(null, "rotation"), RT.vector(0L, 180L, 0L)
            ); // {:position [0 0 0.5], :rotation [0 180 0]}

            // left entry
            var leftEntry = RT.mapUniqueKeys(
                Keyword.intern(null, "position"), RT.vector(-0.77, 0L, 0L),
                Keyword.intern(null, "rotation"), RT.vector(0L, 90L, 0L)
            ); // {:position [-0.77 0 0], :rotation [0 90 0]}

            // 手牌区域根节点
            var handAreaRoot = RT.mapUniqueKeys(
                Keyword.intern(null, "bottom"), bottomEntry,
                Keyword.intern(null, "right"), rightEntry,
                Keyword.intern(null, "top"), topEntry,
                Keyword.intern(null, "left"), leftEntry
            ); // {:bottom bottomEntry, :right rightEntry, :top topEntry, :left leftEntry}

            // 偏移量定义
            var delta = 0.02;
            // eps lifts the bottom, right and left :hand-for-show entries slightly off the table.
            // eta lifts the top entry higher, 0.03 against 0.003, so the two must stay distinct if
            // the top seat is to sit above the others. delta does the same job for the non-bottom
            // seats of :hand-for-open.
            var eps = 0.003;
            // Only the top seat of :hand-for-show uses eta.
            var eta = 0.03;
            // One discard position serves all four seats of :discard and all four slots of
            // :disappear. Changing it moves every seat, with no per-seat rotation.
            var discard = RT.mapUniqueKeys(
                Keyword.intern(null, "position"), RT.vector(-0.752, 0L, 0.513)
            ); // {:position [-0.752 0 0.513]}

            // 构建最终映射并绑定到变量
            targetVar.bindRoot(RT.mapUniqueKeys(
                Keyword.intern("card-area-type", "hand"), handAreaRoot, // :card-area-type :hand handAreaRoot
                
                Keyword.intern("card-area-type", "bottom"), RT.vector( // :card-area-type :bottom [...]
                    RT.mapUniqueKeys( // {:position [0 0 0.05], :rotation [0 0 0]}
                        Keyword.intern(null, "position"), RT.vector(0L, 0L, 0.05),
                        Keyword.intern(null, "rotation"), RT.vector(0L, 0L, 0L)
                    )
                ),

                Keyword.intern("card-area-type", "hand-for-show"), RT.mapUniqueKeys(
                    Keyword.intern(null, "bottom"), RT.mapUniqueKeys(
                        Keyword.intern(null, "position"), RT.vector(0L, eps, -0.518),
                        Keyword.intern(null, "rotation"), RT.vector(0L, 0L, 0L)
                    ),
                    Keyword.intern(null, "right"), RT.mapUniqueKeys(
                        Keyword.intern(null, "position"), RT.vector(0.58, eps, 0L),
                        Keyword.intern(null, "rotation"), RT.vector(0L, 270L, 0L)
                    ),
                    Keyword.intern(null, "top"), RT.mapUniqueKeys(
                        Keyword.intern(null, "position"), RT.vector(0L, eta, 0.4),
                        Keyword.intern(null, "rotation"), RT.vector(0L, 180L, 0L)
                    ),
                    Keyword.intern(null, "left"), RT.mapUniqueKeys(
                        Keyword.intern(null, "position"), RT.vector(-0.58, eps, 0L),
                        Keyword.intern(null, "rotation"), RT.vector(0L, 90L, 0L)
                    )
                ),

                Keyword.intern("card-area-type", "pre-out-bomb"), RT.vector(
                    RT.mapUniqueKeys(
                        Keyword.intern(null, "position"), RT.vector(0L, 0.06, -0.869),
                        Keyword.intern(null, "rotation"), rotation1
                    )
                ),

                Keyword.intern("card-area-type", "pre-out"), RT.vector(
                    RT.mapUniqueKeys(
                        Keyword.intern(null, "position"), RT.vector(0L, 0L, -0.43),
                        Keyword.intern(null, "rotation"), RT.vector(0L, 0L, 0L)
                    )
                ),

                Keyword.intern("card-area-type", "hand-for-open"), RT.mapUniqueKeys(
                    Keyword.intern(null, "bottom"), bottomEntry,
                    Keyword.intern(null, "right"), RT.mapUniqueKeys(
                        Keyword.intern(null, "position"), RT.vector(0.77, delta, -0.075),
                        Keyword.intern(null, "rotation"), RT.vector(0L, 270L, 0L)
                    ),
                    Keyword.intern(null, "top"), RT.mapUniqueKeys(
                        Keyword.intern(null, "position"), RT.vector(-0.6, delta, 0.6),
                        Keyword.intern(null, "rotation"), RT.vector(0L, 180L, 0L)
                    ),
                    Keyword.intern(null, "left"), RT.mapUniqueKeys(
                        Keyword.intern(null, "position"), RT.vector(-0.77, delta, 0L),
                        Keyword.intern(null, "rotation"), RT.vector(0L, 90L, 0L)
                    )
                ),

                Keyword.intern("card-area-type", "hand-for-share"), ((IFn)RT.var("clojure.core", "zipmap").getRawRoot()).invoke( // bottom right top left -> bottomEntry
                    RT.vector(
                        Keyword.intern(null, "bottom"),
                        Keyword.intern(null, "right"),
                        Keyword.intern(null, "top"),
                        Keyword.intern(null, "left")
                    ),
                    ((IFn)RT.var("clojure.core", "repeat").getRawRoot()).invoke(bottomEntry)
                ),

                Keyword.intern("card-area-type", "discard"), ((IFn)RT.var("clojure.core", "zipmap").getRawRoot()).invoke( // bottom right top left -> discard
                    RT.vector(
                        Keyword.intern(null, "bottom"),
                        Keyword.intern(null, "right"),
                        Keyword.intern(null, "top"),
                        Keyword.intern(null, "left")
                    ),
                    ((IFn)RT.var("clojure.core", "repeat").getRawRoot()).invoke(discard)
                ),

                Keyword.intern("card-area-type", "disappear"), ((IFn)RT.var("clojure.core", "vec").getRawRoot()).invoke( // (vec (repeat 4 discard))
                    ((IFn)RT.var("clojure.core", "repeat").getRawRoot()).invoke(4L, discard)
                ),

                Keyword.intern("card-area-type", "init-deck"), RT.vector(
                    RT.mapUniqueKeys(
                        Keyword.intern(null, "position"), RT.vector(0L, 0L, 0.12),
                        Keyword.intern(null, "rotation"), RT.vector(0L, 0L, 0L)
                    )
                ),

                Keyword.intern("card-area-type", "score"), RT.vector(
                    RT.mapUniqueKeys(
                        Keyword.intern(null, "position"), RT.vector(0.8, 0L, 0.5),
                        Keyword.intern(null, "rotation"), RT.vector(0L, 0L, 0L)
                    )
                ),

                Keyword.intern("card-area-type", "flip"), RT.vector(
                    RT.mapUniqueKeys(
                        Keyword.intern(null, "position"), RT.vector(0L, 0.049, -0.259),
                        Keyword.intern(null, "rotation"), RT.vector(-19.235, 0L, 0L)
                    )
                ),

                Keyword.intern("card-area-type", "take-bottom-show"), RT.vector(
                    RT.mapUniqueKeys(
                        Keyword.intern(null, "position"), RT.vector(0L, 0.01, -0.18),
                        Keyword.intern(null, "rotation"), RT.vector(0L, 0L, 0L)
                    )
                ),

                Keyword.intern("card-area-type", "deal-hand"), handAreaRoot,

                Keyword.intern("card-area-type", "out-in-finger"), RT.vector(
                    RT.mapUniqueKeys(
                        Keyword.intern(null, "follow"), RT.mapUniqueKeys(
                            Keyword.intern(null, "follow-id"), Keyword.intern("avatar-entity", "view-0-IndexThumbFingerTipR")
                        )
                    ),
                    RT.mapUniqueKeys(
                        Keyword.intern(null, "follow"), RT.mapUniqueKeys(
                            Keyword.intern(null, "follow-id"), Keyword.intern("avatar-entity", "view-1-IndexThumbFingerTipR")
                        )
                    ),
                    RT.mapUniqueKeys(
                        Keyword.intern(null, "follow"), RT.mapUniqueKeys(
                            Keyword.intern(null, "follow-id"), Keyword.intern("avatar-entity", "view-2-IndexThumbFingerTipR")
                        )
                    ),
                    RT.mapUniqueKeys(
                        Keyword.intern(null, "follow"), RT.mapUniqueKeys(
                            Keyword.intern(null, "follow-id"), Keyword.intern("avatar-entity", "view-3-IndexThumbFingerTipR")
                        )
                    )
                ),

                Keyword.intern("card-area-type", "out"), RT.mapUniqueKeys(
                    Keyword.intern(null, "bottom"), RT.mapUniqueKeys(
                        Keyword.intern(null, "position"), RT.vector(0L, 0L, -0.43),
                        Keyword.intern(null, "rotation"), RT.vector(0L, 0L, 0L)
                    ),
                    Keyword.intern(null, "right"), RT.mapUniqueKeys(
                        Keyword.intern(null, "position"), RT.vector(0.5, 0L, 0L),
                        Keyword.intern(null, "rotation"), RT.vector(0L, 270L, 0L)
                    ),
                    Keyword.intern(null, "top"), RT.mapUniqueKeys(
                        Keyword.intern(null, "position"), RT.vector(0L, 0L, 0.34),
                        Keyword.intern(null, "rotation"), RT.vector(0L, 180L, 0L)
                    ),
                    Keyword.intern(null, "left"), RT.mapUniqueKeys(
                        Keyword.intern(null, "position"), RT.vector(-0.5, 0L, 0L),
                        Keyword.intern(null, "rotation"), RT.vector(0L, 90L, 0L)
                    )
                )
            )); // (def default-area-root {...})

            // Metadata is set after bindRoot and only records where the definition lives in
            // layout.clj. It has no effect on lookups.
            targetVar.setMeta(RT.mapUniqueKeys(
                Keyword.intern(null, "source-span"), RT.mapUniqueKeys(
                    Keyword.intern(null, "start-line"), 296,
                    Keyword.intern(null, "start-column"), 2,
                    Keyword.intern(null, "end-line"), 336,
                    Keyword.intern(null, "end-column"), 84
                ),
                Keyword.intern(null, "column"), 2,
                Keyword.intern(null, "line"), 296,
                Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/game/card/card_area/layout.clj"
            ));
        }
    }
}

/*
 * Registers compute-raise-muls in nornerio.eqw.core. eval interns the var, binds its root to a new
 * ComputeRaiseMuls instance and then attaches metadata. The arglists record one map argument,
 * destructured for raise-choices, raise-config, boss and players-num and also kept whole as state.
 * The doc string and source-span entries serve tooling only and do not change what the bound
 * function does.
 */
using clojure.lang;

namespace nornerio.eqw {
    public static class core_expr_124 {
        /// <summary>
        /// Runs at namespace load, before anything calls the var. Calling it again rebinds the root
        /// to a fresh instance and replaces the metadata.
        /// </summary>
        public static void eval() {
            Var c5 = RT.var("nornerio.eqw.core", "compute-raise-muls");
            // setMeta resets the var's metadata to the map below plus :name and :ns, so any keys
            // the var held before are dropped rather than merged.
            c5.bindRoot((object) new ComputeRaiseMuls());
            (c5).setMeta((IPersistentMap) (APersistentMap) RT.mapUniqueKeys((object) Keyword.intern((string) null, "arglists"), (object) PersistentList.create(new object[] {
            (APersistentVector) RT.vector(new object[] {
                (APersistentMap) RT.mapUniqueKeys((object) Keyword.intern((string) null, "keys"), (object) (APersistentVector) RT.vector(new object[] {
                    (object) Symbol.intern((string) null, "raise-choices"),
                    (object) Symbol.intern((string) null, "raise-config"),
                    (object) Symbol.intern((string) null, "boss"),
                    (object) Symbol.intern((string) null, "players-num")
                }), (object) Keyword.intern((string) null, "as"), (object) Symbol.intern((string) null, "state"))
            })
        }), (object) Keyword.intern((string) null, "doc"), (object) "根据当前 raise-choices 实时计算 raise-muls 并写入 summary。\n   type 控制触发条件：:coop 要求双方阵营都有人主动参与（raise-choices 中值 > 0），否则无 :result。\n   mul-mode 控制计算方式：:per-pair 逐对计算，:stack 全局相乘，:dealer-x-sum 庄家倍数×闲家倍数之和。\n   返回结构 {[boss pos] {:muls [boss-mul pos-mul] :result N}}，\n   :muls 中 nil 表示未选择，:result 在满足条件时动态生成（随后续选择实时更新）：\n   - solo per-pair：对内至少一人主动加倍（acted）\n   - solo stack/dealer-x-sum：全局至少有人主动加倍\n   - coop per-pair/stack/dealer-x-sum：对内庄闲双方都主动加倍", (object) Keyword.intern((string) null, "source-span"), (object) (APersistentMap) RT.mapUniqueKeys((object) Keyword.intern((string) null, "start-line"), (object) 1923, (object) Keyword.intern((string) null, "start-column"), (object) 2, (object) Keyword.intern((string) null, "end-line"), (object) 1961, (object) Keyword.intern((string) null, "end-column"), (object) 61), (object) Keyword.intern((string) null, "column"), (object) 2, (object) Keyword.intern((string) null, "line"), (object) 1923, (object) Keyword.intern((string) null, "file"), (object) "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw/core.cljc"));
        }
    }
}

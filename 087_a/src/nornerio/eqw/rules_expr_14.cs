namespace nornerio.eqw
{
    /// <summary>
    /// Binds default-rules, the rules every game type starts from: four players dealt two decks
    /// with eight bottom cards, the admin outside the seats, bids from 120 down to 0 in steps of
    /// 5, the validators of each phase, the four suits, jokers, 7 and 2 as constant main cards, and
    /// 5, 10 and K as score cards.
    /// </summary>
    public static class rules_expr_14
    {
        public static void eval()
        {
            global::clojure.lang.Var V = global::clojure.lang.RT.var("nornerio.eqw.rules", "default-rules");
            V.bindRoot(global::BaseRulesData.Read("{:players-num 4 :decks-num 2 :bottom-cards-num 8 :admin-pos -1 :start-pos 0 :minimum-bid 0 :maximum-bid 120 :bid-step 5 :bid-validators [:not-next-pos? :passed-positions? :below-minimum-bid? :above-maximum-bid? :above-bid-point? :bid-step-invalid?] :pass-validators [:not-next-pos? :passed-positions? :pass-but-first?] :trump-validators [:not-boss? :suit-invalid? :already-trump?] :bury-validators [:not-boss? :already-buried? :bottom-cards-num-invalid? :cards-not-in-hand?] :play-validators [:not-in-action-pos? :cards-empty? :cards-not-in-hand? :cards-count-invalid? :first-cards-type-invalid? :same-suit-not-priority? :same-type-not-priority? :follow-throw-not-priority?] :valid-suits #{:s :h :c :d} :constant-main-order [:r :b :7 :2] :non-main-order [:a :k :q :j :t :9 :8 :6 :5 :4 :3] :cards-score {:5 5 :t 10 :k 10}}"));
            V.setMeta((global::clojure.lang.IPersistentMap)global::clojure.lang.RT.mapUniqueKeys(global::clojure.lang.Keyword.intern(null, "doc"), "二七王系列游戏的默认规则"));
        }
    }
    /// <summary>
    /// Binds default-dig-bottom-styles: digging the bottom with a single, a pair or a tractor.
    /// </summary>
    public static class rules_expr_15
    {
        public static void eval()
        {
            global::clojure.lang.Var V = global::clojure.lang.RT.var("nornerio.eqw.rules", "default-dig-bottom-styles");
            V.bindRoot(global::BaseRulesData.Read("{{:combi-type :single} :dig-bottom-single {:combi-type :pair-flush} :dig-bottom-pair {:combi-type :tractor} :dig-bottom-tractor}"));
            V.setMeta((global::clojure.lang.IPersistentMap)global::clojure.lang.RT.mapUniqueKeys(global::clojure.lang.Keyword.intern(null, "doc"), "默认挖底名堂：单扣、双扣、四扣"));
        }
    }
    /// <summary>
    /// Binds allow-acts, the acts that advance through the phase functions: each phase's own act
    /// and the inline acts of the phases.
    /// </summary>
    public static class rules_expr_16
    {
        public static void eval()
        {
            global::clojure.lang.Var V = global::clojure.lang.RT.var("nornerio.eqw.rules", "allow-acts");
            V.bindRoot(global::BaseRulesData.Read("#{:start :bid :trump :bury :play :end :declare-start-bid :declare-dealer :take-bottom :declare-throw-failed :throw-failed-play :hint-main-cards :declare-score :declare-early-end :declare-take-bottom :declare-bottom :declare-dig :declare-result :declare-chong-guan :declare-end}"));
            V.setMeta((global::clojure.lang.IPersistentMap)global::clojure.lang.RT.mapUniqueKeys(global::clojure.lang.Keyword.intern(null, "doc"), "通过阶段函数推进的行动"));
        }
    }
}

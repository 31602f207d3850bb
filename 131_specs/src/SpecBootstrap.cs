/// <summary>
/// Sets up the spec definitions by calling one static step per top-level form: a form from the
/// big_two namespace, then registry forms 3 through 53 in ascending order, each through its
/// Register, eval or Define entry point. Register steps write into clojure.spec's process-wide
/// registry, so keywords such as :card/suit resolve only after their step has run.
/// </summary>
public static class SpecBootstrap {
    public static void Initialize() {
        norsavel.big_two_expr_4.eval();
        // Steps 3 to 6 register the card fields: :card/suit and :card/num as keyword?,
        // :card/deck-id as integer?, and :card/id as a nilable string.
        norsavel.big_two.specs.registry_expr_3.Register();
        norsavel.big_two.specs.registry_expr_4.Register();
        norsavel.big_two.specs.registry_expr_5.Register();
        norsavel.big_two.specs.registry_expr_6.Register();
        norsavel.big_two.specs.registry_expr_7.eval();
        norsavel.big_two.specs.registry_expr_8.eval();
        norsavel.big_two.specs.registry_expr_9.eval();
        // Step 10 registers ::pass? as a zero-or-one regex op, and step 11 registers
        // :combi/types-def as vector?.
        norsavel.big_two.specs.registry_expr_10.Register();
        norsavel.big_two.specs.registry_expr_11.Register();
        norsavel.big_two.specs.registry_expr_12.eval();
        norsavel.big_two.specs.registry_expr_13.eval();
        norsavel.big_two.specs.registry_expr_14.eval();
        // Steps 15 and 16 register the two player penalty flags as boolean?.
        norsavel.big_two.specs.registry_expr_15.Register();
        norsavel.big_two.specs.registry_expr_16.Register();
        norsavel.big_two.specs.registry_expr_17.eval();
        norsavel.big_two.specs.registry_expr_18.eval();
        // Step 19 makes :state.on-table/combi an alias for ::combi, and step 20 gives
        // :state.on-table/pass the nat-int? predicate.
        norsavel.big_two.specs.registry_expr_19.Register();
        norsavel.big_two.specs.registry_expr_20.Register();
        norsavel.big_two.specs.registry_expr_21.eval();
        norsavel.big_two.specs.registry_expr_22.eval();
        norsavel.big_two.specs.registry_expr_23.eval();
        norsavel.big_two.specs.registry_expr_24.eval();
        norsavel.big_two.specs.registry_expr_25.Register();
        norsavel.big_two.specs.registry_expr_26.eval();
        // Steps 27 to 29 register the nilable winner, the boolean game-over flag and the nilable
        // rules map.
        norsavel.big_two.specs.registry_expr_27.Register();
        norsavel.big_two.specs.registry_expr_28.Register();
        norsavel.big_two.specs.registry_expr_29.Register();
        norsavel.big_two.specs.registry_expr_30.eval();
        norsavel.big_two.specs.registry_expr_31.Define();
        norsavel.big_two.specs.registry_expr_32.eval();
        norsavel.big_two.specs.registry_expr_33.Define();
        norsavel.big_two.specs.registry_expr_34.Define();
        norsavel.big_two.specs.registry_expr_35.Define();
        norsavel.big_two.specs.registry_expr_36.Define();
        norsavel.big_two.specs.registry_expr_37.Define();
        norsavel.big_two.specs.registry_expr_38.Define();
        norsavel.big_two.specs.registry_expr_39.Define();
        norsavel.big_two.specs.registry_expr_40.eval();
        norsavel.big_two.specs.registry_expr_41.Define();
        norsavel.big_two.specs.registry_expr_42.Define();
        norsavel.big_two.specs.registry_expr_43.eval();
        norsavel.big_two.specs.registry_expr_44.eval();
        norsavel.big_two.specs.registry_expr_45.Define();
        norsavel.big_two.specs.registry_expr_46.eval();
        norsavel.big_two.specs.registry_expr_47.eval();
        norsavel.big_two.specs.registry_expr_48.eval();
        norsavel.big_two.specs.registry_expr_49.eval();
        norsavel.big_two.specs.registry_expr_50.Define();
        norsavel.big_two.specs.registry_expr_51.Define();
        norsavel.big_two.specs.registry_expr_52.Define();
        norsavel.big_two.specs.registry_expr_53.eval();
    }
}

/// <summary>
/// Runs every registration step in sequence. The order groups card, deck, player and state specs.
/// Keyword aliases such as state/next-pos to pos resolve when validation runs. Composite specs that
/// close over others are safest kept after their parts.
/// </summary>
public static class SpecBootstrap {
    public static void Initialize() {
        // Runs first, before any spec registration.
        a.big_two_expr_4.eval();
        a.big_two.specs.registry_expr_3.Register();
        a.big_two.specs.registry_expr_4.Register();
        a.big_two.specs.registry_expr_5.Register();
        a.big_two.specs.registry_expr_6.Register();
        a.big_two.specs.registry_expr_7.eval();
        a.big_two.specs.registry_expr_8.eval();
        a.big_two.specs.registry_expr_9.eval();
        a.big_two.specs.registry_expr_10.Register();
        a.big_two.specs.registry_expr_11.Register();
        a.big_two.specs.registry_expr_12.eval();
        a.big_two.specs.registry_expr_13.eval();
        a.big_two.specs.registry_expr_14.eval();
        a.big_two.specs.registry_expr_15.Register();
        a.big_two.specs.registry_expr_16.Register();
        a.big_two.specs.registry_expr_17.eval();
        a.big_two.specs.registry_expr_18.eval();
        a.big_two.specs.registry_expr_19.Register();
        a.big_two.specs.registry_expr_20.Register();
        a.big_two.specs.registry_expr_21.eval();
        a.big_two.specs.registry_expr_22.eval();
        a.big_two.specs.registry_expr_23.eval();
        a.big_two.specs.registry_expr_24.eval();
        a.big_two.specs.registry_expr_25.Register();
        a.big_two.specs.registry_expr_26.eval();
        a.big_two.specs.registry_expr_27.Register();
        a.big_two.specs.registry_expr_28.Register();
        a.big_two.specs.registry_expr_29.Register();
        a.big_two.specs.registry_expr_30.eval();
        // Define steps follow the base specs they can build on.
        a.big_two.specs.registry_expr_31.Define();
        a.big_two.specs.registry_expr_32.eval();
        a.big_two.specs.registry_expr_33.Define();
        a.big_two.specs.registry_expr_34.Define();
        a.big_two.specs.registry_expr_35.Define();
        a.big_two.specs.registry_expr_36.Define();
        a.big_two.specs.registry_expr_37.Define();
        a.big_two.specs.registry_expr_38.Define();
        a.big_two.specs.registry_expr_39.Define();
        a.big_two.specs.registry_expr_40.eval();
        a.big_two.specs.registry_expr_41.Define();
        a.big_two.specs.registry_expr_42.Define();
        a.big_two.specs.registry_expr_43.eval();
        a.big_two.specs.registry_expr_44.eval();
        a.big_two.specs.registry_expr_45.Define();
        a.big_two.specs.registry_expr_46.eval();
        a.big_two.specs.registry_expr_47.eval();
        a.big_two.specs.registry_expr_48.eval();
        a.big_two.specs.registry_expr_49.eval();
        a.big_two.specs.registry_expr_50.Define();
        a.big_two.specs.registry_expr_51.Define();
        a.big_two.specs.registry_expr_52.Define();
        a.big_two.specs.registry_expr_53.eval();
    }
}

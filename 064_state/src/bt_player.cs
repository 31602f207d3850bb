/*
 * Builds BTPlayer records in three ways: from three positional values, from a map or map-like
 * collection, or from a card collection plus optional positional options. The map path pours any
 * input that is not already map-equivalent into an empty array map with clojure.core/into, then
 * hands it to BTPlayer.create, which separates the three field keys from any extras. The card path
 * reads penalty-single, penalty-card and types-def from the rest arguments in that order. When
 * types-def is missing, it takes :types-def from the default rules, turns the cards into a
 * combination with bt-combination, and stores both penalty flags as real booleans.
 */
using clojure.lang;

public class BTPlayerFactory : global::clojure.lang.AFunction,
    global::Magic.Function<norsavel.big_two.state.BTPlayer,object,object,object>
    {

    /// <summary>
    /// Returns the concrete record type, so typed callers avoid a cast; invoke only forwards here
    /// and boxes nothing extra.
    /// </summary>
    public norsavel.big_two.state.BTPlayer invokeTyped(object combi, object penaltySingle, object penaltyCard) {
        return (new norsavel.big_two.state.BTPlayer(combi,penaltySingle,penaltyCard));
    }
    public override object invoke(object combi, object penaltySingle, object penaltyCard) {
            norsavel.big_two.state.BTPlayer ret0;
        ret0 = this.invokeTyped(combi,penaltySingle,penaltyCard);
        return ret0;
    }
    /// <summary>
    /// Only exactly three arguments are accepted, matching the three record fields with no metadata
    /// or extension map.
    /// </summary>
    public override bool HasArity(int arity) {
        if (arity != 3) {
            return false;
        }
        return true;
    }
}

public class BTPlayerCoercer : global::clojure.lang.AFunction,
    global::Magic.Function<norsavel.big_two.state.BTPlayer,object>
    {

    /// <summary>
    /// Vars are resolved once here, but their root is read on every call, so a redefinition of into
    /// or instance? is picked up.
    /// </summary>
    internal static readonly global::clojure.lang.Var IntoVar;

    internal static readonly global::clojure.lang.Var InstanceVar;
    static BTPlayerCoercer() {
        IntoVar = global::clojure.lang.RT.var("clojure.core", "into");
        InstanceVar = global::clojure.lang.RT.var("clojure.core", "instance?");
        }

    public norsavel.big_two.state.BTPlayer invokeTyped(object map) {
        // A map-equivalent input is passed through unchanged; anything else, such as a vector of
        // pairs [[:combi c]], is poured into {} to give {:combi c}, and any keys besides the three
        // fields end up in the record's extension map.
        return (norsavel.big_two.state.BTPlayer.create(((global::clojure.lang.IPersistentMap)((map is global::clojure.lang.MapEquivalence) ? map : ((global::clojure.lang.IFn)(BTPlayerCoercer.IntoVar.getRawRoot())).invoke(global::clojure.lang.PersistentArrayMap.EMPTY,map)))));
    }
    public override object invoke(object map) {
            norsavel.big_two.state.BTPlayer ret0;
        ret0 = this.invokeTyped(map);
        return ret0;
    }
    public override bool HasArity(int arity) {
        if (arity != 1) {
            return false;
        }
        return true;
    }
}

public class BTPlayerFromCardsFn : global::clojure.lang.RestFn {
    internal static readonly global::clojure.lang.Keyword TypesDefKey;

    internal static readonly global::clojure.lang.Var NthVar;

    internal static readonly global::clojure.lang.Var DefaultRulesVar;

    internal static readonly global::clojure.lang.Var BtCombinationVar;
    static BTPlayerFromCardsFn() {
        TypesDefKey = global::clojure.lang.Keyword.intern(null, "types-def");
        NthVar = global::clojure.lang.RT.var("clojure.core", "nth");
        DefaultRulesVar = global::clojure.lang.RT.var("norsavel.big-two.ruleset", "default-rules");
        BtCombinationVar = global::clojure.lang.RT.var("norsavel.big-two.combination", "bt-combination");
        }

    /// <summary>
    /// options is the positional rest of the arguments and may be null when only cards are given;
    /// nth with a null default then yields nil for each missing slot, e.g. calling with just cards
    /// gives both flags nil and no types-def.
    /// </summary>
    public norsavel.big_two.state.BTPlayer invokeTyped(object cards, global::clojure.lang.ISeq options) {
            object nth;
            object penaltySingle;
            object penaltyCard;
            object typesDef;
            norsavel.big_two.state.BTPlayer ret;
        nth = BTPlayerFromCardsFn.NthVar.getRawRoot();
        penaltySingle = ((global::clojure.lang.IFn)(nth)).invoke(options,0L,null);
        penaltyCard = ((global::clojure.lang.IFn)(nth)).invoke(options,1L,null);
        typesDef = ((global::clojure.lang.IFn)(nth)).invoke(options,2L,null);
        // Clojure truthiness: only nil and false are falsy, so an explicit false types-def also
        // falls back to the default rules.
        if (!(typesDef is bool ? (bool)typesDef : typesDef != null)) {
            // default-rules is called with no arguments and the :types-def keyword is applied to
            // its result as a lookup function.
            typesDef = ((global::clojure.lang.IFn)(BTPlayerFromCardsFn.TypesDefKey)).invoke(((global::clojure.lang.IFn)(BTPlayerFromCardsFn.DefaultRulesVar.getRawRoot())).invoke());
        }
        // Each penalty flag is collapsed to a true boolean, so a truthy value such as 1 is stored
        // as true and nil is stored as false.
        ret = (new norsavel.big_two.state.BTPlayer(((global::clojure.lang.IFn)(BTPlayerFromCardsFn.BtCombinationVar.getRawRoot())).invoke(typesDef,cards),global::clojure.lang.RT.booleanCast(penaltySingle) ? (object)true : (object)false,global::clojure.lang.RT.booleanCast(penaltyCard) ? (object)true : (object)false));
        return ret;
    }
    public override object doInvoke(object cards, object options) {
        return invokeTyped(cards,((global::clojure.lang.ISeq)options));
    }
    public override bool HasArity(int arity) {
        if (arity < 1) {
            return false;
        }
        return true;
    }
    /// <summary>
    /// One required argument means cards must always be present; everything after it is gathered
    /// into the options seq.
    /// </summary>
    public override int getRequiredArity() {
        return 1;
    }
}

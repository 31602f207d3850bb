using clojure.lang;

namespace norsavel.big_two
{
    /// <summary>
    /// (ns norsavel.big-two.combination.type (:require [norsavel.poker-utils.combination :as
    /// p-combi] [norsavel.big-two.combination.rank :as rank] [norsavel.big-two.combination.strength
    /// :as s])): first required by norsavel.big-two.combination, hence the class name.
    /// </summary>
    public static class combination_expr_3
    {
        public static void eval()
        {
            ((IFn)RT.var("clojure.core", "in-ns").getRawRoot()).invoke(Symbol.intern(null, "norsavel.big-two.combination.type"));
            ((IFn)new ReferRequireFn()).invoke();
            LockingTransaction.runInTransaction(new RefOpsFn());
        }
    }
}

namespace norsavel.big_two.combination
{
    /// <summary>
    /// (def legal-types [...]): every combination type Big Two knows, weakest first within a card
    /// count: :f-all finds a type's combinations in some cards, :f-strength places one in the
    /// type's strength range. :pass is the play of no cards.
    /// </summary>
    public static class type_expr_1
    {
        public static void eval()
        {
            RT.var("norsavel.big-two.combination.type", "legal-types").bindRoot(RT.vector(
                RT.map(Keyword.intern(null, "name"), Keyword.intern(null, "pass"), Keyword.intern(null, "cards-cnt"), 0L, Keyword.intern(null, "f-all"), ((IFn)RT.var("clojure.core", "constantly").getRawRoot()).invoke(RT.vector(PersistentVector.EMPTY))),
                RT.map(Keyword.intern(null, "name"), Keyword.intern(null, "single"), Keyword.intern(null, "cards-cnt"), 1L, Keyword.intern(null, "f-all"), new SortedSinglesFn(), Keyword.intern(null, "f-strength"), RT.var("norsavel.big-two.combination.strength", "single-strength").getRawRoot()),
                RT.map(Keyword.intern(null, "name"), Keyword.intern(null, "pair"), Keyword.intern(null, "cards-cnt"), 2L, Keyword.intern(null, "f-all"), new SortedPairsFn(), Keyword.intern(null, "f-strength"), RT.var("norsavel.big-two.combination.strength", "pair-strength").getRawRoot()),
                RT.map(Keyword.intern(null, "name"), Keyword.intern(null, "triple"), Keyword.intern(null, "cards-cnt"), 3L, Keyword.intern(null, "f-all"), new SortedTriplesFn(), Keyword.intern(null, "f-strength"), RT.var("norsavel.big-two.combination.strength", "triple-strength").getRawRoot()),
                RT.map(Keyword.intern(null, "name"), Keyword.intern(null, "straight"), Keyword.intern(null, "cards-cnt"), 5L, Keyword.intern(null, "f-all"), new SortedStraightsFn(), Keyword.intern(null, "f-strength"), RT.var("norsavel.big-two.combination.strength", "straight-strength").getRawRoot()),
                RT.map(Keyword.intern(null, "name"), Keyword.intern(null, "flush"), Keyword.intern(null, "cards-cnt"), 5L, Keyword.intern(null, "f-all"), new SortedFlushesFn(), Keyword.intern(null, "f-strength"), RT.var("norsavel.big-two.combination.strength", "flush-strength").getRawRoot()),
                RT.map(Keyword.intern(null, "name"), Keyword.intern(null, "full-house"), Keyword.intern(null, "cards-cnt"), 5L, Keyword.intern(null, "f-all"), RT.var("norsavel.poker-utils.combination", "full-houses").getRawRoot(), Keyword.intern(null, "f-strength"), RT.var("norsavel.big-two.combination.strength", "full-house-strength").getRawRoot()),
                RT.map(Keyword.intern(null, "name"), Keyword.intern(null, "four-of-a-kind"), Keyword.intern(null, "cards-cnt"), 5L, Keyword.intern(null, "f-all"), RT.var("norsavel.poker-utils.combination", "four-of-a-kind").getRawRoot(), Keyword.intern(null, "f-strength"), RT.var("norsavel.big-two.combination.strength", "four-of-a-kind-strength").getRawRoot()),
                RT.map(Keyword.intern(null, "name"), Keyword.intern(null, "straight-flush"), Keyword.intern(null, "cards-cnt"), 5L, Keyword.intern(null, "f-all"), new SortedStraightFlushesFn(), Keyword.intern(null, "f-strength"), RT.var("norsavel.big-two.combination.strength", "straight-flush-strength").getRawRoot())));
        }
    }

    /// <summary>
    /// (defn name-type [types]): the types by name.
    /// </summary>
    public static class type_expr_2
    {
        public static void eval()
        {
            Var v = RT.var("norsavel.big-two.combination.type", "name-type");
            v.bindRoot(new RecordKeysFn());
            v.setMeta(RT.mapUniqueKeys(Keyword.intern(null, "arglists"), PersistentList.create(new object[] {RT.vector(Symbol.intern(null, "types"))})));
        }
    }

    /// <summary>
    /// (defn cnt-type [types]): the types grouped by card count.
    /// </summary>
    public static class type_expr_3
    {
        public static void eval()
        {
            Var v = RT.var("norsavel.big-two.combination.type", "cnt-type");
            v.bindRoot(new RecordMetaKeysFn());
            v.setMeta(RT.mapUniqueKeys(Keyword.intern(null, "arglists"), PersistentList.create(new object[] {RT.vector(Symbol.intern(null, "types"))})));
        }
    }

    /// <summary>
    /// (defn create-types [types-def]): the legal types a rule set's [name flag] pairs name, a truthy
    /// flag set as a key of the type.
    /// </summary>
    public static class type_expr_4
    {
        public static void eval()
        {
            Var v = RT.var("norsavel.big-two.combination.type", "create-types");
            v.bindRoot(new LegalTypesFn());
            v.setMeta(RT.mapUniqueKeys(Keyword.intern(null, "arglists"), PersistentList.create(new object[] {RT.vector(Symbol.intern(null, "types-def"))})));
        }
    }

    /// <summary>
    /// (def default-types-def [[:pass] [:single] ...]): every legal type, no flags.
    /// </summary>
    public static class type_expr_5
    {
        public static void eval()
        {
            RT.var("norsavel.big-two.combination.type", "default-types-def").bindRoot(RT.vector(RT.vector(Keyword.intern(null, "pass")), RT.vector(Keyword.intern(null, "single")), RT.vector(Keyword.intern(null, "pair")), RT.vector(Keyword.intern(null, "triple")), RT.vector(Keyword.intern(null, "straight")), RT.vector(Keyword.intern(null, "flush")), RT.vector(Keyword.intern(null, "full-house")), RT.vector(Keyword.intern(null, "four-of-a-kind")), RT.vector(Keyword.intern(null, "straight-flush"))));
        }
    }
}

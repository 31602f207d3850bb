/*
 * Registers the clojure.spec function spec for norsavel.big-two/advance. Its arguments are one
 * value tagged :move that must conform to ::move, and its return must conform to ::state. Its :fn
 * part joins four relation checks with s/and. Each check takes the map spec builds from the
 * conformed :args and :ret, and compares a part of the move's :state with the same part of the
 * returned state. The parts compared are :next-pos, the second element of :on-table, :on-table as
 * a whole, and :players together with the first element of :on-table. The quoted forms are what
 * spec reports, while the four validator objects are what actually runs.
 */
namespace norsavel {
    using System.Runtime;
    using clojure.lang;
    
    
    /// <summary>
    /// Registers the function spec for norsavel.big-two/advance with clojure.spec. The class holds
    /// no state; all work happens in Register, which must run before any spec instrumentation or
    /// checking of advance is expected to see this spec.
    /// </summary>
    public static class big_two_expr_9 {
        
        /// <summary>
        /// Passes def-impl the quoted fspec form and a live spec from fspec-impl. Its seven
        /// arguments are the args spec and its form, the ::state ret spec and its keyword, the
        /// s/and spec and its form, and no generator. Inside the s/and spec, and-spec-impl pairs
        /// each quoted fn form with the validator at the same index, so NextPosAdvanceValidator
        /// must stay first and PlayersPassAdvanceValidator last for a failure report to name the
        /// right form. The checks run in that order and stop at the first failure. Running Register
        /// again replaces the registry entry for advance.
        /// </summary>
        public static void Register() {
            ((IFn)RT.var("clojure.spec.alpha", "def-impl").getRawRoot()).invoke(Symbol.intern("norsavel.big-two", "advance"), PersistentList.create(new object[] {
                        Symbol.intern("clojure.spec.alpha", "fspec"),
                        Keyword.intern(null, "args"),
                        PersistentList.create(new object[] {
                                Symbol.intern("clojure.spec.alpha", "cat"),
                                Keyword.intern(null, "move"),
                                Keyword.intern("norsavel.big-two.specs.registry", "move")}),
                        Keyword.intern(null, "ret"),
                        Keyword.intern("norsavel.big-two.specs.registry", "state"),
                        Keyword.intern(null, "fn"),
                        PersistentList.create(new object[] {
                                Symbol.intern("clojure.spec.alpha", "and"),
                                PersistentList.create(new object[] {
                                        Symbol.intern(null, "fn*"),
                                        RT.vector(new object[] {
                                                Symbol.intern(null, "p1__34279#")}),
                                        PersistentList.create(new object[] {
                                                Symbol.intern("norsavel.big-two.specs.validation", "advance-next-pos-accurate?"),
                                                PersistentList.create(new object[] {
                                                        Symbol.intern("clojure.core", "->"),
                                                        Symbol.intern(null, "p1__34279#"),
                                                        Keyword.intern(null, "args"),
                                                        Keyword.intern(null, "move"),
                                                        Keyword.intern(null, "state"),
                                                        Keyword.intern(null, "next-pos")}),
                                                PersistentList.create(new object[] {
                                                        Symbol.intern("clojure.core", "->"),
                                                        Symbol.intern(null, "p1__34279#"),
                                                        Keyword.intern(null, "ret"),
                                                        Keyword.intern(null, "next-pos")})})}),
                                PersistentList.create(new object[] {
                                        Symbol.intern(null, "fn*"),
                                        RT.vector(new object[] {
                                                Symbol.intern(null, "p1__34280#")}),
                                        PersistentList.create(new object[] {
                                                Symbol.intern("norsavel.big-two.specs.validation", "advance-pass-accurate?"),
                                                PersistentList.create(new object[] {
                                                        Symbol.intern("clojure.core", "->"),
                                                        Symbol.intern(null, "p1__34280#"),
                                                        Keyword.intern(null, "args"),
                                                        Keyword.intern(null, "move"),
                                                        Keyword.intern(null, "state"),
                                                        Keyword.intern(null, "on-table"),
                                                        Symbol.intern("clojure.core", "second")}),
                                                PersistentList.create(new object[] {
                                                        Symbol.intern("clojure.core", "->"),
                                                        Symbol.intern(null, "p1__34280#"),
                                                        Keyword.intern(null, "ret"),
                                                        Keyword.intern(null, "on-table"),
                                                        Symbol.intern("clojure.core", "second")})})}),
                                PersistentList.create(new object[] {
                                        Symbol.intern(null, "fn*"),
                                        RT.vector(new object[] {
                                                Symbol.intern(null, "p1__34281#")}),
                                        PersistentList.create(new object[] {
                                                Symbol.intern("norsavel.big-two.specs.validation", "advance-on-table-accurate?"),
                                                PersistentList.create(new object[] {
                                                        Symbol.intern("clojure.core", "->"),
                                                        Symbol.intern(null, "p1__34281#"),
                                                        Keyword.intern(null, "args"),
                                                        Keyword.intern(null, "move"),
                                                        Keyword.intern(null, "state"),
                                                        Keyword.intern(null, "on-table")}),
                                                PersistentList.create(new object[] {
                                                        Symbol.intern("clojure.core", "->"),
                                                        Symbol.intern(null, "p1__34281#"),
                                                        Keyword.intern(null, "ret"),
                                                        Keyword.intern(null, "on-table")})})}),
                                PersistentList.create(new object[] {
                                        Symbol.intern(null, "fn*"),
                                        RT.vector(new object[] {
                                                Symbol.intern(null, "p1__34282#")}),
                                        PersistentList.create(new object[] {
                                                Symbol.intern("norsavel.big-two.specs.validation", "advance-players-pass-accurate?"),
                                                PersistentList.create(new object[] {
                                                        Symbol.intern("clojure.core", "->"),
                                                        Symbol.intern(null, "p1__34282#"),
                                                        Keyword.intern(null, "args"),
                                                        Keyword.intern(null, "move"),
                                                        Keyword.intern(null, "state"),
                                                        Keyword.intern(null, "players")}),
                                                PersistentList.create(new object[] {
                                                        Symbol.intern("clojure.core", "->"),
                                                        Symbol.intern(null, "p1__34282#"),
                                                        Keyword.intern(null, "ret"),
                                                        Keyword.intern(null, "players")}),
                                                PersistentList.create(new object[] {
                                                        Symbol.intern("clojure.core", "->"),
                                                        Symbol.intern(null, "p1__34282#"),
                                                        Keyword.intern(null, "args"),
                                                        Keyword.intern(null, "move"),
                                                        Keyword.intern(null, "state"),
                                                        Keyword.intern(null, "on-table"),
                                                        Symbol.intern("clojure.core", "first")}),
                                                PersistentList.create(new object[] {
                                                        Symbol.intern("clojure.core", "->"),
                                                        Symbol.intern(null, "p1__34282#"),
                                                        Keyword.intern(null, "ret"),
                                                        Keyword.intern(null, "on-table"),
                                                        Symbol.intern("clojure.core", "first")})})})})}), ((IFn)RT.var("clojure.spec.alpha", "fspec-impl").getRawRoot()).invoke(((IFn)RT.var(
                        "clojure.spec.alpha",
                        "spec-impl").getRawRoot()).invoke(PersistentList.create(new object[] {
                                Symbol.intern("clojure.spec.alpha", "cat"),
                                Keyword.intern(null, "move"),
                                Keyword.intern("norsavel.big-two.specs.registry", "move")}), ((IFn)RT.var("clojure.spec.alpha", "cat-impl").getRawRoot()).invoke(RT.vector(new object[] {
                                Keyword.intern(null, "move")}), RT.vector(new object[] {
                                Keyword.intern("norsavel.big-two.specs.registry", "move")}), RT.vector(new object[] {
                                Keyword.intern("norsavel.big-two.specs.registry", "move")})), null, null),
                    PersistentList.create(new object[] {
                            Symbol.intern("clojure.spec.alpha", "cat"),
                            Keyword.intern(null, "move"),
                            Keyword.intern("norsavel.big-two.specs.registry", "move")}), ((IFn)RT.var("clojure.spec.alpha", "spec-impl").getRawRoot()).invoke(Keyword.intern(
                        "norsavel.big-two.specs.registry",
                        "state"), Keyword.intern("norsavel.big-two.specs.registry", "state"), null, null), Keyword.intern("norsavel.big-two.specs.registry", "state"),
                    ((IFn)RT.var("clojure.spec.alpha", "spec-impl").getRawRoot()).invoke(PersistentList.create(new object[] {
                                Symbol.intern("clojure.spec.alpha", "and"),
                                PersistentList.create(new object[] {
                                        Symbol.intern(null, "fn*"),
                                        RT.vector(new object[] {
                                                Symbol.intern(null, "p1__34279#")}),
                                        PersistentList.create(new object[] {
                                                Symbol.intern("norsavel.big-two.specs.validation", "advance-next-pos-accurate?"),
                                                PersistentList.create(new object[] {
                                                        Symbol.intern("clojure.core", "->"),
                                                        Symbol.intern(null, "p1__34279#"),
                                                        Keyword.intern(null, "args"),
                                                        Keyword.intern(null, "move"),
                                                        Keyword.intern(null, "state"),
                                                        Keyword.intern(null, "next-pos")}),
                                                PersistentList.create(new object[] {
                                                        Symbol.intern("clojure.core", "->"),
                                                        Symbol.intern(null, "p1__34279#"),
                                                        Keyword.intern(null, "ret"),
                                                        Keyword.intern(null, "next-pos")})})}),
                                PersistentList.create(new object[] {
                                        Symbol.intern(null, "fn*"),
                                        RT.vector(new object[] {
                                                Symbol.intern(null, "p1__34280#")}),
                                        PersistentList.create(new object[] {
                                                Symbol.intern("norsavel.big-two.specs.validation", "advance-pass-accurate?"),
                                                PersistentList.create(new object[] {
                                                        Symbol.intern("clojure.core", "->"),
                                                        Symbol.intern(null, "p1__34280#"),
                                                        Keyword.intern(null, "args"),
                                                        Keyword.intern(null, "move"),
                                                        Keyword.intern(null, "state"),
                                                        Keyword.intern(null, "on-table"),
                                                        Symbol.intern("clojure.core", "second")}),
                                                PersistentList.create(new object[] {
                                                        Symbol.intern("clojure.core", "->"),
                                                        Symbol.intern(null, "p1__34280#"),
                                                        Keyword.intern(null, "ret"),
                                                        Keyword.intern(null, "on-table"),
                                                        Symbol.intern("clojure.core", "second")})})}),
                                PersistentList.create(new object[] {
                                        Symbol.intern(null, "fn*"),
                                        RT.vector(new object[] {
                                                Symbol.intern(null, "p1__34281#")}),
                                        PersistentList.create(new object[] {
                                                Symbol.intern("norsavel.big-two.specs.validation", "advance-on-table-accurate?"),
                                                PersistentList.create(new object[] {
                                                        Symbol.intern("clojure.core", "->"),
                                                        Symbol.intern(null, "p1__34281#"),
                                                        Keyword.intern(null, "args"),
                                                        Keyword.intern(null, "move"),
                                                        Keyword.intern(null, "state"),
                                                        Keyword.intern(null, "on-table")}),
                                                PersistentList.create(new object[] {
                                                        Symbol.intern("clojure.core", "->"),
                                                        Symbol.intern(null, "p1__34281#"),
                                                        Keyword.intern(null, "ret"),
                                                        Keyword.intern(null, "on-table")})})}),
                                PersistentList.create(new object[] {
                                        Symbol.intern(null, "fn*"),
                                        RT.vector(new object[] {
                                                Symbol.intern(null, "p1__34282#")}),
                                        PersistentList.create(new object[] {
                                                Symbol.intern("norsavel.big-two.specs.validation", "advance-players-pass-accurate?"),
                                                PersistentList.create(new object[] {
                                                        Symbol.intern("clojure.core", "->"),
                                                        Symbol.intern(null, "p1__34282#"),
                                                        Keyword.intern(null, "args"),
                                                        Keyword.intern(null, "move"),
                                                        Keyword.intern(null, "state"),
                                                        Keyword.intern(null, "players")}),
                                                PersistentList.create(new object[] {
                                                        Symbol.intern("clojure.core", "->"),
                                                        Symbol.intern(null, "p1__34282#"),
                                                        Keyword.intern(null, "ret"),
                                                        Keyword.intern(null, "players")}),
                                                PersistentList.create(new object[] {
                                                        Symbol.intern("clojure.core", "->"),
                                                        Symbol.intern(null, "p1__34282#"),
                                                        Keyword.intern(null, "args"),
                                                        Keyword.intern(null, "move"),
                                                        Keyword.intern(null, "state"),
                                                        Keyword.intern(null, "on-table"),
                                                        Symbol.intern("clojure.core", "first")}),
                                                PersistentList.create(new object[] {
                                                        Symbol.intern("clojure.core", "->"),
                                                        Symbol.intern(null, "p1__34282#"),
                                                        Keyword.intern(null, "ret"),
                                                        Keyword.intern(null, "on-table"),
                                                        Symbol.intern("clojure.core", "first")})})})}), ((IFn)RT.var("clojure.spec.alpha", "and-spec-impl").getRawRoot()).invoke(RT.vector(
                        new object[] {
                            PersistentList.create(new object[] {
                                    Symbol.intern("clojure.core", "fn"),
                                    RT.vector(new object[] {
                                            Symbol.intern(null, "%")}),
                                    PersistentList.create(new object[] {
                                            Symbol.intern("norsavel.big-two.specs.validation", "advance-next-pos-accurate?"),
                                            PersistentList.create(new object[] {
                                                    Symbol.intern("clojure.core", "->"),
                                                    Symbol.intern(null, "%"),
                                                    Keyword.intern(null, "args"),
                                                    Keyword.intern(null, "move"),
                                                    Keyword.intern(null, "state"),
                                                    Keyword.intern(null, "next-pos")}),
                                            PersistentList.create(new object[] {
                                                    Symbol.intern("clojure.core", "->"),
                                                    Symbol.intern(null, "%"),
                                                    Keyword.intern(null, "ret"),
                                                    Keyword.intern(null, "next-pos")})})}),
                            PersistentList.create(new object[] {
                                    Symbol.intern("clojure.core", "fn"),
                                    RT.vector(new object[] {
                                            Symbol.intern(null, "%")}),
                                    PersistentList.create(new object[] {
                                            Symbol.intern("norsavel.big-two.specs.validation", "advance-pass-accurate?"),
                                            PersistentList.create(new object[] {
                                                    Symbol.intern("clojure.core", "->"),
                                                    Symbol.intern(null, "%"),
                                                    Keyword.intern(null, "args"),
                                                    Keyword.intern(null, "move"),
                                                    Keyword.intern(null, "state"),
                                                    Keyword.intern(null, "on-table"),
                                                    Symbol.intern("clojure.core", "second")}),
                                            PersistentList.create(new object[] {
                                                    Symbol.intern("clojure.core", "->"),
                                                    Symbol.intern(null, "%"),
                                                    Keyword.intern(null, "ret"),
                                                    Keyword.intern(null, "on-table"),
                                                    Symbol.intern("clojure.core", "second")})})}),
                            PersistentList.create(new object[] {
                                    Symbol.intern("clojure.core", "fn"),
                                    RT.vector(new object[] {
                                            Symbol.intern(null, "%")}),
                                    PersistentList.create(new object[] {
                                            Symbol.intern("norsavel.big-two.specs.validation", "advance-on-table-accurate?"),
                                            PersistentList.create(new object[] {
                                                    Symbol.intern("clojure.core", "->"),
                                                    Symbol.intern(null, "%"),
                                                    Keyword.intern(null, "args"),
                                                    Keyword.intern(null, "move"),
                                                    Keyword.intern(null, "state"),
                                                    Keyword.intern(null, "on-table")}),
                                            PersistentList.create(new object[] {
                                                    Symbol.intern("clojure.core", "->"),
                                                    Symbol.intern(null, "%"),
                                                    Keyword.intern(null, "ret"),
                                                    Keyword.intern(null, "on-table")})})}),
                            PersistentList.create(new object[] {
                                    Symbol.intern("clojure.core", "fn"),
                                    RT.vector(new object[] {
                                            Symbol.intern(null, "%")}),
                                    PersistentList.create(new object[] {
                                            Symbol.intern("norsavel.big-two.specs.validation", "advance-players-pass-accurate?"),
                                            PersistentList.create(new object[] {
                                                    Symbol.intern("clojure.core", "->"),
                                                    Symbol.intern(null, "%"),
                                                    Keyword.intern(null, "args"),
                                                    Keyword.intern(null, "move"),
                                                    Keyword.intern(null, "state"),
                                                    Keyword.intern(null, "players")}),
                                            PersistentList.create(new object[] {
                                                    Symbol.intern("clojure.core", "->"),
                                                    Symbol.intern(null, "%"),
                                                    Keyword.intern(null, "ret"),
                                                    Keyword.intern(null, "players")}),
                                            PersistentList.create(new object[] {
                                                    Symbol.intern("clojure.core", "->"),
                                                    Symbol.intern(null, "%"),
                                                    Keyword.intern(null, "args"),
                                                    Keyword.intern(null, "move"),
                                                    Keyword.intern(null, "state"),
                                                    Keyword.intern(null, "on-table"),
                                                    Symbol.intern("clojure.core", "first")}),
                                            PersistentList.create(new object[] {
                                                    Symbol.intern("clojure.core", "->"),
                                                    Symbol.intern(null, "%"),
                                                    Keyword.intern(null, "ret"),
                                                    Keyword.intern(null, "on-table"),
                                                    Symbol.intern("clojure.core", "first")})})})}), RT.vector(new object[] {
                            new NextPosAdvanceValidator(),
                            new PassAdvanceValidator(),
                            new OnTableAdvanceValidator(),
                            new PlayersPassAdvanceValidator()}), null), null, null), PersistentList.create(new object[] {
                        Symbol.intern("clojure.spec.alpha", "and"),
                        PersistentList.create(new object[] {
                                Symbol.intern(null, "fn*"),
                                RT.vector(new object[] {
                                        Symbol.intern(null, "p1__34279#")}),
                                PersistentList.create(new object[] {
                                        Symbol.intern("norsavel.big-two.specs.validation", "advance-next-pos-accurate?"),
                                        PersistentList.create(new object[] {
                                                Symbol.intern("clojure.core", "->"),
                                                Symbol.intern(null, "p1__34279#"),
                                                Keyword.intern(null, "args"),
                                                Keyword.intern(null, "move"),
                                                Keyword.intern(null, "state"),
                                                Keyword.intern(null, "next-pos")}),
                                        PersistentList.create(new object[] {
                                                Symbol.intern("clojure.core", "->"),
                                                Symbol.intern(null, "p1__34279#"),
                                                Keyword.intern(null, "ret"),
                                                Keyword.intern(null, "next-pos")})})}),
                        PersistentList.create(new object[] {
                                Symbol.intern(null, "fn*"),
                                RT.vector(new object[] {
                                        Symbol.intern(null, "p1__34280#")}),
                                PersistentList.create(new object[] {
                                        Symbol.intern("norsavel.big-two.specs.validation", "advance-pass-accurate?"),
                                        PersistentList.create(new object[] {
                                                Symbol.intern("clojure.core", "->"),
                                                Symbol.intern(null, "p1__34280#"),
                                                Keyword.intern(null, "args"),
                                                Keyword.intern(null, "move"),
                                                Keyword.intern(null, "state"),
                                                Keyword.intern(null, "on-table"),
                                                Symbol.intern("clojure.core", "second")}),
                                        PersistentList.create(new object[] {
                                                Symbol.intern("clojure.core", "->"),
                                                Symbol.intern(null, "p1__34280#"),
                                                Keyword.intern(null, "ret"),
                                                Keyword.intern(null, "on-table"),
                                                Symbol.intern("clojure.core", "second")})})}),
                        PersistentList.create(new object[] {
                                Symbol.intern(null, "fn*"),
                                RT.vector(new object[] {
                                        Symbol.intern(null, "p1__34281#")}),
                                PersistentList.create(new object[] {
                                        Symbol.intern("norsavel.big-two.specs.validation", "advance-on-table-accurate?"),
                                        PersistentList.create(new object[] {
                                                Symbol.intern("clojure.core", "->"),
                                                Symbol.intern(null, "p1__34281#"),
                                                Keyword.intern(null, "args"),
                                                Keyword.intern(null, "move"),
                                                Keyword.intern(null, "state"),
                                                Keyword.intern(null, "on-table")}),
                                        PersistentList.create(new object[] {
                                                Symbol.intern("clojure.core", "->"),
                                                Symbol.intern(null, "p1__34281#"),
                                                Keyword.intern(null, "ret"),
                                                Keyword.intern(null, "on-table")})})}),
                        PersistentList.create(new object[] {
                                Symbol.intern(null, "fn*"),
                                RT.vector(new object[] {
                                        Symbol.intern(null, "p1__34282#")}),
                                PersistentList.create(new object[] {
                                        Symbol.intern("norsavel.big-two.specs.validation", "advance-players-pass-accurate?"),
                                        PersistentList.create(new object[] {
                                                Symbol.intern("clojure.core", "->"),
                                                Symbol.intern(null, "p1__34282#"),
                                                Keyword.intern(null, "args"),
                                                Keyword.intern(null, "move"),
                                                Keyword.intern(null, "state"),
                                                Keyword.intern(null, "players")}),
                                        PersistentList.create(new object[] {
                                                Symbol.intern("clojure.core", "->"),
                                                Symbol.intern(null, "p1__34282#"),
                                                Keyword.intern(null, "ret"),
                                                Keyword.intern(null, "players")}),
                                        PersistentList.create(new object[] {
                                                Symbol.intern("clojure.core", "->"),
                                                Symbol.intern(null, "p1__34282#"),
                                                Keyword.intern(null, "args"),
                                                Keyword.intern(null, "move"),
                                                Keyword.intern(null, "state"),
                                                Keyword.intern(null, "on-table"),
                                                Symbol.intern("clojure.core", "first")}),
                                        PersistentList.create(new object[] {
                                                Symbol.intern("clojure.core", "->"),
                                                Symbol.intern(null, "p1__34282#"),
                                                Keyword.intern(null, "ret"),
                                                Keyword.intern(null, "on-table"),
                                                Symbol.intern("clojure.core", "first")})})})}), null));
        }
    }
}

/*
 * Static Var slots, null until assigned, shared by all TournamentCreateFn code.
 */
using clojure.lang;

public partial class TournamentCreateFn {
    internal static Var IntoVar;
    internal static Var InstanceVar;
}

/*
 * Maps a phase keyword to the one after it in the fixed order :start, :bid, :trump, :bury, :play,
 * :end, using PhaseMismatchPredicate to skip the entries before the given phase.
 */
using clojure.lang;

public class NextPhaseFunction : AFunction
{
    static NextPhaseFunction()
    {
        StartKeyword = Keyword.intern(null, "start");
        TrumpKeyword = Keyword.intern(null, "trump");
        BuryKeyword = Keyword.intern(null, "bury");
        PlayKeyword = Keyword.intern(null, "play");
        EndKeyword = Keyword.intern(null, "end");
        BidKeyword = Keyword.intern(null, "bid");
        SecondVar = RT.var("clojure.core", "second");
        DropWhileVar = RT.var("clojure.core", "drop-while");
        NotEqualsVar = RT.var("clojure.core", "not=");
    }

    public NextPhaseFunction()
    {
    }

    static internal global::clojure.lang.Keyword StartKeyword;

    static internal global::clojure.lang.Keyword TrumpKeyword;

    static internal global::clojure.lang.Keyword BuryKeyword;

    static internal global::clojure.lang.Keyword PlayKeyword;

    static internal global::clojure.lang.Keyword EndKeyword;

    static internal global::clojure.lang.Keyword BidKeyword;

    static internal global::clojure.lang.Var SecondVar;

    static internal global::clojure.lang.Var DropWhileVar;

    static internal global::clojure.lang.Var NotEqualsVar;

    public override object invoke(object phase)
    {
        // The order of this vector defines the phase sequence. Inserting a phase changes what the
        // phase before it advances to.
        object all_phases = RT.vector(StartKeyword, BidKeyword, TrumpKeyword, BuryKeyword, PlayKeyword, EndKeyword);
        object rotate_to_phase = new PhaseMismatchPredicate
                             {
                                 phase = phase
                             };
        // drop-while keeps the sequence from the first match and second takes the entry after it.
        // :trump gives (:trump :bury :play :end) and then :bury. :end gives (:end) and then nil,
        // as does any phase not in the vector.
        return ((IFn)(SecondVar.getRawRoot())).invoke(((IFn)(DropWhileVar.getRawRoot())).invoke(rotate_to_phase, all_phases));
    }

    public override bool HasArity(int c)
    {
        if (c != 1)
        {
            return false;
        }

        return true;
    }

}

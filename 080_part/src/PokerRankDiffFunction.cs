/*
 * A Clojure function that maps two values through a one-argument function and returns the first
 * result minus the second, using clojure.core/-.
 */
using System;
using clojure.lang;
public class PokerRankDiffFunction : AFunction
{
    readonly static internal Var NumMapPokerVar,MinusVar;
    static PokerRankDiffFunction(){NumMapPokerVar = RT.var("norsavel.poker-utils.combination.rank", "num-map-poker");MinusVar = RT.var("clojure.core", "-");}
    public override Object invoke(Object num1, Object num2)
    {
        // The two-argument form uses num-map-poker from the rank namespace as the mapping
        // function, read at call time.
        return invoke(num1, num2, NumMapPokerVar.getRawRoot());
    }
    public override Object invoke(Object num1, Object num2,Object n)
    {
        return ((IFn)MinusVar.getRawRoot()).invoke(((IFn)n).invoke(num1), ((IFn)n).invoke(num2));
    }
    public override bool HasArity(int n)
    {
        return n == 2 || n == 3;
    }
}

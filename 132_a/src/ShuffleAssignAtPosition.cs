/*
 * Reduction step that deals one position by strategy unless that position is already assigned. The
 * accumulator is read as [assigned remaining], and contains? checks the position. An unassigned
 * position gets the cards that assign-cards-by-strategy returns for the strategy and a shuffled
 * remaining deck, and that call's leftover cards become the new remainder.
 */
using clojure.lang;

public class ShuffleAssignAtPosition : clojure.lang.AFunction
{
    internal static Var ContainsVar;
    internal static Var NthVar;
    internal static Var ShuffleVar;
    internal static Var AssocVar;
    internal static Var AssignByStrategyVar;
    /// <summary>
    /// Strategy value passed straight to the assign-cards-by-strategy multimethod for every
    /// position in the reduce.
    /// </summary>
    internal object Strategy;

    static ShuffleAssignAtPosition()
    {
        ShuffleAssignAtPosition.ContainsVar = clojure.lang.RT.var("clojure.core", "contains?");
        ShuffleAssignAtPosition.NthVar = clojure.lang.RT.var("clojure.core", "nth");
        ShuffleAssignAtPosition.ShuffleVar = clojure.lang.RT.var("clojure.core", "shuffle");
        ShuffleAssignAtPosition.AssocVar = clojure.lang.RT.var("clojure.core", "assoc");
        ShuffleAssignAtPosition.AssignByStrategyVar = clojure.lang.RT.var("norsavel.poker-utils.gen", "assign-cards-by-strategy");
    }

    public ShuffleAssignAtPosition()
    {
    }

    public override APersistentVector invokeTyped(object acc, object pos)
    {
        object pair = acc;
        IFn nthFirst = (IFn) ShuffleAssignAtPosition.NthVar.getRawRoot();
        object firstSource = pair;
        long firstIndex = 0L;
        object firstNotFound = (object) null;
        object assigned = nthFirst.invoke(firstSource, (object) firstIndex, firstNotFound);
        IFn nthSecond = (IFn) ShuffleAssignAtPosition.NthVar.getRawRoot();
        object secondSource = pair;
        long secondIndex = 1L;
        object secondNotFound = (object) null;
        object remaining = nthSecond.invoke(secondSource, (object) secondIndex, secondNotFound);
        IFn containsFn = (IFn) ShuffleAssignAtPosition.ContainsVar.getRawRoot();
        object assignedMap = assigned;
        object position = pos;
        // contains? tests key presence, so a position mapped to nil still counts as assigned and
        // is skipped. AssignStrAtPosition, by contrast, checks the truthiness of the value it
        // looks up.
        object alreadyAssigned = containsFn.invoke(assignedMap, position);
        object result;
        if (!(alreadyAssigned is bool ? (bool) alreadyAssigned : alreadyAssigned != null))
        {
            IFn assignFn = (IFn) ShuffleAssignAtPosition.AssignByStrategyVar.getRawRoot();
            object type = this.Strategy;
            IFn shuffleFn = (IFn) ShuffleAssignAtPosition.ShuffleVar.getRawRoot();
            object toShuffle = remaining;
            // Shuffling before each call gives the strategy the remaining cards in a new random
            // order, so two runs over the same input can deal differently.
            object shuffled = shuffleFn.invoke(toShuffle);
            object dealt = assignFn.invoke(type, shuffled);
            IFn nthCards = (IFn) ShuffleAssignAtPosition.NthVar.getRawRoot();
            object cardsSource = dealt;
            long cardsIndex = 0L;
            object cardsNotFound = (object) null;
            object cards = nthCards.invoke(cardsSource, (object) cardsIndex, cardsNotFound);
            IFn nthRest = (IFn) ShuffleAssignAtPosition.NthVar.getRawRoot();
            object restSource = dealt;
            long restIndex = 1L;
            object restNotFound = (object) null;
            object rest = nthRest.invoke(restSource, (object) restIndex, restNotFound);
            // The multimethod's result is read as [cards rest]. For example, with assigned {0 x},
            // pos 1 gives [{0 x, 1 cards} rest], while pos 0 would return the pair unchanged.
            result = (object) (APersistentVector) clojure.lang.RT.vector(new object[2]
            {
                ((IFn) ShuffleAssignAtPosition.AssocVar.getRawRoot()).invoke(assigned, pos, cards),
                rest
            });
        }
        else
        {
            result = (object) (APersistentVector) clojure.lang.RT.vector(new object[2]
            {
                assigned,
                remaining
            });
        }
        return (APersistentVector) result;
    }

    public override object invoke(object acc, object pos)
    {
        return (object) this.invokeTyped(acc, pos);
    }

    public override bool HasArity(int arity)
    {
        if (arity != 2)
        {
            return false;
        }
        return true;
    }
}

/*
 * Reduction step that deals cards for one position from a fixed assignment-string map. It splits
 * the accumulator into the assigned map and the remaining cards, then looks the position up. With
 * no string it passes the pair through; otherwise it returns the dealt cards added under that
 * position, with the leftover cards as the new remainder.
 */
using clojure.lang;

public class AssignStrAtPosition : clojure.lang.AFunction
{
    internal static Var NthVar;
    internal static Var AssignCardsByStrVar;
    internal static Var AssocVar;
    /// <summary>
    /// Map from position to assignment string, set by AssignCardsStepByStrFn before the reduce
    /// starts; RT.get returns nil for a missing key.
    /// </summary>
    internal object AssignStrMap;

    static AssignStrAtPosition()
    {
        AssignStrAtPosition.NthVar = clojure.lang.RT.var("clojure.core", "nth");
        AssignStrAtPosition.AssignCardsByStrVar = clojure.lang.RT.var("norsavel.poker-utils.gen", "assign-cards-by-str");
        AssignStrAtPosition.AssocVar = clojure.lang.RT.var("clojure.core", "assoc");
    }

    public AssignStrAtPosition()
    {
    }

    public override APersistentVector invokeTyped(object acc, object pos)
    {
        object pair = acc;
        IFn nthFirst = (IFn) AssignStrAtPosition.NthVar.getRawRoot();
        object firstSource = pair;
        long firstIndex = 0L;
        object firstNotFound = (object) null;
        // nth with a nil default means a missing first or second element becomes nil rather than
        // an error.
        object assigned = nthFirst.invoke(firstSource, (object) firstIndex, firstNotFound);
        IFn nthSecond = (IFn) AssignStrAtPosition.NthVar.getRawRoot();
        object secondSource = pair;
        long secondIndex = 1L;
        object secondNotFound = (object) null;
        object remaining = nthSecond.invoke(secondSource, (object) secondIndex, secondNotFound);
        object assignStr = clojure.lang.RT.get(this.AssignStrMap, pos);
        object test = assignStr;
        object result;
        // Clojure truthiness applies: nil or false means there is no string for this position, so
        // both parts of the pair pass through unchanged.
        if (!(assignStr is bool ? (bool) test : test != null))
        {
            result = (object) (APersistentVector) clojure.lang.RT.vector(new object[2]
            {
                assigned,
                remaining
            });
        }
        else
        {
            object str = assignStr;
            // assign-cards-by-str gets the string and the current remaining cards, and its result
            // is read as [cards rest]. For example, with the map {0 s}, pos 0 gives [(assoc
            // assigned 0 cards) rest], while pos 1 leaves the pair as it was.
            object dealt = ((IFn) AssignStrAtPosition.AssignCardsByStrVar.getRawRoot()).invoke(str, remaining);
            object cards = ((IFn) AssignStrAtPosition.NthVar.getRawRoot()).invoke(dealt, (object) 0L, (object) null);
            object rest = ((IFn) AssignStrAtPosition.NthVar.getRawRoot()).invoke(dealt, (object) 1L, (object) null);
            result = (object) (APersistentVector) clojure.lang.RT.vector(new object[2]
            {
                ((IFn) AssignStrAtPosition.AssocVar.getRawRoot()).invoke(assigned, pos, cards),
                rest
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

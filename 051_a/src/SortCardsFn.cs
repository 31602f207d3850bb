/*
 * Sorts one hand with sort-cards, passing false and the :level-card-num of the captured rules.
 * setup fills the rules field with the final ruleset, so a level number decided during setup is
 * used for every hand.
 */
using Magic;
using clojure.lang;


public class SortCardsFn : AFunction
{
    static Keyword LevelCardNumKey;

    static Var SortCardsVar;

    internal object rules;

    static SortCardsFn()
    {
        LevelCardNumKey = Keyword.intern(null, "level-card-num");
        SortCardsVar = RT.var("nornerio.gd.combination", "sort-cards");
    }

    public SortCardsFn()
    {
    }

    public override object invoke(object i)
    {
        return ((IFn)SortCardsVar.getRawRoot()).invoke(i, false, ((IFn)LevelCardNumKey).invoke(rules));
    }

    public override bool HasArity(int i)
    {
        if (i != 1)
        {
            return false;
        }
        return true;
    }
}

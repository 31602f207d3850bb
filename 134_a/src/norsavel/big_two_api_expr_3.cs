/*
 * Registers a big-two method on the setup-game multimethod. The method turns its options into a
 * map, builds an initial state from the :rules entry with setup, and wraps the state and options
 * together through bt-game.
 */
using clojure.lang;

namespace norsavel
{
    public static class big_two_api_expr_3
    {
        public static void eval()
        {
            ((MultiFn)RT.var("norsavel.game-protocols.game", "setup-game").getRawRoot()).addMethod(Keyword.intern((string)null, "big-two"), new GameSetupFunction());
        }
    }
}
public class GameSetupFunction : AFunction
{
    internal static Keyword RulesKeyword;
    internal static Var SetupVar;
    internal static Var SeqPredicateVar;
    internal static Var SeqVar;
    internal static Var BtGameVar;

    static GameSetupFunction()
    {
        RulesKeyword = Keyword.intern((string)null, "rules");
        SetupVar = RT.var("norsavel.big-two", "setup");
        SeqPredicateVar = RT.var("clojure.core", "seq?");
        SeqVar = RT.var("clojure.core", "seq");
        BtGameVar = RT.var("norsavel.big-two-api", "bt-game");
    }

    public override object invoke(object options)
    {
        object isSeqFn = SeqPredicateVar.getRawRoot();
        object seqFn = SeqVar.getRawRoot();
        object setupFn = SetupVar.getRawRoot();
        object btGameFn = BtGameVar.getRawRoot();
        // A seq of alternating keys and values, such as (:rules r :x 1), becomes the map {:rules
        // r, :x 1}. Any other value, including a map, is used unchanged.
        object optionsMap = RT.booleanCast(((IFn)isSeqFn).invoke(options)) ? PersistentHashMap.create((ISeq)((IFn)seqFn).invoke(options)) : options;
        object rulesKey = RulesKeyword;
        object rules = RT.get(optionsMap, rulesKey);
        object state = ((IFn)setupFn).invoke(rules);
        // The whole options map, not just the rules, is passed along as the game's properties.
        return ((IFn)btGameFn).invoke(state, optionsMap);
    }

    public override bool HasArity(int num)
    {
        bool result;
        if (num != 1)
        {
            result = false;
        }
        else
        {
            result = true;
        }
        return result;
    }
}

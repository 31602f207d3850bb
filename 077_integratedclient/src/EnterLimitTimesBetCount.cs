using Clojure = clojure.lang;

public class EnterLimitTimesBetCount : Clojure.AFunction {
    internal static Clojure.Keyword BetCountKey;
    internal static Clojure.Keyword EnterLimitKey;
    internal static Clojure.Var MultiplyVar;
    internal static Clojure.Var IsSeqVar;
    internal static Clojure.Var SeqVar;
    
    static EnterLimitTimesBetCount() {
        
        BetCountKey = ((Clojure.Keyword)(Clojure.Keyword.intern("field", "bet-count")));
        EnterLimitKey = ((Clojure.Keyword)(Clojure.Keyword.intern("field", "enter-limit")));
        MultiplyVar = ((Clojure.Var)Clojure.RT.var("clojure.core", "*"));
        IsSeqVar = ((Clojure.Var)Clojure.RT.var("clojure.core", "seq?"));
        SeqVar = ((Clojure.Var)Clojure.RT.var("clojure.core", "seq"));
    }
    
    public EnterLimitTimesBetCount() {
    }
    
    public override object invoke(object arg) {
        
        object game = arg;
        
        object is_seq = ((Clojure.IFn)(IsSeqVar.getRawRoot())).invoke(game);
        
        object m = ((is_seq is bool flag) ? flag : is_seq != null) ? Clojure.PersistentHashMap.create(((Clojure.ISeq)(((Clojure.IFn)(SeqVar.getRawRoot())).invoke(((Clojure.ISeq)game))))) : game;
        
        // A missing enter-limit defaults to -1, so bet-count 3 alone gives -1 × 3 = -3. With
        // enter-limit 5 and bet-count 2 the result is 10.
        object enter_limit = Clojure.RT.get(m, EnterLimitKey, -1L);
        
        // A missing bet-count defaults to 0, which makes the product 0 whatever the enter-limit
        // is.
        object bet_count = Clojure.RT.get(m, BetCountKey, 0L);
        
        return ((Clojure.IFn)(MultiplyVar.getRawRoot())).invoke(enter_limit, bet_count);
    }
    
    public override bool HasArity(int arity) {
        if (arity != 1) return false;
        return true;
    }
}

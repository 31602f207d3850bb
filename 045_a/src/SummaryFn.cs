/// <summary>
/// Returns the state's :summary entry, or nil when the state has none.
/// </summary>
public class SummaryFn : clojure.lang.AFunction{
    internal static clojure.lang.Keyword SummaryKeyword;
    static SummaryFn(){SummaryKeyword = clojure.lang.Keyword.intern(null, "summary");}
public SummaryFn(){}
public override object invoke(object state){return ((clojure.lang.IFn)(SummaryKeyword)).invoke(state);}
public override bool HasArity(int c) { if (c != 1) return false; return true; }
}

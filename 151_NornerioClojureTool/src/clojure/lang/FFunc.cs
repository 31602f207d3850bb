namespace clojure.lang
{
    // Delegates that Clj.Fn turns into Clojure functions; the return type comes last, as in Func.
    public delegate TResult FFunc<out TResult>();
    public delegate TResult FFunc<in T1, out TResult>(T1 a1);
    public delegate TResult FFunc<in T1, in T2, out TResult>(T1 a1, T2 a2);
    public delegate TResult FFunc<in T1, in T2, in T3, out TResult>(T1 a1, T2 a2, T3 a3);
    public delegate TResult FFunc<in T1, in T2, in T3, in T4, out TResult>(T1 a1, T2 a2, T3 a3, T4 a4);
}

namespace Clojure
{
    /// <summary>
    /// Marks a compiled top-level form of nornerio.gd with the source file it was loaded from.
    /// Only this part names it, so it lives here: a global Clojure namespace in the runtime would
    /// clash with the parts that alias clojure.lang as Clojure.
    /// </summary>
    [System.AttributeUsage(System.AttributeTargets.Class)]
    public sealed class LoadAttribute : System.Attribute
    {
        public bool IsDir { get; set; }
        public string Source { get; set; }
    }
}

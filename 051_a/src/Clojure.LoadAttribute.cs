// Stands in for the Clojure CLR runtime's Clojure.LoadAttribute, which marks a compiled top-level form with its source
// file. Only this part names it; in the shared runtime stand-in its namespace Clojure clashed with the parts' `using
// Clojure = clojure.lang;` aliases.
namespace Clojure
{
    [System.AttributeUsage(System.AttributeTargets.Class)]
    public sealed class LoadAttribute : System.Attribute
    {
        public bool IsDir { get; set; }
        public string Source { get; set; }
    }
}

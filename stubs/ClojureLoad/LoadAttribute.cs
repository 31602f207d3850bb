// Stands in for the Clojure CLR compiler's Clojure.LoadAttribute, which marks a compiled top-level form with its source file.
namespace Clojure
{
    [System.AttributeUsage(System.AttributeTargets.Class)]
    public sealed class LoadAttribute : System.Attribute
    {
        public bool IsDir { get; set; }
        public string Source { get; set; }
    }
}

// Stands in for Clojure CLR runtime classes the parts name only in using aliases (clojure.lang Reflector, LispReader, CSharp),
// and the Clojure.LoadAttribute that marks a compiled top-level form with its source file.
namespace clojure.lang
{
    public static class Reflector { }
    public static class LispReader { }
    public static class CSharp { }
}

namespace Clojure
{
    [System.AttributeUsage(System.AttributeTargets.Class)]
    public sealed class LoadAttribute : System.Attribute
    {
        public bool IsDir { get; set; }
        public string Source { get; set; }
    }
}

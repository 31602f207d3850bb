// Stands in for Clojure CLR runtime classes the parts name only in using aliases (clojure.lang Reflector, LispReader, CSharp).
namespace clojure.lang
{
    public static class Reflector { }
    public static class LispReader { }
    public static class CSharp { }
}

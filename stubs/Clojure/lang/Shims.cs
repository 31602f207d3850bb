// Stands in for Clojure CLR runtime classes the parts name only in using aliases (clojure.lang Reflector, LispReader, CSharp, Array).
namespace clojure.lang
{
    public static class Reflector { }
    public static class LispReader { }
    public static class CSharp { }
    public static class Array { }
}

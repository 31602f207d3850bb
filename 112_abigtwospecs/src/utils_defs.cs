/*
 * Defines the shared bounds and helper functions of the big-two specs utils namespace. One Def
 * helper binds each var's root and sets its metadata. Fn builds the single-arity :arglists and
 * :doc map, so each helper's metadata names its parameters.
 */
using clojure.lang;
namespace norsavel.big_two.specs
{
  /// <summary>
  /// The def steps of norsavel.big-two.specs.utils: the player and card-count bounds the specs and
  /// generators share (player counts are int-in [min-player, max-player)), then the helper fns.
  /// </summary>
  internal static class UtilsDefs
  {
    internal static void Def(string name, object value, IPersistentMap meta)
    {
      Var v = clojure.lang.RT.var("norsavel.big-two.specs.utils", name);
      v.bindRoot(value);
      // setMeta adds :ns and :name to the map it is given, so a missing meta is replaced by an
      // empty map rather than passed on as null.
      v.setMeta(meta ?? PersistentArrayMap.EMPTY);
    }
    /// <summary>
    /// For example, Fn("d", "c1", "c2") gives {:arglists ([c1 c2]) :doc "d"}, with one vector and
    /// so one arity.
    /// </summary>
    internal static IPersistentMap Fn(string doc, params string[] args)
    {
      object[] syms = new object[args.Length];
      for (int i = 0; i < args.Length; i++) syms[i] = clojure.lang.Symbol.intern((string)null, args[i]);
      return (IPersistentMap)clojure.lang.RT.mapUniqueKeys(clojure.lang.Keyword.intern((string)null, "arglists"), PersistentList.create(new object[] { clojure.lang.RT.vector(syms) }), clojure.lang.Keyword.intern((string)null, "doc"), doc);
    }
  }
  public static class utils_expr_0
  {
    /// <summary>
    /// The bound is a long, as a Clojure integer literal would be. With the half-open range [2, 5),
    /// the player counts made are 2, 3 or 4.
    /// </summary>
    public static void eval() { UtilsDefs.Def("min-player", 2L, null); }
  }
  public static class utils_expr_1
  {
    public static void eval() { UtilsDefs.Def("max-player", 5L, null); }
  }
  public static class utils_expr_2
  {
    public static void eval() { UtilsDefs.Def("nb-cards-min", 5L, null); }
  }
  public static class utils_expr_3
  {
    public static void eval() { UtilsDefs.Def("nb-cards-max", 52L, null); }
  }
  public static class utils_expr_4
  {
    public static void eval() { UtilsDefs.Def("random-partition", new HandDealer(), UtilsDefs.Fn("Splits `cards` into the hands of a random number of players plus the cards on table (nil when none are left).", "cards")); }
  }
  public static class utils_expr_5
  {
    public static void eval() { UtilsDefs.Def("max-pos", new LastPlayerIndex(), UtilsDefs.Fn("Returns the highest position of the `players`.", "players")); }
  }
  public static class utils_expr_6
  {
    public static void eval() { UtilsDefs.Def("cards-subset?", new SubsetChecker(), UtilsDefs.Fn("Returns true if the cards `c1` are all in `c2`.", "c1", "c2")); }
  }
}

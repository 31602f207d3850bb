/*
 * Finds the position of a value in a collection. IndexOfFn puts the sought value in a
 * UserMatchFilter and hands that filter to keep-indexed, which calls it with each index and item
 * and keeps the non-nil results. first of that lazy sequence gives the earliest matching index, or
 * nil when nothing matches.
 */
using System;
using clojure.lang;

/// <summary>
/// Returns the index when the item equals the stored value, and nil otherwise, so keep-indexed
/// drops non-matches; index 0 is not nil, so a match at position 0 is kept.
/// </summary>
public class UserMatchFilter : AFunction
{
  
  internal static Var EqualsVar;
  /// <summary>
  /// The sought value; it is compared with clojure.core/= and must be set before the filter is
  /// invoked.
  /// </summary>
  internal Object user;
  
  static UserMatchFilter()
  {
    EqualsVar = RT.var("clojure.core", "=");
  }
  
  public UserMatchFilter ()
  {
  }
  public override object invoke (object i, object u)
  {
    Object matches = ((IFn)(EqualsVar.getRawRoot())).invoke(u, user);
        if ((matches is bool) ? (bool) matches : (matches != null))
        {
            return i;
        }
        else
        {
            return null;
        }
  }
  public override bool HasArity (int a)
    {
        if (a != 2)
            return false;
        return true;
    }
}
/// <summary>
/// index-of: the index of the first item of coll equal to x (the first of keep-indexed), or nil.
/// </summary>
public class IndexOfFn : AFunction
{
  internal static Keyword StartLineKey;
  internal static Keyword SourceSpanKey;
  internal static Keyword EndColumnKey;
  internal static Keyword ColumnKey;
  internal static Keyword LineKey;
  internal static Keyword EndLineKey;
  internal static Keyword StartColumnKey;
  internal static Var FirstVar;
  internal static Var EqualsVar;
  internal static Var KeepIndexedVar;
  
  static IndexOfFn()
  {
        StartLineKey = Keyword.intern(null, "start-line");
        SourceSpanKey = Keyword.intern(null, "source-span");
        EndColumnKey = Keyword.intern(null, "end-column");
        ColumnKey = Keyword.intern(null, "column");
        LineKey = Keyword.intern(null, "line");
        EndLineKey = Keyword.intern(null, "end-line");
        StartColumnKey = Keyword.intern(null, "start-column");
    FirstVar = RT.var("clojure.core", "first");
        EqualsVar = RT.var("clojure.core", "=");
        KeepIndexedVar = RT.var("clojure.core", "keep-indexed");
  }
  
  public IndexOfFn ()
  {
  }
  /// <summary>
  /// The index of the first item of coll equal to x, or nil.
  /// </summary>
  public override object invoke (object coll, object x)
  {
    // For coll [:a :b :a] and x :b, keep-indexed yields (1), so the result is 1; for an empty
    // coll, first of the empty sequence gives nil.
    UserMatchFilter match = new UserMatchFilter();
    match.user = x;
    return ((IFn)(FirstVar.getRawRoot())).invoke(((IFn)(KeepIndexedVar.getRawRoot())).invoke(match, coll));
  }
  public override bool HasArity (int a)
    {
        if (a != 2)
            return false;
        return true;
    }
}

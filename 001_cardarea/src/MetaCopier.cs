/*
 * Maps a function over a map's values while keeping its keys and metadata. The map is reduced with
 * reduce-kv into a transient, using a MappedAssoc step that holds the value function. The
 * transient is then frozen with persistent!, and the original metadata is attached to the result.
 */
using clojure.lang;
using Magic;
using Symbol = clojure.lang.Symbol;
using CSharp = clojure.lang.CSharp;
using Var = clojure.lang.Var;

public class MetaCopier : AFunction
{
  internal static Keyword StartLineKey;
  internal static Keyword SourceSpanKey;
  internal static Keyword EndColumnKey;
  internal static Keyword ColumnKey;
  internal static Keyword LineKey;
  internal static Keyword EndLineKey;
  internal static Keyword StartColumnKey;
  internal static Var MetaVar;
  internal static Var WithMetaVar;
  internal static Var PersistentBangVar;
  internal static Var AssocBangVar;
  internal static Var ReduceKvVar;
  internal static Var InstanceOfVar;
  internal static Var TransientVar;
  
  static MetaCopier()
  {
    StartLineKey = Keyword.intern(null, "start-line");
    SourceSpanKey = Keyword.intern(null, "source-span");
    EndColumnKey = Keyword.intern(null, "end-column");
    ColumnKey = Keyword.intern(null, "column");
    LineKey = Keyword.intern(null, "line");
    EndLineKey = Keyword.intern(null, "end-line");
    StartColumnKey = Keyword.intern(null, "start-column");
        MetaVar = RT.var("clojure.core", "meta");
    WithMetaVar = RT.var("clojure.core", "with-meta");
        PersistentBangVar = RT.var("clojure.core", "persistent!");
        AssocBangVar = RT.var("clojure.core", "assoc!");
        ReduceKvVar = RT.var("clojure.core", "reduce-kv");
    InstanceOfVar = RT.var("clojure.core", "instance?");
    TransientVar = RT.var("clojure.core", "transient");
  }
  
  public MetaCopier ()
  {
  }
  /// <summary>
  /// m with f applied to every value, same keys and metadata; a map that cannot go transient is
  /// rebuilt from {}.
  /// </summary>
  public override object invoke (object m, object f)
  {
    // instance? returns a boolean, which the next line reads with Clojure truthiness: only nil and
    // false count as false.
    object editable = ((IFn)(InstanceOfVar.getRawRoot())).invoke(typeof(IEditableCollection), m);
    // Editable maps are made transient as they are, so all keys start in place and each assoc!
    // just replaces a value; other maps start from an empty array map and gain every key through
    // assoc!.
    object start = ((IFn)(TransientVar.getRawRoot())).invoke(((editable is bool) ? (bool) editable : (editable != null)) ? m : PersistentArrayMap.EMPTY);
    MappedAssoc step = new MappedAssoc();
    step.valueMapper = f;
    // reduce-kv calls the step with (acc k v) for each entry, so {:a 1 :b 2} with inc becomes {:a
    // 2 :b 3}; persistent! ends the transient's use.
    object mapped = ((IFn)(PersistentBangVar.getRawRoot())).invoke(((IFn)(ReduceKvVar.getRawRoot())).invoke(step, start, m));
    // The metadata is read from the input map, not from the rebuilt one, so a nil meta stays nil.
    return ((IFn)(WithMetaVar.getRawRoot())).invoke(mapped, ((IFn)(MetaVar.getRawRoot())).invoke(m));
  }
  public override bool HasArity (int a)
    {
        if (a != 2)
            return false;
        return true;
    }
}

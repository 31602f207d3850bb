/*
 * Defines two small one-argument Clojure functions as classes. ChongGuanCheck tests whether an
 * entry's first element is the :chong-guan keyword. AppendRecord appends its AppendedValue to the
 * vector at index 0 of a record collection.
 */
using clojure.lang;

public class ChongGuanCheck : clojure.lang.AFunction {
    internal static clojure.lang.Keyword ChongGuan;
    internal static clojure.lang.Var First;
    internal static clojure.lang.Var Equal;
    static ChongGuanCheck() {
        ChongGuan = clojure.lang.Keyword.intern(Symbol.intern((string)null, "chong-guan"));
        First = clojure.lang.RT.var("clojure.core", "first");
        Equal = clojure.lang.RT.var("clojure.core", "=");
    }

    #region Methods

    /// <summary>
    /// Resolves = and first through their var roots on each call, so a redefined root is picked up;
    /// a nil or empty entry yields nil from first and therefore false.
    /// </summary>
    public override object invoke(object entry) {
        return ((IFn)Equal.getRawRoot())
          .invoke((object)ChongGuan, (object)((IFn)First.getRawRoot()).invoke((object)entry));
      }

    public override bool HasArity(int arity) {
        if (arity != 1) {
            return false;
        }
        return true;
      }

    #endregion
  }
public class AppendRecord : clojure.lang.AFunction {
    internal static clojure.lang.Var Update;
    internal static clojure.lang.Var Conj;
    internal object AppendedValue;
    static AppendRecord() {
        Update = clojure.lang.RT.var("clojure.core", "update");
        Conj = clojure.lang.RT.var("clojure.core", "conj");
    }

    #region Methods

    public override object invoke(object records) {
        // nil or false falls back to [[]], so nil with AppendedValue 7 becomes [[7]].
        object current = (records is bool ? (bool)records : records != null) ? records : RT.vector(PersistentVector.EMPTY);
        return ((IFn)Update.getRawRoot()).invoke((object)current, (object)0L, Conj.getRawRoot(), (object)AppendedValue);
      }

    public override bool HasArity(int arity) {
        if (arity != 1) {
            return false;
        }
        return true;
      }

    #endregion
  }

/*
 * Builds a phase's starting state from map m by setting :next-pos to the :boss value. When the
 * :timing inside :raise-config equals :after-bury, it also merges in the map that
 * open-raise-window returns for m. A seq argument is first turned into a hash map, and otherwise m
 * is used as it is.
 */
using System;
using clojure.lang;

public class InitPhaseFn : clojure.lang.AFunction {
    internal static Keyword KeyBoss = clojure.lang.Keyword.intern(null, "boss");
    internal static Keyword KeyAfterBury = clojure.lang.Keyword.intern(null, "after-bury");
    internal static Keyword KeyRaiseConfig = clojure.lang.Keyword.intern(null, "raise-config");
    internal static Keyword KeyNextPos = clojure.lang.Keyword.intern(null, "next-pos");
    internal static Keyword KeyTiming = clojure.lang.Keyword.intern(null, "timing");
    internal static Var FnMerge = RT.var("clojure.core", "merge");
    internal static Var FnOpenRaiseWindow = RT.var("nornerio.eqw.core", "open-raise-window");
    internal static Var FnSeq = RT.var("clojure.core", "seq");
    internal static Var FnEquals = RT.var("clojure.core", "=");
    internal static Var FnIsSeq = RT.var("clojure.core", "seq?");
    public InitPhaseFn() {}
    public override Object invoke(Object m_arg) {
        var m_value = m_arg;
        var m_is_seq = ((IFn)FnIsSeq.getRawRoot()).invoke(m_value);
        var m = (m_is_seq is bool ? (bool)m_is_seq : (object)null != m_is_seq) ? PersistentHashMap.create((ISeq)((IFn)FnSeq.getRawRoot()).invoke((ISeq)m_value)) : m_value;
        var boss = RT.get(m, KeyBoss);
        var raise_config = RT.get(m, KeyRaiseConfig);
        // Because merge lets later maps win, the new :next-pos replaces any value m already
        // carries.
        var state = ((IFn)FnMerge.getRawRoot()).invoke(m, (APersistentMap)RT.mapUniqueKeys(KeyNextPos, boss));
        var raise_after_bury = ((IFn)FnEquals.getRawRoot()).invoke(KeyAfterBury, ((IFn)KeyTiming).invoke(raise_config));
        // open-raise-window receives the original m, not state. Its keys are merged last, so they
        // override both m and :next-pos wherever they overlap.
        return (raise_after_bury is bool ? (bool)raise_after_bury : (object)null != raise_after_bury)
            ? ((IFn)FnMerge.getRawRoot()).invoke(state, ((IFn)FnOpenRaiseWindow.getRawRoot()).invoke(m))
            : state;
    }
    public override bool HasArity(int i) {
        if (i != 1) {
            return false;
        }
        return true;
    }
}

/*
 * Multimethod handler that files one countdown in a map keyed by the countdown's :sn, replacing
 * any earlier countdown with the same :sn. A countdown given as a seq of alternating keys and
 * values is first turned into a hash map. When the countdowns map is nil or false, a new empty
 * sorted map is used, so entries stay ordered by :sn.
 */
using System;
using clojure.lang;

public class CountdownUpdate : AFunction
{
  internal static Keyword SnKey;
  internal static Var SortedMapVar;
  internal static Var IsSeqVar;
  internal static Var AssocVar;
  internal static Var SeqVar;

  static CountdownUpdate()
  {
    CountdownUpdate.SnKey = Keyword.intern((string) null, "sn");
    CountdownUpdate.SortedMapVar = RT.var("clojure.core", "sorted-map");
    CountdownUpdate.IsSeqVar = RT.var("clojure.core", "seq?");
    CountdownUpdate.AssocVar = RT.var("clojure.core", "assoc");
    CountdownUpdate.SeqVar = RT.var("clojure.core", "seq");
  }

  public CountdownUpdate()
  {
  }

  public override Object invoke(Object f, Object countdowns, Object countdownArg)
  {
    Object isSeq = (Object) ((IFn) CountdownUpdate.IsSeqVar.getRawRoot()).invoke(countdownArg);
    // For example, the seq (:sn 4 :left 10) becomes {:sn 4, :left 10}, while a map is used as it
    // is.
    Object countdown = (isSeq is bool ? (bool) isSeq : isSeq != null) ? PersistentHashMap.create((ISeq) ((IFn) CountdownUpdate.SeqVar.getRawRoot()).invoke((Object) (ISeq) countdownArg)) : countdownArg;
    Object sn = RT.get(countdown, (Object) CountdownUpdate.SnKey);
    IFn assoc = (IFn) CountdownUpdate.AssocVar.getRawRoot();
    Object reference;
    if (countdowns is bool ? (bool) countdowns : countdowns != null)
      reference = (Object) countdowns;
    else
      reference = ((IFn) CountdownUpdate.SortedMapVar.getRawRoot()).invoke();
    return assoc.invoke(reference, sn, countdown);
  }

  public override bool HasArity(int n)
  {
    return n == 3;
  }
}

/*
 * Sets up the Clojure namespace nornerio.loop-frame.event and implements its event dispatch.
 * Loading moves into the namespace, refers clojure.core into it, and adds the namespace symbol to
 * *loaded-libs* inside an STM transaction. Dispatch derefs the system to find the event fns
 * registered under the event's :event-id. It runs each fn through the run-event var and sends
 * every [key value] pair of the returned effect map through the run-effect var. Failures are
 * wrapped as ex-info maps carrying a :reason keyword, and the dispatcher routes them, along with
 * unknown events, to the :exception effect instead of throwing.
 */
using System;

public static class LoopFrameInitializer
{
  public static void Initialize()
  {
    #line hidden
    // The namespace set-up runs first and the remaining expressions run after it in this fixed
    // order.
    nornerio.loop_frame_expr_1.eval();
    nornerio.loop_frame.event_expr_0.eval();
    nornerio.loop_frame.event_expr_1.eval();
    nornerio.loop_frame.event_expr_2.eval();
  }
}
public class CoreReferFunction : clojure.lang.AFunction
{
  internal static clojure.lang.Var ReferVar;
  
  static CoreReferFunction()
  {
    ReferVar = clojure.lang.RT.var("clojure.core", "refer");
  }

  [System.Diagnostics.DebuggerNonUserCodeAttribute]
  public CoreReferFunction() {}

  [System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override object invoke()
  {
    // An empty binding frame is pushed, and the finally block pops it, so the thread's binding
    // stack stays balanced even when refer throws.
    clojure.lang.Var.pushThreadBindings((clojure.lang.Associative)clojure.lang.PersistentArrayMap.EMPTY);
    try
    {
      // Refers every public var of clojure.core into the current namespace, which in-ns has just
      // set to nornerio.loop-frame.event.
      return ((clojure.lang.IFn)ReferVar.getRawRoot()).invoke(clojure.lang.Symbol.intern((string)null, "clojure.core"));
    }
    finally
    {
      clojure.lang.Var.popThreadBindings();
    }
  }

  [System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override bool HasArity(int arity)
  {
    // The function accepts only zero arguments.
    if (arity != 0)
    {
      return false;
    }
    return true;
  }
}
public class MarkEventLoadedFunction : clojure.lang.AFunction
{
  internal static clojure.lang.Var CommuteVar;
  internal static clojure.lang.Var ConjVar;
  internal static clojure.lang.Var DerefVar;
  
  static MarkEventLoadedFunction()
  {
    CommuteVar = clojure.lang.RT.var("clojure.core", "commute");
    ConjVar = clojure.lang.RT.var("clojure.core", "conj");
    DerefVar = clojure.lang.RT.var("clojure.core", "deref");
  }

  [System.Diagnostics.DebuggerNonUserCodeAttribute]
  public MarkEventLoadedFunction() {}

  [System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override object invoke()
  {
    // Derefs the *loaded-libs* var to reach its ref, then commutes conj of the namespace symbol
    // into it; commute requires a running transaction, which runInTransaction supplies.
    return ((clojure.lang.IFn)CommuteVar.getRawRoot()).invoke(((clojure.lang.IFn)DerefVar.getRawRoot()).invoke(clojure.lang.RT.var("clojure.core", "*loaded-libs*")), ConjVar.getRawRoot(), clojure.lang.Symbol.intern((string)null, "nornerio.loop-frame.event"));
  }

  [System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override bool HasArity(int arity)
  {
    if (arity != 0)
    {
      return false;
    }
    return true;
  }
}
namespace nornerio
{
  public static class loop_frame_expr_1
  {
  
    public static void eval()
    {
      ((clojure.lang.IFn)clojure.lang.RT.var("clojure.core", "in-ns").getRawRoot()).invoke(clojure.lang.Symbol.intern((string)null, "nornerio.loop-frame.event"));
      ((clojure.lang.IFn)new CoreReferFunction()).invoke();
      object _;
      // The comparison is between two different constant symbols, so the transaction runs on every
      // call of eval.
      if (!clojure.lang.Symbol.intern((string)null, "nornerio.loop-frame.event").Equals(clojure.lang.Symbol.intern((string)null, "clojure.core")))
      {
        clojure.lang.LockingTransaction.runInTransaction(new MarkEventLoadedFunction());
        _ = null;
      }
      else
        _ = null;
    }

  }
}
public class RunEventErrorFunction : clojure.lang.AFunction
{
  internal static clojure.lang.Keyword ReasonKey;
  internal static clojure.lang.Keyword EventKey;
  internal static clojure.lang.Keyword RunEventErrorKey;
  internal static clojure.lang.Keyword ExceptionKey;
  internal static clojure.lang.Var ExInfoVar;
  internal static clojure.lang.Var DerefVar;
  
  static RunEventErrorFunction()
  {
    ReasonKey = clojure.lang.Keyword.intern((string)null, "reason");
    EventKey = clojure.lang.Keyword.intern((string)null, "event");
    RunEventErrorKey = clojure.lang.Keyword.intern((string)null, "run-event-error");
    ExceptionKey = clojure.lang.Keyword.intern((string)null, "exception");
    ExInfoVar = clojure.lang.RT.var("clojure.core", "ex-info");
    DerefVar = clojure.lang.RT.var("clojure.core", "deref");
  }

  [System.Diagnostics.DebuggerNonUserCodeAttribute]
  public RunEventErrorFunction() {}

  /// <summary>
  /// Runs one event fn on the current system state and the event; its effect map comes back. A
  /// failure is thrown again as an ex-info of reason :run-event-error.
  /// </summary>
  public override object invoke(object system, object @event, object eventFn)
  {
    try
    {
      // The system is dereferenced at call time, so each event fn sees the state as it stands at
      // that moment, including changes made by effects that ran earlier.
      return ((clojure.lang.IFn)eventFn).invoke(((clojure.lang.IFn)DerefVar.getRawRoot()).invoke(system), @event);
    }
    catch (System.Exception e)
    {
      // The data map is {:reason :run-event-error, :event event, :exception e}, and e is also
      // passed as the cause, so the original stack trace is kept.
      throw (System.Exception)((clojure.lang.IFn)ExInfoVar.getRawRoot()).invoke("run event error", clojure.lang.RT.mapUniqueKeys(ReasonKey, RunEventErrorKey, EventKey, @event, ExceptionKey, e), e);
    }
  }

  [System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override bool HasArity(int arity)
  {
    if (arity != 3)
    {
      return false;
    }
    return true;
  }
}
public class RunEffectErrorFunction : clojure.lang.AFunction
{
  internal static clojure.lang.Keyword ReasonKey;
  internal static clojure.lang.Keyword ExceptionKey;
  internal static clojure.lang.Keyword EffectKey;
  internal static clojure.lang.Keyword RunEffectErrorKey;
  internal static clojure.lang.Var NthVar;
  internal static clojure.lang.Var ExInfoVar;
  
  static RunEffectErrorFunction()
  {
    ReasonKey = clojure.lang.Keyword.intern((string)null, "reason");
    ExceptionKey = clojure.lang.Keyword.intern((string)null, "exception");
    EffectKey = clojure.lang.Keyword.intern((string)null, "effect");
    RunEffectErrorKey = clojure.lang.Keyword.intern((string)null, "run-effect-error");
    NthVar = clojure.lang.RT.var("clojure.core", "nth");
    ExInfoVar = clojure.lang.RT.var("clojure.core", "ex-info");
  }

  [System.Diagnostics.DebuggerNonUserCodeAttribute]
  public RunEffectErrorFunction() {}

  /// <summary>
  /// Runs one [effect-key value] effect with the effect fn of that key, given the system and the
  /// value; a key no effect fn takes (the :hyperlink/type of a link an event fn gives back as its
  /// effects) runs nothing. A failure is thrown again as an ex-info of reason :run-effect-error.
  /// </summary>
  public override object invoke(object system, object effectFns, object effect)
  {
    object effectKey = ((clojure.lang.IFn)NthVar.getRawRoot()).invoke(effect, 0L, null);
    object value = ((clojure.lang.IFn)NthVar.getRawRoot()).invoke(effect, 1L, null);
    // The effect fn is looked up by key; when effectFns is null or has no such key, the result is
    // null.
    object effectFn = clojure.lang.RT.get(effectFns, effectKey);
    try
    {
      // Only the effect fn call sits inside the try, so only its failures are wrapped as
      // :run-effect-error.
      return effectFn == null ? null : ((clojure.lang.IFn)effectFn).invoke(system, value);
    }
    catch (System.Exception e)
    {
      throw (System.Exception)((clojure.lang.IFn)ExInfoVar.getRawRoot()).invoke("run effect error", clojure.lang.RT.mapUniqueKeys(ReasonKey, RunEffectErrorKey, EffectKey, effect, ExceptionKey, e), e);
    }
  }

  [System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override bool HasArity(int arity)
  {
    if (arity != 3)
    {
      return false;
    }
    return true;
  }
}
public class RunEventsFunction : clojure.lang.AFunction
{
  internal static clojure.lang.Var RunEventVar;
  internal static clojure.lang.Var DoallVar;
  internal static clojure.lang.Var MapVar;
  internal static clojure.lang.Var PartialVar;
  internal static clojure.lang.Var RunEffectVar;
  /// <summary>
  /// The three instance fields are set by the dispatcher right after construction and must be
  /// filled before invoke is called.
  /// </summary>
  internal object system;
  internal object EffectFns;
  internal object @event;
  
  static RunEventsFunction()
  {
    RunEventVar = clojure.lang.RT.var("nornerio.loop-frame.event", "run-event");
    DoallVar = clojure.lang.RT.var("clojure.core", "doall");
    MapVar = clojure.lang.RT.var("clojure.core", "map");
    PartialVar = clojure.lang.RT.var("clojure.core", "partial");
    RunEffectVar = clojure.lang.RT.var("nornerio.loop-frame.event", "run-effect");
  }

  [System.Diagnostics.DebuggerNonUserCodeAttribute]
  public RunEventsFunction() {}

  [System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override object invoke(object arg)
  {
    // The argument is one event fn. Its effect map is produced by run-event, and mapping over that
    // map yields [key value] entries, each passed to run-effect partially applied to the system
    // and effect fns. The inner doall makes all of this fn's effects run before the outer map
    // moves on to the next fn.
    return ((clojure.lang.IFn)DoallVar.getRawRoot()).invoke(((clojure.lang.IFn)MapVar.getRawRoot()).invoke(((clojure.lang.IFn)PartialVar.getRawRoot()).invoke(RunEffectVar.getRawRoot(), this.system, this.EffectFns), ((clojure.lang.IFn)RunEventVar.getRawRoot()).invoke(this.system, this.@event, arg)));
  }

  [System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override bool HasArity(int arity)
  {
    if (arity != 1)
    {
      return false;
    }
    return true;
  }
}
public class EventSpecValidator : clojure.lang.AFunction
{
  internal static clojure.lang.Keyword EventIdKey;
  internal static clojure.lang.Keyword StartLineKey;
  internal static clojure.lang.Keyword InvalidEventKey;
  internal static clojure.lang.Keyword SourceSpanKey;
  internal static clojure.lang.Keyword EffectFnsKey;
  internal static clojure.lang.Keyword EndColumnKey;
  internal static clojure.lang.Keyword ColumnKey;
  internal static clojure.lang.Keyword ReasonKey;
  internal static clojure.lang.Keyword EventKey;
  internal static clojure.lang.Keyword LineKey;
  internal static clojure.lang.Keyword EndLineKey;
  internal static clojure.lang.Keyword StartColumnKey;
  internal static clojure.lang.Keyword EventFnsKey;
  internal static clojure.lang.Keyword ExceptionKey;
  internal static clojure.lang.Var StrVar;
  internal static clojure.lang.Var CollQVar;
  internal static clojure.lang.Var RunEventVar;
  internal static clojure.lang.Var SeqQVar;
  internal static clojure.lang.Var DoallVar;
  internal static clojure.lang.Var MapVar;
  internal static clojure.lang.Var PartialVar;
  internal static clojure.lang.Var ExInfoVar;
  internal static clojure.lang.Var DerefVar;
  internal static clojure.lang.Var RunEffectVar;
  internal static clojure.lang.Var SeqVar;
  
  static EventSpecValidator()
  {
    EventIdKey = clojure.lang.Keyword.intern((string)null, "event-id");
    StartLineKey = clojure.lang.Keyword.intern((string)null, "start-line");
    InvalidEventKey = clojure.lang.Keyword.intern((string)null, "invalid-event");
    SourceSpanKey = clojure.lang.Keyword.intern((string)null, "source-span");
    EffectFnsKey = clojure.lang.Keyword.intern((string)null, "effect-fns");
    EndColumnKey = clojure.lang.Keyword.intern((string)null, "end-column");
    ColumnKey = clojure.lang.Keyword.intern((string)null, "column");
    ReasonKey = clojure.lang.Keyword.intern((string)null, "reason");
    EventKey = clojure.lang.Keyword.intern((string)null, "event");
    LineKey = clojure.lang.Keyword.intern((string)null, "line");
    EndLineKey = clojure.lang.Keyword.intern((string)null, "end-line");
    StartColumnKey = clojure.lang.Keyword.intern((string)null, "start-column");
    EventFnsKey = clojure.lang.Keyword.intern((string)null, "event-fns");
    ExceptionKey = clojure.lang.Keyword.intern((string)null, "exception");
    StrVar = clojure.lang.RT.var("clojure.core", "str");
    CollQVar = clojure.lang.RT.var("clojure.core", "coll?");
    RunEventVar = clojure.lang.RT.var("nornerio.loop-frame.event", "run-event");
    SeqQVar = clojure.lang.RT.var("clojure.core", "seq?");
    DoallVar = clojure.lang.RT.var("clojure.core", "doall");
    MapVar = clojure.lang.RT.var("clojure.core", "map");
    PartialVar = clojure.lang.RT.var("clojure.core", "partial");
    ExInfoVar = clojure.lang.RT.var("clojure.core", "ex-info");
    DerefVar = clojure.lang.RT.var("clojure.core", "deref");
    RunEffectVar = clojure.lang.RT.var("nornerio.loop-frame.event", "run-effect");
    SeqVar = clojure.lang.RT.var("clojure.core", "seq");
  }

  [System.Diagnostics.DebuggerNonUserCodeAttribute]
  public EventSpecValidator() {}

  /// <summary>
  /// Runs the event fns registered for the event's :event-id (one fn or a set of them), each on
  /// the state as the effects before it left it, and runs their effects. An event no fn takes is
  /// an :invalid-event error; it and any failure go to the :exception effect.
  /// </summary>
  public override object invoke(object system, object @event)
  {
    object state = ((clojure.lang.IFn)DerefVar.getRawRoot()).invoke(system);
    object isSeq = ((clojure.lang.IFn)SeqQVar.getRawRoot()).invoke(state);
    // A seq state such as (:event-fns {...} :effect-fns {...}) is read as alternating keys and
    // values and turned into a hash map; any other state is used as it is. Truthiness follows
    // Clojure rules, where only null and false count as false.
    object stateMap = (isSeq is bool ? (bool)isSeq : isSeq != null) ? clojure.lang.PersistentHashMap.create((clojure.lang.ISeq)((clojure.lang.IFn)SeqVar.getRawRoot()).invoke(state)) : state;
    object eventFns = clojure.lang.RT.get(stateMap, EventFnsKey);
    object effectFns = clojure.lang.RT.get(stateMap, EffectFnsKey);
    object eventId = EventIdKey.invoke(@event);
    object fns = clojure.lang.RT.get(eventFns, eventId);
    // runEffect is built before the try so that the catch block can also use it to report
    // failures.
    clojure.lang.IFn runEffect = (clojure.lang.IFn)((clojure.lang.IFn)PartialVar.getRawRoot()).invoke(RunEffectVar.getRawRoot(), system, effectFns);
    try
    {
      // A missing registration does not throw; the ex-info is passed as the value of an
      // [:exception error] effect. For example, an event {:event-id :tick} with no :tick entry
      // produces the error message "invalid event: :tick".
      if (fns == null)
      {
        object error = ((clojure.lang.IFn)ExInfoVar.getRawRoot()).invoke(((clojure.lang.IFn)StrVar.getRawRoot()).invoke("invalid event: ", eventId), clojure.lang.RT.mapUniqueKeys(ReasonKey, InvalidEventKey, EventIdKey, eventId, EventKey, @event));
        // This call is still inside the try, so if the :exception effect itself fails, the catch
        // block runs runEffect again with that failure.
        return runEffect.invoke(clojure.lang.RT.vector(ExceptionKey, error));
      }
      // coll? is true for sets, vectors and lists of fns. These are handled one fn at a time
      // through RunEventsFunction, and the result is a realized seq of per-fn effect results.
      object isColl = ((clojure.lang.IFn)CollQVar.getRawRoot()).invoke(fns);
      if (isColl is bool ? (bool)isColl : isColl != null)
      {
        RunEventsFunction runEvents = new RunEventsFunction();
        runEvents.system = system;
        runEvents.EffectFns = effectFns;
        runEvents.@event = @event;
        return ((clojure.lang.IFn)DoallVar.getRawRoot()).invoke(((clojure.lang.IFn)MapVar.getRawRoot()).invoke(runEvents, fns));
      }
      // A single fn's effect map is mapped entry by entry through runEffect. doall forces every
      // effect to run here, before the method returns, instead of leaving a lazy seq.
      return ((clojure.lang.IFn)DoallVar.getRawRoot()).invoke(((clojure.lang.IFn)MapVar.getRawRoot()).invoke(runEffect, ((clojure.lang.IFn)RunEventVar.getRawRoot()).invoke(system, @event, fns)));
    }
    catch (System.Exception e)
    {
      // Every exception raised in the try, including the ex-info rethrown by run-event or
      // run-effect, is handed to the :exception effect and not rethrown, so the result is whatever
      // that effect returns.
      return runEffect.invoke(clojure.lang.RT.vector(ExceptionKey, e));
    }
  }

  [System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override bool HasArity(int arity)
  {
    // Only two-argument calls, system and event, are accepted.
    if (arity != 2)
    {
      return false;
    }
    return true;
  }
}

/*
 * Binds the event fns run-event, run-effect and dispatch! in nornerio.loop-frame.event. Each eval
 * interns its var, sets the root to a new function object and sets :arglists and :doc. The three
 * steps do not depend on one another. Running one again replaces the root with a fresh instance.
 */
namespace nornerio.loop_frame
{
  public static class event_expr_0
  {
    public static void eval()
    {
      clojure.lang.Var v = clojure.lang.RT.var("nornerio.loop-frame.event", "run-event");
      // The var holds this instance directly, so callers that already read the old root keep the
      // old object.
      v.bindRoot(new RunEventErrorFunction());
      v.setMeta(clojure.lang.RT.mapUniqueKeys(clojure.lang.Keyword.intern((string)null, "arglists"), clojure.lang.PersistentList.create(new object[] { clojure.lang.RT.vector(clojure.lang.Symbol.intern((string)null, "system"), clojure.lang.Symbol.intern((string)null, "event"), clojure.lang.Symbol.intern((string)null, "event-fn")) }), clojure.lang.Keyword.intern((string)null, "doc"), "Runs event-fn on the system state and the event; gives its effect map."));
    }
  }
  public static class event_expr_1
  {
    public static void eval()
    {
      clojure.lang.Var v = clojure.lang.RT.var("nornerio.loop-frame.event", "run-effect");
      v.bindRoot(new RunEffectErrorFunction());
      v.setMeta(clojure.lang.RT.mapUniqueKeys(clojure.lang.Keyword.intern((string)null, "arglists"), clojure.lang.PersistentList.create(new object[] { clojure.lang.RT.vector(clojure.lang.Symbol.intern((string)null, "system"), clojure.lang.Symbol.intern((string)null, "effect-fns"), clojure.lang.Symbol.intern((string)null, "effect")) }), clojure.lang.Keyword.intern((string)null, "doc"), "Runs one [effect-key value] effect with its effect fn."));
    }
  }
  public static class event_expr_2
  {
    public static void eval()
    {
      clojure.lang.Var v = clojure.lang.RT.var("nornerio.loop-frame.event", "dispatch!");
      v.bindRoot(new EventSpecValidator());
      // dispatch! has a single arity of two arguments, system and event, while run-event and
      // run-effect each take three, with system first.
      v.setMeta(clojure.lang.RT.mapUniqueKeys(clojure.lang.Keyword.intern((string)null, "arglists"), clojure.lang.PersistentList.create(new object[] { clojure.lang.RT.vector(clojure.lang.Symbol.intern((string)null, "system"), clojure.lang.Symbol.intern((string)null, "event")) }), clojure.lang.Keyword.intern((string)null, "doc"), "Runs the event fns of the event's :event-id and their effects; errors go to the :exception effect."));
    }
  }
}

/*
 * Wraps a render function so each event it receives is laid over the last render event stored in
 * the context's db-kv. GameStateWrapper takes the function and returns a WrappedEventMerger that
 * holds it. On each call the merger turns the context into a map, merges the stored event with the
 * incoming one and calls the held function. The registration method binds a GameStateWrapper to
 * wrap-game-state.
 */
using System;
using clojure.lang;







public class WrappedEventMerger : AFunction
{
    //db-kv
    internal static Keyword DbKvKey;
    //nornerio.integrated-client.design.game.card/last-render-event
    internal static Keyword LastRenderEventKey;
    //clojure.core/merge
    internal static Var MergeVar;
    //clojure.core/seq
    internal static Var SeqVar;
    //clojure.core/seq?
    internal static Var SeqPredVar;
    /// <summary>
    /// The two-argument function called with the context and the merged event; GameStateWrapper
    /// sets it before handing the merger out.
    /// </summary>
    internal object Wrapped;

    static WrappedEventMerger()
    {
      DbKvKey = Keyword.intern(null, "db-kv");
      LastRenderEventKey = Keyword.intern("nornerio.integrated-client.design.game.card", "last-render-event");
      MergeVar = RT.var("clojure.core", "merge");
      SeqVar = RT.var("clojure.core", "seq");
      SeqPredVar = RT.var("clojure.core", "seq?");
    }

    public override Object invoke(Object ctxArg, Object @event)
    {
        object rawCtx = ctxArg;

        object ctxIsSeq = ((IFn)SeqPredVar.getRawRoot()).invoke(rawCtx);

        // A seq context is turned into a hash map, as in game->render, so :db-kv can be looked up;
        // db-kv must be callable.
        object ctxMap = (ctxIsSeq is bool ? (bool)ctxIsSeq : ctxIsSeq != null) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq)rawCtx)) : rawCtx;
        object ctx = ctxMap;
        object dbKv = RT.get(ctxMap, DbKvKey);

        // merge lets the new event's keys override the stored event. Example: stored {:state s1
        // :user-pos f} with event {:state s2} gives {:state s2 :user-pos f}. With nothing stored,
        // the event passes through unchanged.
        return ((IFn)Wrapped).invoke(ctx, ((IFn)MergeVar.getRawRoot()).invoke(((IFn)dbKv).invoke(LastRenderEventKey), @event));
    }

    public override bool HasArity(int arity)
    {
      if (arity != 2)
          return false;
      return true;
    }

}

public class GameStateWrapper : AFunction, Magic.Function<IObj, Object>
{
    //db-kv
    internal static Keyword DbKvKey;
    //start-line
    internal static Keyword StartLineKey;
    //source-span
    internal static Keyword SourceSpanKey;
    //end-column
    internal static Keyword EndColumnKey;
    //column
    internal static Keyword ColumnKey;
    //line
    internal static Keyword LineKey;
    //end-line
    internal static Keyword EndLineKey;
    //start-column
    internal static Keyword StartColumnKey;
    //nornerio.integrated-client.design.game.card/last-render-event
    internal static Keyword LastRenderEventKey;
    //clojure.core/merge
    internal static Var MergeVar;
    //clojure.core/seq
    internal static Var SeqVar;
    //clojure.core/seq?
    internal static Var SeqPredVar;

    static GameStateWrapper()
    {
      DbKvKey = Keyword.intern(null, "db-kv");
      StartLineKey = Keyword.intern(null, "start-line");
      SourceSpanKey = Keyword.intern(null, "source-span");
      EndColumnKey = Keyword.intern(null, "end-column");
      ColumnKey = Keyword.intern(null, "column");
      LineKey = Keyword.intern(null, "line");
      EndLineKey = Keyword.intern(null, "end-line");
      StartColumnKey = Keyword.intern(null, "start-column");
      LastRenderEventKey = Keyword.intern("nornerio.integrated-client.design.game.card", "last-render-event");
      MergeVar = RT.var("clojure.core", "merge");
      SeqVar = RT.var("clojure.core", "seq");
      SeqPredVar = RT.var("clojure.core", "seq?");
    }

    /// <summary>
    /// Returns a fresh merger on each call; the given function is stored, not called.
    /// </summary>
    public override IObj invokeTyped(Object gameToRender)
    {
        WrappedEventMerger merger = new WrappedEventMerger();
        merger.Wrapped = gameToRender;

        return ((IObj)merger).withMeta((IPersistentMap)RT.mapUniqueKeys(new Object[] { LineKey, 115, ColumnKey, 4, SourceSpanKey, RT.mapUniqueKeys(StartLineKey, 115, StartColumnKey, 4, EndLineKey, 116, EndColumnKey, 68)}));
    }

    public override Object invoke(Object gameToRender)
    {
      return invokeTyped(gameToRender);
    }

    public override bool HasArity(int arity)
    {
      // Only one argument, the function to wrap, is accepted.
      if (arity != 1)
          return false;
      return true;
    }

}







namespace nornerio.integrated_client.design.game
{
  public static class card_expr_4
    {
        static public void RegisterWrapGameState()
        {

            {
            // Binds a new GameStateWrapper as the root of wrap-game-state, with arglists and
            // source position metadata.
            Var wrapGameStateVar = RT.var("nornerio.integrated-client.design.game.card", "wrap-game-state");
            wrapGameStateVar.bindRoot(new GameStateWrapper());
            wrapGameStateVar.setMeta((IPersistentMap)RT.mapUniqueKeys(new Object[] { Keyword.intern(null, "arglists"), PersistentList.create(new object[] {(APersistentVector)RT.vector(new Object[] { Symbol.intern(null, "f-game->render")}) }), Keyword.intern(null, "source-span"), RT.mapUniqueKeys(new Object[] { Keyword.intern(null, "start-line"), 113, Keyword.intern(null, "start-column"), 2, Keyword.intern(null, "end-line"), 116, Keyword.intern(null, "end-column"), 69}), Keyword.intern(null, "column"), 2, Keyword.intern(null, "line"), 113, Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/game/card.clj"}));
            }

        }
    }
}

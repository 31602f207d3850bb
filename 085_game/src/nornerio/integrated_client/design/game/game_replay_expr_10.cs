/*
 * Registers a handler for the :hyperlink.type/time-scale dispatch value of the open-hyperlink
 * multimethod. The handler reads the :hyperlink map from the event message and returns an effect
 * map whose only key, :effect/time-scale, holds that hyperlink's :time-scale value. The context
 * argument is ignored.
 */
using clojure.lang;

public class TimeScaleHyperlink : AFunction
{
  internal static Keyword TimeScaleEffectKey = Keyword.intern("effect", "time-scale");
  internal static Keyword TimeScaleKey = Keyword.intern((string)null, "time-scale");
  internal static Keyword HyperlinkKey = Keyword.intern((string)null, "hyperlink");
  internal static Var SeqVar = RT.var("clojure.core", "seq");
  internal static Var SeqPVar = RT.var("clojure.core", "seq?");

  public override APersistentMap invokeTyped(object context, object event_message)
  {
    object isSeq = ((IFn)SeqPVar.getRawRoot()).invoke(event_message);
    // As in the other handlers here, a message given as a seq is read as alternating keys and
    // values.
    object map = (isSeq is bool ? (bool)isSeq : isSeq != null)
        ? (object)PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq)event_message))
        : event_message;
    object hyperlink = RT.get(map, HyperlinkKey);
    // If the hyperlink or its :time-scale is missing, the result is still a map,
    // {:effect/time-scale nil}, not nil.
    return (APersistentMap)RT.mapUniqueKeys(TimeScaleEffectKey, ((IFn)TimeScaleKey).invoke(hyperlink));
  }

  public override object invoke(object context, object event_message)
  {
    return this.invokeTyped(context, event_message);
  }

  public override bool HasArity(int arity)
  {
    return arity == 2;
  }
}

namespace nornerio.integrated_client.design.game
{
  public static class game_replay_expr_10
  {

    /// <summary>
    /// The open-hyperlink root must already be a MultiFn, because of the cast. Running this again
    /// replaces the method stored for the same dispatch value.
    /// </summary>
    public static void eval()
    {
        ((MultiFn)RT.var("nornerio.hyperlink", "open-hyperlink").getRawRoot()).addMethod(
            (object)Keyword.intern("hyperlink.type", "time-scale"),
            (IFn)new TimeScaleHyperlink());
    }
  }
}

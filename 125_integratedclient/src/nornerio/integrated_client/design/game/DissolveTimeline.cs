/*
 * Registers a :dissolve method on the move-timeline multimethod, whose function turns a move event
 * into an immediate timeline with a duration of 0. Its single trigger first applies the entries of
 * clear-status-view-on-sub-game-result, then shows the move's :message as a text hyperlink, then
 * the caller's hyperlink.
 */
using clojure.lang;
#pragma warning disable 1591

namespace nornerio.integrated_client.design.game
{
    public static class game_perform_expr_27
    {
        /// <summary>
        /// Registers under :dissolve; move-timeline's root must already be a MultiFn, or the cast
        /// throws.
        /// </summary>
        public static void eval()
        {
        {
                ((MultiFn)RT.var("nornerio.integrated-client.design.game.game-perform", "move-timeline").getRawRoot()).addMethod(Keyword.intern(null, "dissolve"),new DissolveTimeline());
            }
        }
    }
}

public class DissolveTimeline : AFunction
{
    internal static Keyword HyperlinkTypeKey;
    internal static Keyword MoveKey;
    internal static Keyword DurationKey;
    internal static Keyword TriggersKey;
    internal static Keyword TextHyperlinkTypeValue;
    internal static Keyword HyperlinksKey;
    internal static Keyword HyperlinkTextKey;
    internal static Keyword MessageKey;
    internal static Var IntoVar;
    internal static Var ClearStatusViewVar;
    internal static Var SeqVar;
    internal static Var SeqPredicateVar;

    static DissolveTimeline()
    {
    HyperlinkTypeKey =  Keyword.intern("hyperlink", "type");
    MoveKey =  Keyword.intern(null, "move");
    DurationKey =  Keyword.intern(null, "duration");
    TriggersKey =  Keyword.intern(null, "triggers");
    TextHyperlinkTypeValue =  Keyword.intern("hyperlink.type", "text");
    HyperlinksKey =  Keyword.intern(null, "hyperlinks");
    HyperlinkTextKey =  Keyword.intern("hyperlink", "text");
    MessageKey =  Keyword.intern(null, "message");
    IntoVar = RT.var("clojure.core", "into");
    ClearStatusViewVar = RT.var("nornerio.integrated-client.design.game.game-perform", "clear-status-view-on-sub-game-result");
    SeqVar = RT.var("clojure.core", "seq");
    SeqPredicateVar = RT.var("clojure.core", "seq?");
    }

    public DissolveTimeline()
    {
    }

    public override APersistentMap invokeTyped(object design, object moveEvent, object hyperlink)
    {
        // A moveEvent given as a seq of alternating keys and values is rebuilt into a map; a map
        // or nil passes through unchanged.
        object
        isSeq =
         ((IFn)SeqPredicateVar.getRawRoot()).invoke(moveEvent);
        object
        eventMap =
         RT.boolCast(isSeq) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq)moveEvent)) : moveEvent;
        object move = RT.get(eventMap, MoveKey);
        // The keyword is called as a function on move. A move without :message, or a nil move,
        // gives a nil :hyperlink/text instead of throwing.
        object
        textHyperlink =
         RT.mapUniqueKeys(HyperlinkTypeKey, TextHyperlinkTypeValue, HyperlinkTextKey, ((IFn)MessageKey).invoke(move));
        // The cleared status entries come first, then the message text, then the caller's
        // hyperlink, which is kept even when nil.
        object
        hyperlinks =
         ((IFn)IntoVar.getRawRoot()).invoke(ClearStatusViewVar.deref(), RT.vector(textHyperlink, hyperlink));
        object
        triggers =
         RT.vector(RT.mapUniqueKeys(HyperlinksKey, hyperlinks));
        // A duration of 0 with one trigger means the whole timeline happens at once.
        return (APersistentMap)RT.mapUniqueKeys(DurationKey, 0L, TriggersKey, triggers);
    }

    public override object invoke(object design, object moveEvent, object hyperlink)
    {
        return invokeTyped(design, moveEvent, hyperlink);
    }

    public override bool HasArity(int arity)
    {
        if (arity != 3)
         {
            return false;
         }

    return true;
    }
}

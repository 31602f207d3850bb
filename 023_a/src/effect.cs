/*
 * Sets up the nornerio.event.effect namespace and gives four of its vars their root functions:
 * call-apis, publish-records, notify and effect. EffectBootstrap.Initialize first switches to that
 * namespace, refers clojure.core into it and adds it to clojure.core's *loaded-libs*. It then
 * roots each var to a new AFunction instance. effect takes a context and a result map and hands
 * the :call, :publish and :notify parts to the other three, finding them by var lookup at call
 * time. Those three walk their payload with the same two-mode seq loop: a chunk is read by index,
 * a plain seq by first/next, and each element leads to one callback.
 */
using System;
using clojure.lang;

static public class EffectBootstrap
{
    /// <summary>
    /// Order matters here. The namespace step runs first, so doc metadata, the clojure.core refer
    /// and lib registration are in place before any var is bound. If effect is called before the
    /// first three bindings have run, it finds their roots unbound and the call fails.
    /// </summary>
    static public void Initialize()
    {
        global::nornerio.event_expr_1.Run();
        // Binds call-apis, publish-records, notify, then effect. effect reads the other three
        // roots only when it is invoked, so their order among these four calls does not matter.
        // All four must still finish before effect is first used.
        global::nornerio.@event.effect_expr_0.eval();
        global::nornerio.@event.effect_expr_1.eval();
        global::nornerio.@event.effect_expr_2.eval();
        global::nornerio.@event.effect_expr_3.eval();
    }
}

public class CoreReferFunction : AFunction
{
    /// <summary>
    /// Resolved once, when the type is first used. The root is read again on each invoke, so a
    /// later change to clojure.core/refer's root is picked up.
    /// </summary>
    static internal Var ReferVar;
    static CoreReferFunction()
    {
        ReferVar = RT.var("clojure.core","refer");
    }
    public CoreReferFunction() {}
    /// <summary>
    /// Refers clojure.core's public vars into whatever namespace is current, so it must run after
    /// in-ns has switched to the target namespace.
    /// </summary>
    public override Object invoke()
    {
        // Pushes an empty binding frame so refer runs with the caller's bindings unchanged. The
        // finally block pops exactly this frame, even when refer throws, which keeps the thread's
        // binding stack balanced.
        Var.pushThreadBindings((Associative)PersistentArrayMap.EMPTY);
        try       
        {
            ((IFn)(((Var)ReferVar).getRawRoot()))
                .invoke(Symbol.intern(null,"clojure.core"));
            // refer's return value is discarded, and this function always yields null.
            return null;
        }
        finally
        {
            Var.popThreadBindings();
        }
    }
    /// <summary>
    /// Only the zero-argument call is accepted, matching the single invoke overload above.
    /// </summary>
    public override bool HasArity(int arity)
    {
        if (arity == 0)
        {
            return true;
        }
        return false;
    }
}

public class RegisterLoadedLibFunction : AFunction
{
    static internal Var DerefVar;
    static internal Var CommuteVar;
    static internal Var ConjVar;
    static RegisterLoadedLibFunction()
    {
        DerefVar = RT.var("clojure.core","deref");
        CommuteVar = RT.var("clojure.core","commute");
        ConjVar = RT.var("clojure.core","conj");
    }
    public RegisterLoadedLibFunction() {}
    /// <summary>
    /// Returns whatever commute returns, which is the new value of the ref.
    /// </summary>
    public override Object invoke()
    {
        // commute is only legal inside a transaction, which is why Run wraps this call in
        // runInTransaction. Deref of the *loaded-libs* var yields its ref, and conj adds the
        // namespace symbol, with :doc metadata, to the set it holds. Registering the same symbol a
        // second time adds nothing.
        return ((IFn)CommuteVar.getRawRoot()).invoke(((IFn)DerefVar.getRawRoot()).invoke(RT.var("clojure.core", "*loaded-libs*")), ConjVar.getRawRoot(), (Symbol)((IObj)Symbol.intern(null,"nornerio.event.effect")).withMeta((IPersistentMap)(APersistentMap)RT.mapUniqueKeys(RT.keyword(null,"doc"),"事件系统效果模块")));
    }
    public override bool HasArity(int arity)
    {
        if (arity == 0)
        {
            return true;
        }
        return false;
    }
}

namespace nornerio
{
    static public class event_expr_1
    {
        
        /// <summary>
        /// in-ns creates the namespace if it is absent and makes it current. Namespace.find then
        /// returns it, because symbol equality ignores the attached metadata. resetMeta replaces
        /// the namespace's metadata with the :doc map. The refer step acts on the current
        /// namespace, so it has to follow in-ns.
        /// </summary>
        static public void Run()
        {
            ((IFn)RT.var("clojure.core", "in-ns").getRawRoot()).invoke((Symbol)((IObj)Symbol.intern(null,"nornerio.event.effect")).withMeta((IPersistentMap)(APersistentMap)RT.mapUniqueKeys(RT.keyword(null,"doc"),"事件系统效果模块")));
            ((Namespace)Namespace.find((Symbol)((IObj)Symbol.intern(null,"nornerio.event.effect")).withMeta((IPersistentMap)(APersistentMap)RT.mapUniqueKeys(RT.keyword(null,"doc"),"事件系统效果模块")))).resetMeta((IPersistentMap)(APersistentMap)RT.mapUniqueKeys(RT.keyword(null,"doc"),"事件系统效果模块"));
            ((IFn)new CoreReferFunction()).invoke();
            // The symbol tested is the fixed namespace name, which never equals clojure.core, so
            // registration runs every time Run does.
            if (!((Symbol)((IObj)Symbol.intern(null,"nornerio.event.effect")).withMeta((IPersistentMap)(APersistentMap)RT.mapUniqueKeys(RT.keyword(null,"doc"),"事件系统效果模块"))).Equals(Symbol.intern(null,"clojure.core")))
            {
                // The commute is applied when the transaction commits. If another transaction
                // conflicts, this one may be retried.
                LockingTransaction.runInTransaction((IFn)new RegisterLoadedLibFunction());
            }

        }

    }

}
/// <summary>
/// Becomes the root of call-apis. Its single invoke takes the caller's context and a payload of [f
/// arg-lists] entries.
/// </summary>
public class ForEachHandler : AFunction
{
    static internal Var NthVar;
    static internal Var ChunkRestVar;
    static internal Var ChunkFirstVar;
    static internal Var FirstVar;
    static internal Var ChunkedSeqPVar;
    static internal Var IntVar;
    static internal Var ApplyVar;
    static internal Var NextVar;
    static internal Var UncheckedIncVar;
    static internal Var SeqVar;
    static internal Var CountVar;
    static internal Var LessThanVar;
    static ForEachHandler()
    {
        NthVar = RT.var("clojure.core","nth");
        ChunkRestVar = RT.var("clojure.core","chunk-rest");
        ChunkFirstVar = RT.var("clojure.core","chunk-first");
        FirstVar = RT.var("clojure.core","first");
        ChunkedSeqPVar = RT.var("clojure.core","chunked-seq?");
        IntVar = RT.var("clojure.core","int");
        ApplyVar = RT.var("clojure.core","apply");
        NextVar = RT.var("clojure.core","next");
        UncheckedIncVar = RT.var("clojure.core","unchecked-inc");
        SeqVar = RT.var("clojure.core","seq");
        CountVar = RT.var("clojure.core","count");
        LessThanVar = RT.var("clojure.core","<");
    }
    public ForEachHandler() {}
    /// <summary>
    /// For every [f args] entry of payload, in order, this calls (apply (f context) a) for each arg
    /// list a in args, then returns null. f is invoked on context again before every apply, so a
    /// keyword f looks itself up in the context map each time. Example: context {:save g} and
    /// payload [[:save [[1 2] [3]]]] call (g 1 2), then (g 3). A map payload also works, since its
    /// entries are [key value] pairs.
    /// </summary>
    public override Object invoke(Object context, Object payload)
    {
        // seq yields null for a null or empty payload, so the outer loop ends at once and makes no
        // calls.
        ISeq entries = (ISeq)((IFn)SeqVar.getRawRoot()).invoke(payload);
        IChunk entryChunk = (IChunk)null;
        long entryCount = 0L;
        long entryIndex = 0L;
        while (true)
        {
            // While inside a chunk, elements are read by index. entryCount is 0 whenever no chunk
            // is loaded, so this branch is skipped until the else branch loads one.
            if (entryIndex < entryCount)
            {
                Object entry = ((Indexed)entryChunk).nth((int)entryIndex);
                // nth takes a null default, so an entry with fewer than two items gives null here.
                // A null f only throws, through the IFn cast call, once there is an arg list to
                // apply. A null args simply skips the entry.
                Object f = ((IFn)NthVar.getRawRoot()).invoke(entry, 0L, (Object)null);
                Object args = ((IFn)NthVar.getRawRoot()).invoke(entry, 1L, (Object)null);
                // Runs the same two-mode loop over the arg lists. A null or empty args ends it on
                // the first pass.
                ISeq argSeq = (ISeq)((IFn)SeqVar.getRawRoot()).invoke(args);
                IChunk argChunk = (IChunk)null;
                long argCount = 0L;
                long argIndex = 0L;
                while (true)
                {
                    if (argIndex < argCount)
                    {
                        // Each arg list is spread by apply into separate arguments. Its result is
                        // discarded.
                        Object arg = ((Indexed)argChunk).nth((int)argIndex);
                        ((IFn)ApplyVar.getRawRoot()).invoke(((IFn)f).invoke(context), arg);
                        argIndex++;
                    }
                    else
                    {
                        // Re-seqs what is left. A null result means every arg list has been used.
                        ISeq remainingArgs = (ISeq)((IFn)SeqVar.getRawRoot()).invoke(argSeq);
                        if (remainingArgs == null)
                        {
                            break;
                        }
                        // A chunked rest is consumed a block at a time. chunk-first becomes the
                        // indexed block, and chunk-rest is the seq to resume from once argIndex
                        // reaches argCount.
                        if (RT.booleanCast(((IFn)ChunkedSeqPVar.getRawRoot()).invoke(remainingArgs)))
                        {
                            IChunk nextChunk = (IChunk)((IFn)ChunkFirstVar.getRawRoot()).invoke(remainingArgs);
                            argSeq = (ISeq)((IFn)ChunkRestVar.getRawRoot()).invoke(remainingArgs);
                            argChunk = nextChunk;
                            argCount = RT.count((Object)nextChunk);
                            argIndex = 0L;
                        }
                        else
                        {
                            // On an unchunked seq, one element is handled right here. next then
                            // advances, and the chunk state is cleared so the following pass comes
                            // back to this else branch.
                            Object arg = ((IFn)FirstVar.getRawRoot()).invoke(remainingArgs);
                            ((IFn)ApplyVar.getRawRoot()).invoke(((IFn)f).invoke(context), arg);
                            argSeq = (ISeq)((IFn)NextVar.getRawRoot()).invoke(remainingArgs);
                            argChunk = (IChunk)null;
                            argCount = 0L;
                            argIndex = 0L;
                        }
                    }
                }
                // Moves to the next entry of the loaded chunk only after all of this entry's arg
                // lists are done, so calls follow payload order.
                entryIndex++;
            }
            else
            {
                // Runs when the current chunk is used up or none is loaded yet. A null seq ends
                // the walk.
                ISeq remaining = (ISeq)((IFn)SeqVar.getRawRoot()).invoke((object)entries);
                if (remaining == null)
                {
                    break;
                }
                // Same chunk/first split as the inner loop, applied to payload entries.
                if (RT.booleanCast(((IFn)ChunkedSeqPVar.getRawRoot()).invoke(remaining)))
                {
                    IChunk chunk = (IChunk)((IFn)ChunkFirstVar.getRawRoot()).invoke(remaining);
                    entries = (ISeq)((IFn)ChunkRestVar.getRawRoot()).invoke(remaining);
                    entryChunk = chunk;
                    entryCount = RT.count((Object)chunk);
                    entryIndex = 0L;
                }
                else
                {
                    // Repeats the per-entry work of the chunked branch for a single unchunked
                    // entry. A change to one copy has to be made to the other as well.
                    Object entry = ((IFn)FirstVar.getRawRoot()).invoke(remaining);
                    Object f = ((IFn)NthVar.getRawRoot()).invoke(entry, 0L, (Object)null);
                    Object args = ((IFn)NthVar.getRawRoot()).invoke(entry, 1L, (Object)null);
                    ISeq argSeq = (ISeq)((IFn)SeqVar.getRawRoot()).invoke(args);
                    IChunk argChunk = (IChunk)null;
                    long argCount = 0L;
                    long argIndex = 0L;
                    while (true)
                    {
                        if (argIndex < argCount)
                        {
                            Object arg = ((Indexed)argChunk).nth((int)argIndex);
                            ((IFn)ApplyVar.getRawRoot()).invoke(((IFn)f).invoke(context), arg);
                            argIndex++;
                        }
                        else
                        {
                            ISeq remainingArgs = (ISeq)((IFn)SeqVar.getRawRoot()).invoke(argSeq);
                            if (remainingArgs == null)
                            {
                                break;
                            }
                            if (RT.booleanCast(((IFn)ChunkedSeqPVar.getRawRoot()).invoke(remainingArgs)))
                            {
                                IChunk nextChunk = (IChunk)((IFn)ChunkFirstVar.getRawRoot()).invoke(remainingArgs);
                                argSeq = (ISeq)((IFn)ChunkRestVar.getRawRoot()).invoke(remainingArgs);
                                argChunk = nextChunk;
                                argCount = RT.count((Object)nextChunk);
                                argIndex = 0L;
                            }
                            else
                            {
                                Object arg = ((IFn)FirstVar.getRawRoot()).invoke(remainingArgs);
                                ((IFn)ApplyVar.getRawRoot()).invoke(((IFn)f).invoke(context), arg);
                                argSeq = (ISeq)((IFn)NextVar.getRawRoot()).invoke(remainingArgs);
                                argChunk = (IChunk)null;
                                argCount = 0L;
                                argIndex = 0L;
                            }
                        }
                    }
                    // Advances past the entry just handled, and zeroes the chunk state so the next
                    // pass re-seqs entries.
                    entries = (ISeq)((IFn)NextVar.getRawRoot()).invoke(remaining);
                    entryChunk = (IChunk)null;
                    entryCount = 0L;
                    entryIndex = 0L;
                }
            }
        }
        // The callbacks' return values are dropped. Only their side effects count.
        return null;
    }
    public override bool HasArity(int arity)
    {
        if (arity == 2)
        {
            return true;
        }
        return false;
    }
}
/// <summary>
/// Becomes the root of publish-records. It pairs each topic with each of its records.
/// </summary>
public class PublishRecordHandler : AFunction
{
    static internal Keyword PublishRecordKey;
    static internal Var NthVar;
    static internal Var ChunkRestVar;
    static internal Var ChunkFirstVar;
    static internal Var FirstVar;
    static internal Var ChunkedSeqPVar;
    static internal Var IntVar;
    static internal Var NextVar;
    static internal Var UncheckedIncVar;
    static internal Var SeqVar;
    static internal Var CountVar;
    static internal Var SeqPVar;
    static internal Var LessThanVar;
    static PublishRecordHandler()
    {
        PublishRecordKey = RT.keyword(null, "publish-record");
        NthVar = RT.var("clojure.core","nth");
        ChunkRestVar = RT.var("clojure.core","chunk-rest");
        ChunkFirstVar = RT.var("clojure.core","chunk-first");
        FirstVar = RT.var("clojure.core","first");
        ChunkedSeqPVar = RT.var("clojure.core","chunked-seq?");
        IntVar = RT.var("clojure.core","int");
        NextVar = RT.var("clojure.core","next");
        UncheckedIncVar = RT.var("clojure.core","unchecked-inc");
        SeqVar = RT.var("clojure.core","seq");
        CountVar = RT.var("clojure.core","count");
        SeqPVar = RT.var("clojure.core","seq?");
        LessThanVar = RT.var("clojure.core","<");
    }
    public PublishRecordHandler() {}
    /// <summary>
    /// For every [topic records] entry of payload, calls the :publish-record fn of config as
    /// (handler topic record), once per record and in order, then returns null. Example: payload
    /// [["orders" [r1 r2]]] calls (handler "orders" r1), then (handler "orders" r2).
    /// </summary>
    public override Object invoke(Object config, Object payload)
    {
        // A config that is a seq, such as keyword-style rest arguments, is made into a hash map
        // from its alternating keys and values. Any other config, such as a map, is used as it is.
        Object configMap = RT.booleanCast(((IFn)SeqPVar.getRawRoot()).invoke(config)) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq)config)) : config;
        // Looked up once per call. A missing key gives null, which only fails when a record is
        // reached, so an empty payload never touches it.
        Object handler = RT.get(configMap, PublishRecordKey);
        ISeq entries = (ISeq)((IFn)SeqVar.getRawRoot()).invoke(payload);
        IChunk entryChunk = (IChunk)null;
        long entryCount = 0L;
        long entryIndex = 0L;
        while (true)
        {
            if (entryIndex < entryCount)
            {
                Object entry = ((Indexed)entryChunk).nth((int)entryIndex);
                // A short entry gives a null topic, which is passed to the handler unchanged. A
                // null records value gives no calls for that entry.
                Object topic = ((IFn)NthVar.getRawRoot()).invoke(entry, 0L, (Object)null);
                Object items = ((IFn)NthVar.getRawRoot()).invoke(entry, 1L, (Object)null);
                ISeq itemSeq = (ISeq)((IFn)SeqVar.getRawRoot()).invoke(items);
                IChunk itemChunk = (IChunk)null;
                long itemCount = 0L;
                long itemIndex = 0L;
                while (true)
                {
                    if (itemIndex < itemCount)
                    {
                        Object item = ((Indexed)itemChunk).nth((int)itemIndex);
                        ((IFn)handler).invoke(topic, item);
                        itemIndex++;
                    }
                    else
                    {
                        ISeq remainingItems = (ISeq)((IFn)SeqVar.getRawRoot()).invoke(itemSeq);
                        if (remainingItems == null)
                        {
                            break;
                        }
                        if (RT.booleanCast(((IFn)ChunkedSeqPVar.getRawRoot()).invoke(remainingItems)))
                        {
                            IChunk nextChunk = (IChunk)((IFn)ChunkFirstVar.getRawRoot()).invoke(remainingItems);
                            itemSeq = (ISeq)((IFn)ChunkRestVar.getRawRoot()).invoke(remainingItems);
                            itemChunk = nextChunk;
                            itemCount = RT.count((Object)nextChunk);
                            itemIndex = 0L;
                        }
                        else
                        {
                            Object item = ((IFn)FirstVar.getRawRoot()).invoke(remainingItems);
                            ((IFn)handler).invoke(topic, item);
                            itemSeq = (ISeq)((IFn)NextVar.getRawRoot()).invoke(remainingItems);
                            itemChunk = (IChunk)null;
                            itemCount = 0L;
                            itemIndex = 0L;
                        }
                    }
                }
                entryIndex++;
            }
            else
            {
                // Loads the next chunk or single entry of payload. A null seq ends the walk.
                ISeq remaining = (ISeq)((IFn)SeqVar.getRawRoot()).invoke((object)entries);
                if (remaining == null)
                {
                    break;
                }
                if (RT.booleanCast(((IFn)ChunkedSeqPVar.getRawRoot()).invoke(remaining)))
                {
                    IChunk chunk = (IChunk)((IFn)ChunkFirstVar.getRawRoot()).invoke(remaining);
                    entries = (ISeq)((IFn)ChunkRestVar.getRawRoot()).invoke(remaining);
                    entryChunk = chunk;
                    entryCount = RT.count((Object)chunk);
                    entryIndex = 0L;
                }
                else
                {
                    // Repeats the chunked branch's per-entry work for one unchunked entry. Keep
                    // both copies in step.
                    Object entry = ((IFn)FirstVar.getRawRoot()).invoke(remaining);
                    Object topic = ((IFn)NthVar.getRawRoot()).invoke(entry, 0L, (Object)null);
                    Object items = ((IFn)NthVar.getRawRoot()).invoke(entry, 1L, (Object)null);
                    ISeq itemSeq = (ISeq)((IFn)SeqVar.getRawRoot()).invoke(items);
                    IChunk itemChunk = (IChunk)null;
                    long itemCount = 0L;
                    long itemIndex = 0L;
                    while (true)
                    {
                        if (itemIndex < itemCount)
                        {
                            Object item = ((Indexed)itemChunk).nth((int)itemIndex);
                            ((IFn)handler).invoke(topic, item);
                            itemIndex++;
                        }
                        else
                        {
                            ISeq remainingItems = (ISeq)((IFn)SeqVar.getRawRoot()).invoke(itemSeq);
                            if (remainingItems == null)
                            {
                                break;
                            }
                            if (RT.booleanCast(((IFn)ChunkedSeqPVar.getRawRoot()).invoke(remainingItems)))
                            {
                                IChunk nextChunk = (IChunk)((IFn)ChunkFirstVar.getRawRoot()).invoke(remainingItems);
                                itemSeq = (ISeq)((IFn)ChunkRestVar.getRawRoot()).invoke(remainingItems);
                                itemChunk = nextChunk;
                                itemCount = RT.count((Object)nextChunk);
                                itemIndex = 0L;
                            }
                            else
                            {
                                Object item = ((IFn)FirstVar.getRawRoot()).invoke(remainingItems);
                                ((IFn)handler).invoke(topic, item);
                                itemSeq = (ISeq)((IFn)NextVar.getRawRoot()).invoke(remainingItems);
                                itemChunk = (IChunk)null;
                                itemCount = 0L;
                                itemIndex = 0L;
                            }
                        }
                    }
                    entries = (ISeq)((IFn)NextVar.getRawRoot()).invoke(remaining);
                    entryChunk = (IChunk)null;
                    entryCount = 0L;
                    entryIndex = 0L;
                }
            }
        }
        return null;
    }
    public override bool HasArity(int arity)
    {
        if (arity == 2)
        {
            return true;
        }
        return false;
    }
}
/// <summary>
/// Becomes the root of notify. Each payload element is one notification.
/// </summary>
public class ServiceNotifier : AFunction
{
    static internal Keyword ServiceKey;
    static internal Keyword NotifyHandlerKey;
    static internal Keyword BodyKey;
    static internal Var ChunkRestVar;
    static internal Var ChunkFirstVar;
    static internal Var FirstVar;
    static internal Var ChunkedSeqPVar;
    static internal Var IntVar;
    static internal Var NextVar;
    static internal Var UncheckedIncVar;
    static internal Var SeqVar;
    static internal Var CountVar;
    static internal Var SeqPVar;
    static internal Var LessThanVar;
    static ServiceNotifier()
    {
        ServiceKey = RT.keyword(null, "service");
        NotifyHandlerKey = RT.keyword(null, "notify-handler");
        BodyKey = RT.keyword(null, "body");
        ChunkRestVar = RT.var("clojure.core","chunk-rest");
        ChunkFirstVar = RT.var("clojure.core","chunk-first");
        FirstVar = RT.var("clojure.core","first");
        ChunkedSeqPVar = RT.var("clojure.core","chunked-seq?");
        IntVar = RT.var("clojure.core","int");
        NextVar = RT.var("clojure.core","next");
        UncheckedIncVar = RT.var("clojure.core","unchecked-inc");
        SeqVar = RT.var("clojure.core","seq");
        CountVar = RT.var("clojure.core","count");
        SeqPVar = RT.var("clojure.core","seq?");
        LessThanVar = RT.var("clojure.core","<");
    }
    public ServiceNotifier() {}
    /// <summary>
    /// Calls the :notify-handler of config as (handler service body), once per payload element and
    /// in order, then returns null. Example: element {:service :mail :body "hi"} calls (handler
    /// :mail "hi").
    /// </summary>
    public override Object invoke(Object config, Object payload)
    {
        Object configMap = RT.booleanCast(((IFn)SeqPVar.getRawRoot()).invoke(config)) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq)config)) : config;
        // With an empty or null payload the loop makes no calls, so a missing handler only fails
        // once an element is present.
        Object notify_handler = RT.get(configMap, NotifyHandlerKey);
        ISeq items = (ISeq)((IFn)SeqVar.getRawRoot()).invoke(payload);
        IChunk itemChunk = (IChunk)null;
        long itemCount = 0L;
        long itemIndex = 0L;
        while (true)
        {
            if (itemIndex < itemCount)
            {
                Object item = ((Indexed)itemChunk).nth((int)itemIndex);
                // Each element gets the same seq-to-map step as config, so a seq of alternating
                // keys and values works like a map. A missing :service or :body is passed as null.
                Object itemMap = RT.booleanCast(((IFn)SeqPVar.getRawRoot()).invoke(item)) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq)item)) : item;
                Object service = RT.get(itemMap, ServiceKey);
                Object body = RT.get(itemMap, BodyKey);
                ((IFn)notify_handler).invoke(service, body);
                itemIndex++;
            }
            else
            {
                ISeq remaining = (ISeq)((IFn)SeqVar.getRawRoot()).invoke((object)items);
                if (remaining == null)
                {
                    break;
                }
                if (RT.booleanCast(((IFn)ChunkedSeqPVar.getRawRoot()).invoke(remaining)))
                {
                    IChunk chunk = (IChunk)((IFn)ChunkFirstVar.getRawRoot()).invoke(remaining);
                    items = (ISeq)((IFn)ChunkRestVar.getRawRoot()).invoke(remaining);
                    itemChunk = chunk;
                    itemCount = RT.count((Object)chunk);
                    itemIndex = 0L;
                }
                else
                {
                    // Unchunked copy of the per-element work above. Both copies must stay alike.
                    Object item = ((IFn)FirstVar.getRawRoot()).invoke(remaining);
                    Object itemMap = RT.booleanCast(((IFn)SeqPVar.getRawRoot()).invoke(item)) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq)item)) : item;
                    Object service = RT.get(itemMap, ServiceKey);
                    Object body = RT.get(itemMap, BodyKey);
                    ((IFn)notify_handler).invoke(service, body);
                    items = (ISeq)((IFn)NextVar.getRawRoot()).invoke(remaining);
                    itemChunk = (IChunk)null;
                    itemCount = 0L;
                    itemIndex = 0L;
                }
            }
        }
        return null;
    }
    public override bool HasArity(int arity)
    {
        if (arity == 2)
        {
            return true;
        }
        return false;
    }
}
/// <summary>
/// Runs a processor's result map: first :call (state api calls, [[api-key [args...]]]), then :publish
/// ([[topic [records...]]]), then :notify ([{:service :body}]); other keys are ignored.
/// </summary>
public class EffectRunner : AFunction
{
    static internal Keyword CallKey;
    static internal Keyword PublishKey;
    static internal Keyword NotifyKey;
    static internal Var CallApisVar;
    static internal Var PublishRecordsVar;
    static internal Var NotifyVar;
    static EffectRunner()
    {
        CallKey = RT.keyword(null, "call");
        PublishKey = RT.keyword(null, "publish");
        NotifyKey = RT.keyword(null, "notify");
        CallApisVar = RT.var("nornerio.event.effect","call-apis");
        PublishRecordsVar = RT.var("nornerio.event.effect","publish-records");
        NotifyVar = RT.var("nornerio.event.effect","notify");
    }
    public EffectRunner() {}
    /// <summary>
    /// Hands the context on unchanged as the first argument of each stage, and publish-records and
    /// notify read their handler keys from it.
    /// </summary>
    public override Object invoke(Object context, Object result)
    {
        // RT.get gives null both for a missing key and for a null result, so a null result runs no
        // stage and is returned as null.
        Object calls = RT.get(result, CallKey);
        // Each var's root is read at call time, so whatever function is bound then is the one that
        // runs. An exception in one stage stops the later ones.
        if (calls != null)
        {
            ((IFn)CallApisVar.getRawRoot()).invoke(context, calls);
        }
        Object publishes = RT.get(result, PublishKey);
        if (publishes != null)
        {
            ((IFn)PublishRecordsVar.getRawRoot()).invoke(context, publishes);
        }
        Object notifies = RT.get(result, NotifyKey);
        if (notifies != null)
        {
            ((IFn)NotifyVar.getRawRoot()).invoke(context, notifies);
        }
        // Returns the result map itself, not any stage's return value.
        return result;
    }
    public override bool HasArity(int arity)
    {
        if (arity == 2)
        {
            return true;
        }
        return false;
    }
}

namespace nornerio.@event
{
public static class effect_expr_0 {
    public static void eval() {
        // RT.var interns the var, creating it if it does not exist yet.
        Var v = RT.var("nornerio.event.effect", "call-apis");
        // The root is the value seen by every thread that has no binding of its own.
        v.bindRoot(new ForEachHandler());
        // Sets :arglists and :doc metadata. The single two-symbol vector matches the one arity
        // HasArity accepts. This metadata only describes the function and does not change how
        // calls behave.
        v.setMeta((IPersistentMap)RT.mapUniqueKeys(Keyword.intern(null, "arglists"), PersistentList.create((System.Collections.IList)new object[] {RT.vector(Symbol.intern(null, "context"), Symbol.intern(null, "payload"))}), Keyword.intern(null, "doc"), "Calls, for each [api-key arg-lists] of payload, the context's api-key fn on each arg list"));
    }
}
public static class effect_expr_1 {
    public static void eval() {
        Var v = RT.var("nornerio.event.effect", "publish-records");
        v.bindRoot(new PublishRecordHandler());
        v.setMeta((IPersistentMap)RT.mapUniqueKeys(Keyword.intern(null, "arglists"), PersistentList.create((System.Collections.IList)new object[] {RT.vector(Symbol.intern(null, "config"), Symbol.intern(null, "payload"))}), Keyword.intern(null, "doc"), "Publishes, for each [topic records] of payload, every record on topic through the context's :publish-record"));
    }
}
public static class effect_expr_2 {
    public static void eval() {
        Var v = RT.var("nornerio.event.effect", "notify");
        v.bindRoot(new ServiceNotifier());
        v.setMeta((IPersistentMap)RT.mapUniqueKeys(Keyword.intern(null, "arglists"), PersistentList.create((System.Collections.IList)new object[] {RT.vector(Symbol.intern(null, "config"), Symbol.intern(null, "payload"))}), Keyword.intern(null, "doc"), "Hands each {:service :body} of payload to the context's :notify-handler"));
    }
}
public static class effect_expr_3 {
    public static void eval() {
        Var v = RT.var("nornerio.event.effect", "effect");
        // Binds effect last. Its handler resolves call-apis, publish-records and notify through
        // their vars on every call.
        v.bindRoot(new EffectRunner());
        v.setMeta((IPersistentMap)RT.mapUniqueKeys(Keyword.intern(null, "arglists"), PersistentList.create((System.Collections.IList)new object[] {RT.vector(Symbol.intern(null, "context"), Symbol.intern(null, "result"))}), Keyword.intern(null, "doc"), "Runs a processor's result in context: :call, then :publish, then :notify"));
    }
}
}

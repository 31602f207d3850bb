/// <summary>
/// Acts as the reducing fn for ApiBindingLoader. It takes the map built so far and one api keyword,
/// and returns that map with the api bound to its namespace fn. That fn is partially applied to the
/// map's :store.
/// </summary>
public class StoreEntryUpdater : clojure.lang.AFunction
{
    static internal readonly clojure.lang.Keyword StoreKey;
    static internal readonly clojure.lang.Var PartialVar;
    static internal readonly clojure.lang.Var AssocVar;
    static internal readonly clojure.lang.Var SeqVar;
    static internal readonly clojure.lang.Var IsSeqVar;
    static internal readonly clojure.lang.Var NameVar;
    /// <summary>
    /// This must be set before the first invoke. It is called with an api's name string and must
    /// return the fn to bind.
    /// </summary>
    internal clojure.lang.IObj nameResolver;
    static StoreEntryUpdater()
    {
        StoreKey = clojure.lang.Keyword.intern((string)null, "store");
        PartialVar = clojure.lang.RT.@var("clojure.core", "partial");
        AssocVar = clojure.lang.RT.@var("clojure.core", "assoc");
        SeqVar = clojure.lang.RT.@var("clojure.core", "seq");
        IsSeqVar = clojure.lang.RT.@var("clojure.core", "seq?");
        NameVar = clojure.lang.RT.@var("clojure.core", "name");
    }

    public StoreEntryUpdater()
    { }

    public override object invoke(object entryArg, object api)
    {
        object entry = entryArg;
        object isSeq = ((clojure.lang.IFn)IsSeqVar.getRawRoot()).invoke(entry);
        // The accumulator is normalized to a map in the same way as the config, in case it arrives
        // as a seq.
        object entryMap = (isSeq is bool ? (bool)isSeq : isSeq != null) ? clojure.lang.PersistentHashMap.create((clojure.lang.ISeq)((clojure.lang.IFn)SeqVar.getRawRoot()).invoke((clojure.lang.ISeq)entry)) : entry;
        object target = entryMap;
        // The store placed under :store by the reduce's initial map is read back at every step.
        object store = clojure.lang.RT.@get(entryMap, StoreKey);
        // Example: for :get-state, the resolver returns nornerio.event.state.mem/get-state. The
        // map gains :get-state bound to (partial get-state store), so calling it with k gives
        // (get-state store k).
        return ((clojure.lang.IFn)AssocVar.getRawRoot()).invoke(target, api, ((clojure.lang.IFn)PartialVar.getRawRoot()).invoke(((clojure.lang.IFn)nameResolver).invoke((string)((clojure.lang.IFn)NameVar.getRawRoot()).invoke(api)), store));
    }

    public override bool HasArity(int ap)
    {
        if (ap != 2)
            return false;
        return true;
    }
}

// Stands in for the Clojure CLR runtime's collection, reference and record interfaces (clojure.lang), as the parts implement and call them.
using System;
using System.Collections;

namespace clojure.lang
{
    public interface Seqable { ISeq seq(); }
    public interface Counted { int count(); }
    public interface Sequential { }
    public interface Fn { }
    public interface IType { }
    public interface MapEquivalence { }
    public interface IRecord { }
    public interface IHashEq { int hasheq(); }
    public interface IMeta { IPersistentMap meta(); }
    public interface IObj : IMeta { IObj withMeta(IPersistentMap meta); }
    public interface IDeref { object deref(); }
    public interface IPending { bool isRealized(); }
    public interface Named { string getNamespace(); string getName(); }
    public interface ILookup { object valAt(object key); object valAt(object key, object notFound); }
    public interface ILookupThunk { object get(object target); }
    public interface IKeywordLookup { ILookupThunk getLookupThunk(Keyword k); }
    public interface Indexed : Counted { object nth(int i); object nth(int i, object notFound); }
    public interface IReduce { object reduce(IFn f); object reduce(IFn f, object start); }
    public interface IPersistentCollection : Seqable
    {
        int count();
        IPersistentCollection cons(object o);
        IPersistentCollection empty();
        bool equiv(object o);
    }
    public interface ISeq : IPersistentCollection
    {
        object first();
        ISeq next();
        ISeq more();
        new ISeq cons(object o);
    }
    public interface IChunk : Indexed { IChunk dropFirst(); }
    public interface IChunkedSeq : ISeq, Sequential { IChunk chunkedFirst(); ISeq chunkedNext(); ISeq chunkedMore(); }
    public interface Associative : IPersistentCollection, ILookup
    {
        bool containsKey(object key);
        IMapEntry entryAt(object key);
        Associative assoc(object key, object val);
    }
    public interface IPersistentMap : Associative, IEnumerable, Counted
    {
        new IPersistentMap assoc(object key, object val);
        IPersistentMap assocEx(object key, object val);
        IPersistentMap without(object key);
        new IPersistentMap cons(object o);
        new int count();
    }
    public interface IPersistentStack : IPersistentCollection { object peek(); IPersistentStack pop(); }
    public interface IPersistentList : Sequential, IPersistentStack { }
    public interface IPersistentVector : Associative, Sequential, IPersistentStack, Indexed
    {
        int length();
        IPersistentVector assocN(int i, object val);
        new IPersistentVector cons(object o);
        new int count();
    }
    public interface IPersistentSet : IPersistentCollection, Counted
    {
        IPersistentSet disjoin(object key);
        bool contains(object key);
        object get(object key);
        new int count();
    }
    public interface IMapEntry : IPersistentVector { object key(); object val(); }
    public interface Sorted { }
    public interface IEditableCollection { ITransientCollection asTransient(); }
    public interface ITransientCollection { ITransientCollection conj(object val); IPersistentCollection persistent(); }
    public interface ITransientAssociative : ITransientCollection, ILookup { ITransientAssociative assoc(object key, object val); }
    public interface ITransientMap : ITransientAssociative, Counted { ITransientMap without(object key); }
    /// <summary>
    /// Declares pop alone, unlike clojure.lang's ITransientVector, which also declares assocN(int,
    /// object).
    /// </summary>
    public interface ITransientVector : ITransientAssociative, Indexed { ITransientVector pop(); }
    /// <summary>
    /// Declares no get(key), which clojure.lang's ITransientSet also has.
    /// </summary>
    public interface ITransientSet : ITransientCollection, Counted { ITransientSet disjoin(object key); bool contains(object key); }
    public interface IRef : IDeref
    {
        void setValidator(IFn vf);
        IFn getValidator();
        IPersistentMap getWatches();
        IRef addWatch(object key, IFn callback);
        IRef removeWatch(object key);
    }
    public interface IReference : IMeta { IPersistentMap alterMeta(IFn alter, ISeq args); IPersistentMap resetMeta(IPersistentMap m); }
    public interface IAtom
    {
        object swap(IFn f);
        object swap(IFn f, object arg);
        object swap(IFn f, object arg1, object arg2);
        object swap(IFn f, object x, object y, ISeq args);
        bool compareAndSet(object oldv, object newv);
        object reset(object newval);
    }
    public interface IExceptionInfo { IPersistentMap getData(); }
}

namespace clojure.core.protocols
{
    // Stands in for clojure.core.protocols' Datafiable protocol interface.
    public interface Datafiable { object datafy(); }
}

// Stands in for the Clojure CLR runtime's record support and ex-info (clojure.lang RecordEnumerable, ExceptionInfo, clojure.lang.Runtime.ImmutableDictionaryEnumerator).
using System;
using System.Collections;
using System.Collections.Generic;

namespace clojure.lang
{
    /// <summary>Enumerates a record as map entries: its basis fields in order, then its extension map's entries.</summary>
    public sealed class RecordEnumerable : IEnumerable<IMapEntry>
    {
        readonly ILookup rec;
        readonly IPersistentVector basisFields;
        readonly IEnumerator extIter;

        public RecordEnumerable(ILookup rec, IPersistentVector basisFields, IEnumerator extIter)
        {
            this.rec = rec;
            this.basisFields = basisFields;
            this.extIter = extIter;
        }

        public IEnumerator<IMapEntry> GetEnumerator()
        {
            for (int i = 0; i < basisFields.count(); i++)
            {
                object k = basisFields.nth(i);
                yield return MapEntry.create(k, rec.valAt(k));
            }
            if (extIter != null)
                while (extIter.MoveNext())
                    yield return extIter.Current is IMapEntry e ? e : extIter.Current is DictionaryEntry de ? MapEntry.create(de.Key, de.Value) : (IMapEntry)extIter.Current;
        }

        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public class ExceptionInfo : Exception, IExceptionInfo
    {
        public readonly IPersistentMap data;
        public ExceptionInfo(string s, IPersistentMap data) : this(s, data, null) { }
        public ExceptionInfo(string s, IPersistentMap data, Exception inner) : base(s, inner)
        {
            // A null map becomes an empty map in this stub, unlike Clojure's ExceptionInfo, which
            // throws an argument exception when data is null.
            this.data = data ?? PersistentArrayMap.EMPTY;
        }
        public IPersistentMap getData() { return data; }
        public override string ToString() { return "clojure.lang.ExceptionInfo: " + Message + " " + data; }
    }
}

namespace clojure.lang.Runtime
{
    /// <summary>An IDictionaryEnumerator over a map or record, taken from its entries.</summary>
    public sealed class ImmutableDictionaryEnumerator : IDictionaryEnumerator
    {
        readonly IEnumerator source;

        public ImmutableDictionaryEnumerator(IDictionary dict)
        {
            source = dict is IPersistentMap m ? new List<object>(RT.toArray(m.seq())).GetEnumerator() : ((IEnumerable)dict).GetEnumerator();
        }

        public DictionaryEntry Entry
        {
            get
            {
                object c = source.Current;
                if (c is IMapEntry e) return new DictionaryEntry(e.key(), e.val());
                return (DictionaryEntry)c;
            }
        }

        public object Key { get { return Entry.Key; } }
        public object Value { get { return Entry.Value; } }
        public object Current { get { return Entry; } }
        public bool MoveNext() { return source.MoveNext(); }
        public void Reset() { source.Reset(); }
    }
}

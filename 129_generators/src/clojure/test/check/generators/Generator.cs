/*
 * Represents a generator as an immutable Clojure record-style map. It has one fixed field, gen,
 * held under the :gen keyword, an extension map for any other keys, optional metadata, and two
 * hash codes that are cached when first needed. Clojure core functions are resolved as vars in the
 * static constructor and called through their current root values. Each update returns a new
 * instance: assoc sends :gen to the field and other keys to the extension map, while the .NET
 * dictionary mutators throw. Lookup, counting and enumeration treat :gen as present, followed by
 * the extension entries.
 */
using clojure.lang;
using System;
using System.Collections;
using System.Collections.Generic;

namespace clojure.test.check.generators
{
	public partial class Generator : Associative, ILookup, IPersistentMap, IPersistentCollection, System.Collections.IDictionary, IObj, IRecord, IHashEq, IKeywordLookup, Counted
	{
		/// <summary>
		/// GenKey is an interned keyword, so later code can compare incoming keys to it by
		/// reference.
		/// </summary>
		static  Generator()
		{
			GenKey = Keyword.intern((string) null, "gen");
			ContainsVar = RT.@var("clojure.core", "contains?");
			EqualsVar = RT.@var("clojure.core", "=");
			SetVar = RT.@var("clojure.core", "set");
			StrVar = RT.@var("clojure.core", "str");
			CountVar = RT.@var("clojure.core", "count");
			NotVar = RT.@var("clojure.core", "not");
			ValsVar = RT.@var("clojure.core", "vals");
			KeysVar = RT.@var("clojure.core", "keys");
			DissocVar = RT.@var("clojure.core", "dissoc");
			ConcatVar = RT.@var("clojure.core", "concat");
			NotEmptyVar = RT.@var("clojure.core", "not-empty");
			WithMetaVar = RT.@var("clojure.core", "with-meta");
			IdenticalVar = RT.@var("clojure.core", "identical?");
			AddVar = RT.@var("clojure.core", "+");
			IntVar = RT.@var("clojure.core", "int");
			IntoVar = RT.@var("clojure.core", "into");
			AssocVar = RT.@var("clojure.core", "assoc");
			SeqVar = RT.@var("clojure.core", "seq");
			ClassVar = RT.@var("clojure.core", "class");
		}

		/// <summary>
		/// The two trailing ints are the cached hash and hasheq; zero means not yet computed, which
		/// is what the shorter constructors pass.
		/// </summary>
		public Generator(object c, object d, object f, int g, int h)
		{
			this.gen = c;
			__meta = d;
			__extmap = f;
			__hash = g;
			__hasheq = h;
		}

		public Generator(object c, object d, object f) : this(c, d, f, 0, 0) {}

		public Generator(object c) : this(c, (object) null, (object) null, 0, 0) {}

		/// <summary>
		/// Lists the record's single declared field, matching the one key, :gen, that is held
		/// outside the extension map.
		/// </summary>
		public static IPersistentVector getBasis()
		{
			return (APersistentVector) RT.vector(new object[]
			                                     {
			                                         Symbol.intern((string) null, "gen")
			                                     });
		}

		public static Generator create(IPersistentMap c)
		{
			Keyword keyword = Keyword.intern((string) null, "gen");
			object d = ((ILookup) c).valAt((object) keyword, (object) null);
			// Example: {:gen g :size 3} yields gen g and extension map {:size 3}; a map holding
			// only :gen leaves an empty remainder, which seqOrElse turns into null.
			c = c.without((object) keyword);
			return new Generator(d, (object) null, RT.seqOrElse((object) c));
		}

		/// <summary>
		/// Uses this instance as the not-found default, so a key mapped to null still counts as
		/// present; only getting the sentinel back means absent.
		/// </summary>
		public virtual bool containsKey(object c)
		{
			return !Util.identical((object) this, ((ILookup) this).valAt((object) c, (object) this));
		}

		/// <summary>
		/// Compares as a plain map, so any map with the same entries is Equals; equiv below also
		/// requires the same class.
		/// </summary>
		public override bool Equals(object c)
		{
			return APersistentMap.mapEquals((IPersistentMap) this, c);
		}

		IPersistentMap IPersistentMap.assoc(object c, object d) {
			object identicalFn = IdenticalVar.getRawRoot();
			object fn = (object) c;
			bool isOtherKey = !RT.booleanCast(((IFn) identicalFn).invoke((object) GenKey, fn)) ?
			true : false;
			// Replacing gen keeps the metadata and extension map, while any other key goes into
			// the extension map through clojure.core/assoc. The three-argument constructor resets
			// both hash caches to zero.
			return (IPersistentMap)(object)(!isOtherKey ? (object) new clojure.test.check.generators.Generator(d, this.__meta, this.__extmap) : (object) new clojure.test.check.generators.Generator(this.gen, this.__meta, ((IFn) AssocVar.getRawRoot()).invoke(this.__extmap, (object) c, (object) d)));
		}

		public virtual int hasheq()
		{
			int hasheq = this.__hasheq;
			// Computed once, XORed with a fixed constant, and stored. A record whose result is
			// zero is recomputed on every call, because zero marks the cache as empty.
			return (int)(!Numbers.isZero((long) hasheq) ? (long) hasheq : (this.__hasheq = (int) (Numbers.xor(432833833L, (long) APersistentMap.mapHasheq((IPersistentMap) this)))));
		}

		public bool IsFixedSize
		{
			get { return true; }
		}

		public bool IsSynchronized
		{
			get { return true; }
		}

		public virtual bool equiv(object c)
		{
			bool identical = Util.identical((object) this, (object) c);
			object result;
			if (!identical)
			{
				object thisClass = ((IFn) ClassVar.getRawRoot()).invoke((object) this);
				object fn = (object) c;
				object otherClass = ((IFn) ClassVar.getRawRoot()).invoke(fn);
				object fieldsEqual;
				// Instances of different classes are unequal even with the same entries. Within
				// the same class, gen must be = first, then the extension maps must be =, and
				// metadata is ignored.
				if (!Util.identical(thisClass, otherClass))
				{
					fieldsEqual = null;
				}
				else
				{
					clojure.test.check.generators.Generator other = (clojure.test.check.generators.Generator) (object) c;
					object gensEqual = ((IFn) EqualsVar.getRawRoot()).invoke(this.gen, (object) other.gen);
					// Reads the = result by Clojure truthiness; false or null stops here and
					// becomes the final result.
					bool gensMatch = gensEqual is bool ? (bool) gensEqual : gensEqual != null;
					fieldsEqual = (object) (!gensMatch ? gensEqual : ((IFn) EqualsVar.getRawRoot()).invoke((object) this.__extmap, (object) other.__extmap));
				}
				result = fieldsEqual;
			}
			else
			{
				result = identical ? (object) true : (object) false;
			}
			return RT.booleanCast(result);
		}

		public void Add(object key, object value)
		{
			throw new System.NotSupportedException();
		}

		public IPersistentMap assocEx(object c, object d)
		{
			object result;
			// valAt always answers :gen from the field, so assocEx on :gen throws unless gen is
			// this very instance.
			if (!((Associative) this).containsKey(c))
			{
				// The call site that dispatches assoc is created on first use and kept in a field
				// for later calls.
				if (this.assocCallsite == null)
				{
					this.assocCallsite = new Magic.CallsiteInstanceMethod02("assoc");
				}
				result = this.assocCallsite.Invoke((object) this, (object) c, (object) d);
			}
			else
			{
				throw new System.Exception("Key already present");
			}
			return (IPersistentMap) result;
		}

		public System.Collections.ICollection Keys
		{
			// Keys and Values are both built as Clojure sets, so in Values two keys holding the
			// same value give a single element.
			get { return (System.Collections.ICollection) (object)((IFn) SetVar.getRawRoot()).invoke((object)((IFn)KeysVar.getRawRoot()).invoke((object) this)); }
		}

		public void CopyTo(System.Array array, int index)
		{
			throw new System.InvalidOperationException();
		}

		int IPersistentCollection.count()
		{
			// The gen field counts as one entry even when null; RT.count of a null extension map
			// is zero, so a record with no extra keys counts 1.
			return 1 + RT.count(this.__extmap);
		}

		public ISeq seq()
		{
			// Puts the [:gen gen] entry first, then the extension entries, so the sequence always
			// holds at least one entry.
			return (ISeq) (object) ((IFn) SeqVar.getRawRoot()).invoke((object) ((IFn) ConcatVar.getRawRoot()).invoke((object) (APersistentVector) (object) RT.vector(new object[]
			                                                                                                                                                       {
			                                                                                                                                                           MapEntry.create((object) GenKey, this.gen)
			                                                                                                                                                       }), (object) this.__extmap));
		}

		public object valAt(object key, object defaultValue)
		{
			object result;
			// A key whose hasheq equals the case value is then checked by reference against
			// GenKey. Every other key, including a non-:gen key with the same hash, is looked up
			// in the extension map with the caller's default.
			switch (Util.hasheq(key))
			{
				case 142575302:
					if (key == (object) GenKey)
					{
						result = this.gen;
						break;
					}
					else
					{
						result = RT.get(this.__extmap, key, defaultValue);
						break;
					}
				default:
					result = RT.get(this.__extmap, key, defaultValue);
					break;
			}
			return result;
		}

		public IMapEntry entryAt(object key)
		{
			// Uses the same sentinel as containsKey, so a key mapped to null still yields an entry
			// and only an absent key yields null.
			object value = ((ILookup) this).valAt(key, (object) this);
			object result;
			if (Util.identical((object) this, value))
			{
				result = (object) null;
			}
			else
			{
				MapEntry mapEntry = MapEntry.create(key, value);
				result = (object) mapEntry;
			}
			return (IMapEntry) result;
		}

		public ILookupThunk getLookupThunk(Keyword k)
		{
			object recordClass = ((IFn) ClassVar.getRawRoot()).invoke((object) this);
			object key = k;
			object result;
			// Only :gen gets a thunk bound to this record's class; any other keyword gets null.
			switch (Util.hasheq(key))
			{
				case 142575302:
					if (key == (object) GenKey)
					{
						result = (object) new KeywordLookupThunk(recordClass);
						break;
					}
					else
					{
						result = null;
						break;
					}
				default:
				{
					result = null;
					break;
				}
			}
			return (ILookupThunk) result;
		}

		public override int GetHashCode()
		{
			int hasheq = this.__hash;
			// Cached like hasheq but from the plain map hash with no constant mixed in, and zero
			// again means not computed.
			return (int)(!Numbers.isZero((long) hasheq) ? (long) hasheq : (this.__hash = APersistentMap.mapHash((IPersistentMap) this)));
		}

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			// Enumerates the basis key :gen first, reading its value through valAt, then the
			// extension map's entries.
			return (System.Collections.IEnumerator) (object) new RecordEnumerable((ILookup) (object) this, (IPersistentVector) (APersistentVector) (object) RT.vector(new object[] { GenKey }), RT.iter(this.__extmap)).GetEnumerator();
		}

		public void Remove(object key)
		{
			throw new System.NotSupportedException();
		}

		public bool IsReadOnly
		{
			get { return true; }
		}

		public object SyncRoot
		{
			get { return (object) this; }
		}

		public IPersistentCollection empty()
		{
			// Returns null instead of an empty instance.
			return (IPersistentCollection) null;
		}

		public bool Contains(object key)
		{
			return ((Associative) this).containsKey(key);
		}

		int IPersistentMap.count()
		{
			// Same result as the other count implementations: one for gen plus the extension
			// entries.
			return 1 + RT.count(this.__extmap);
		}

		public object valAt(object key)
		{
			return ((ILookup) this).valAt(key, (object) null);
		}

		IPersistentMap IPersistentMap.cons(object entry)
		{
			// Hands the entry to clojure.core/imap-cons, resolving that var on every call instead
			// of through a static field.
			return (IPersistentMap) (object) ((IFn) RT.@var("clojure.core", "imap-cons")).invoke((object) this, entry);
		}

		int Counted.count()
		{
			return 1 + RT.count(this.__extmap);
		}

		System.Collections.IDictionaryEnumerator System.Collections.IDictionary.
			GetEnumerator()
		{
			// Wraps this instance in an enumerator that yields dictionary entries.
			return (System.Collections.IDictionaryEnumerator) (object) new clojure.lang.Runtime.ImmutableDictionaryEnumerator((System.Collections.IDictionary) (object) this);
		}

		public void Clear()
		{
			throw new System.NotSupportedException();
		}

		IPersistentCollection IPersistentCollection.cons(object entry)
		{
			return (IPersistentCollection) (object) ((IFn) RT.@var("clojure.core", "imap-cons")).invoke((object) this, entry);
		}

		public System.Collections.ICollection Values
		{
			// Built as a set like Keys, so equal values held under different keys appear once.
			get { return (System.Collections.ICollection) (object) ((IFn) SetVar.getRawRoot()).invoke((object)((IFn) ValsVar.getRawRoot()).invoke((object) this)); }
		}

		public IPersistentMap meta()
		{
			return (IPersistentMap) this.__meta;
		}

		public int Count
		{
			get { return ((IPersistentCollection) this).count(); }
		}

		public object this[object key]
		{
			get { return ((ILookup) this).valAt(key); }
			set { throw new System.NotSupportedException(); }
		}

		Associative Associative.assoc(object c, object d)
		{
			object identicalFn = IdenticalVar.getRawRoot();
			object fn = (object) c;
			bool isOtherKey = !RT.booleanCast(((IFn) identicalFn).invoke((object) GenKey, fn)) ?
			true : false;
			// Same rule as the IPersistentMap assoc: :gen replaces the field, and any other key is
			// added to the extension map with the hash caches reset.
			return (Associative) (object) (!isOtherKey ? (object) new clojure.test.check.generators.Generator(d, this.__meta, this.__extmap) : (object) new clojure.test.check.generators.Generator(this.gen, this.__meta, ((IFn) AssocVar.getRawRoot()).invoke(this.__extmap, (object) c, (object) d)));
		}

		public IObj withMeta(IPersistentMap meta)
		{
			// The new metadata leaves equality and hashing unchanged, so both cached hashes are
			// carried over.
			return (IObj) (object) new clojure.test.check.generators.Generator(this.gen, (object) meta, (object) this.__extmap, this.__hash, this.__hasheq);
		}
	}
}

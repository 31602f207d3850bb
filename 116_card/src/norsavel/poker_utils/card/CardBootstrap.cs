/*
 * Defines an immutable card record and the compiled functions that load, build, hash, print and
 * enumerate cards. CardBootstrap.Initialize runs a fixed series of expression evaluations that set
 * up the namespace, such as marking it loaded and registering how cards print. PokerCard is a map
 * that keeps four known keys in fields and any other keys in an extension map, and every change
 * returns a new instance. Factory functions build cards from positional values or from a map, and
 * four lookup thunks let keyword lookups read a field directly once the target's class is
 * confirmed. CreateIdSeqFunction builds a card map with a computed id for the first num and hands
 * the remaining nums to another function.
 */
using System;
using clojure.lang;
static public class CardBootstrap
{
	public static void Initialize()
	{
		// The evaluations run in the listed order, each once per call; calling Initialize a second
		// time runs all of them again and repeats whatever they register.
		nornerio.integrated_client.legacy_game_expr_0.eval();
		norsavel.poker_utils.card_expr_0.eval();
		norsavel.poker_utils.card_expr_1.eval();
		norsavel.poker_utils.card_expr_2.eval();
		norsavel.poker_utils.card_expr_3.eval();
		norsavel.poker_utils.card_expr_4.eval();
		norsavel.poker_utils.card_expr_5.eval();
		norsavel.poker_utils.card_expr_6.eval();
		norsavel.poker_utils.card_expr_7.eval();
		norsavel.poker_utils.card_expr_8.eval();
		norsavel.poker_utils.card_expr_9.eval();
		norsavel.poker_utils.card_expr_10.eval();
		norsavel.poker_utils.card_expr_11.eval();
		norsavel.poker_utils.card_expr_12.eval();
		norsavel.poker_utils.card_expr_13.eval();
		norsavel.poker_utils.card_expr_14.eval();
		norsavel.poker_utils.card_expr_15.eval();
		norsavel.poker_utils.card_expr_16.eval();
		norsavel.poker_utils.card_expr_17.eval();
	}
}

/// <summary>
/// Zero-argument function that sets up referrals for whatever namespace is current when it runs.
/// </summary>
public class ReferAndRequireFunction : AFunction
{
	internal static Var ReferVar;
	internal static Var RequireVar;
	static ReferAndRequireFunction()
	{
		ReferVar = RT.var("clojure.core", "refer");
		RequireVar = RT.var("clojure.core", "require");
	}
	public ReferAndRequireFunction() : base()
	{
	}
	public override Object invoke()
	{
		// The empty binding frame gives refer and require their own thread-binding scope; popping
		// it in finally keeps the frame stack balanced even when require throws.
		Var.pushThreadBindings(PersistentArrayMap.EMPTY);
		try
		{
			((IFn)ReferVar.getRawRoot()).invoke(Symbol.intern(null, "clojure.core"));
			return ((IFn)RequireVar.getRawRoot()).invoke(RT.vector(Symbol.intern(null, "clojure.string"), Keyword.intern(null, "as"), Symbol.intern(null, "str")));
		}
		finally
		{
			Var.popThreadBindings();
		}
	}
	/// <summary>
	/// Like every HasArity here, this accepts only the argument count that the class's invoke
	/// override takes.
	/// </summary>
	public override bool HasArity(int n)
	{
		if (n != 0)
			return false;
		return true;
	}
}

public class RefOperationsFunction : AFunction
{
	internal static Var CommuteVar;
	internal static Var ConjVar;
	internal static Var DerefVar;
	static RefOperationsFunction()
	{
		CommuteVar = RT.var("clojure.core", "commute");
		ConjVar = RT.var("clojure.core", "conj");
		DerefVar = RT.var("clojure.core", "deref");
	}
	public RefOperationsFunction() : base()
	{
	}
	public override Object invoke()
	{
		// Dereferencing the *loaded-libs* Var yields the ref holding the set of loaded namespace
		// symbols, and commute applies conj to add norsavel.poker-utils.card, so a later plain
		// require of that namespace treats it as already loaded.
		return ((IFn)CommuteVar.getRawRoot()).invoke(((IFn)DerefVar.getRawRoot()).invoke(RT.var("clojure.core", "*loaded-libs*")), ConjVar.getRawRoot(), Symbol.intern(null, "norsavel.poker-utils.card"));
	}
	public override bool HasArity(int n)
	{
		if (n != 0)
			return false;
		return true;
	}
}

public class HashToStringFunction : AFunction
{
	internal static Var HashVar;
	[ThreadStatic]
	internal static Magic.CallsiteInstanceMethod01 ToStringCallSite;
	static HashToStringFunction()
	{
		HashVar = RT.var("clojure.core", "hash");
	}
	public HashToStringFunction() : base()
	{
	}
	public override Object invoke(Object s)
	{
		if (ToStringCallSite == null)
			ToStringCallSite = new Magic.CallsiteInstanceMethod01("ToString");
		// The hash result gets ToString("X"), which gives upper-case hexadecimal with no prefix,
		// so a hash of 255 becomes "FF" and 4096 becomes "1000".
		return ToStringCallSite.Invoke(((IFn)HashVar.getRawRoot()).invoke(s), "X");
	}
	public override bool HasArity(int n)
	{
		if (n != 1)
			return false;
		return true;
	}
}

public class CardHashFunction : AFunction
{
	internal static Var StrVar;
	internal static Var StrHashVar;
	static CardHashFunction()
	{
		StrVar = RT.var("clojure.core", "str");
		StrHashVar = RT.var("norsavel.poker-utils.card", "str-hash");
	}
	public CardHashFunction() : base()
	{
	}
	public override Object invoke(Object sd, Object c, Object uuid)
	{
		// uuid counts as present unless it is null or boolean false. With it, the string is c,
		// then sd, then a dash and uuid, so c "x", sd "y" and uuid "u" give "xy-u"; without it the
		// string is just "xy". c comes first even though sd is the first parameter, and that
		// string is all str-hash receives.
		return ((IFn)StrHashVar.getRawRoot()).invoke((uuid is bool ? (bool)uuid : uuid != null) ? (String)((IFn)StrVar.getRawRoot()).invoke(c, sd, "-", uuid) : (String)((IFn)StrVar.getRawRoot()).invoke(c, sd));
	}
	public override bool HasArity(int n)
	{
		if (n != 3)
			return false;
		return true;
	}
}

namespace norsavel.poker_utils.card
{
	public partial class PokerCard : Associative, IObj, IPersistentMap, ILookup, System.Collections.IDictionary, IPersistentCollection, clojure.core.protocols.Datafiable, IRecord, IHashEq, IKeywordLookup, Counted
	{
		/// <summary>
		/// The four declared keys; valAt, both assoc methods and the lookup thunks read or replace
		/// these directly instead of going through __extmap.
		/// </summary>
		public readonly Object suit;
		public readonly Object num;
		public readonly Object deckId;
		public readonly Object id;
		/// <summary>
		/// Metadata map or null; equality and hashing ignore it, which is why withMeta can carry
		/// the cached hashes over.
		/// </summary>
		public readonly Object __meta;
		/// <summary>
		/// Holds every key other than the four fields, and is null when there are none, as create
		/// arranges through seqOrElse on the emptied map.
		/// </summary>
		public readonly Object __extmap;
		/// <summary>
		/// Cached GetHashCode and hasheq results, where zero means not yet computed; a hash that
		/// genuinely comes out as zero is recomputed on every call.
		/// </summary>
		public int __hash;
		public int __hasheq;
		internal static Keyword SuitKeyword;
		internal static Keyword NumKeyword;
		internal static Keyword DeckIdKeyword;
		internal static Keyword IdKeyword;
		internal static Var ContainsVar;
		internal static Var EqualsVar;
		internal static Var SetVar;
		internal static Var StrVar;
		internal static Var CountVar;
		internal static Var NotVar;
		internal static Var ValsVar;
		internal static Var KeysVar;
		internal static Var DissocVar;
		internal static Var ConcatVar;
		internal static Var NotEmptyVar;
		internal static Var WithMetaVar;
		internal static Var IdenticalVar;
		internal static Var PlusVar;
		internal static Var IntVar;
		internal static Var IntoVar;
		internal static Var AssocVar;
		internal static Var SeqVar;
		internal static Var ClassVar;
		[ThreadStatic]
		internal static Magic.CallsiteInstanceMethod02 AssocCallSite;
		static PokerCard()
		{
			SuitKeyword = RT.keyword(null, "suit");
			NumKeyword = RT.keyword(null, "num");
			DeckIdKeyword = RT.keyword(null, "deck-id");
			IdKeyword = RT.keyword(null, "id");
			ContainsVar = RT.var("clojure.core", "contains?");
			EqualsVar = RT.var("clojure.core", "=");
			SetVar = RT.var("clojure.core", "set");
			StrVar = RT.var("clojure.core", "str");
			CountVar = RT.var("clojure.core", "count");
			NotVar = RT.var("clojure.core", "not");
			ValsVar = RT.var("clojure.core", "vals");
			KeysVar = RT.var("clojure.core", "keys");
			DissocVar = RT.var("clojure.core", "dissoc");
			ConcatVar = RT.var("clojure.core", "concat");
			NotEmptyVar = RT.var("clojure.core", "not-empty");
			WithMetaVar = RT.var("clojure.core", "with-meta");
			IdenticalVar = RT.var("clojure.core", "identical?");
			PlusVar = RT.var("clojure.core", "+");
			IntVar = RT.var("clojure.core", "int");
			IntoVar = RT.var("clojure.core", "into");
			AssocVar = RT.var("clojure.core", "assoc");
			SeqVar = RT.var("clojure.core", "seq");
			ClassVar = RT.var("clojure.core", "class");
		}
		/// <summary>
		/// Full constructor that also takes cached hashes; among the calls in this code only
		/// withMeta passes existing hashes in, because a metadata change leaves them valid.
		/// </summary>
		public PokerCard(Object suit, Object num, Object deckId, Object id, Object __meta, Object __extmap, int __hash, int __hasheq)
		{
			this.suit = suit;
			this.num = num;
			this.deckId = deckId;
			this.id = id;
			this.__meta = __meta;
			this.__extmap = __extmap;
			this.__hash = __hash;
			this.__hasheq = __hasheq;
		}
		public PokerCard(Object suit, Object num, Object deckId, Object id, Object __meta, Object __extmap) : this(suit, num, deckId, id, __meta, __extmap, 0, 0)
		{
		}
		/// <summary>
		/// Positional form used by the factory function: no metadata and no extra keys.
		/// </summary>
		public PokerCard(Object suit, Object num, Object deckId, Object id) : this(suit, num, deckId, id, null, null, 0, 0)
		{
		}
		/// <summary>
		/// Each field key is removed right after it is read, so only the extra keys remain, and a
		/// missing key leaves its field null. For {:suit s :num n :color c}, suit and num are set,
		/// deck-id and id stay null and __extmap becomes {:color c}; a map holding only the four
		/// keys leaves __extmap null.
		/// </summary>
		public static PokerCard create(IPersistentMap m)
		{
			Keyword key = RT.keyword(null, "suit");
			Object suit = ((ILookup)m).valAt(key, null);
			m = m.without(key);
			key = RT.keyword(null, "num");
			Object num = ((ILookup)m).valAt(key, null);
			m = m.without(key);
			key = RT.keyword(null, "deck-id");
			Object deckId = ((ILookup)m).valAt(key, null);
			m = m.without(key);
			key = RT.keyword(null, "id");
			Object id = ((ILookup)m).valAt(key, null);
			m = m.without(key);
			return new PokerCard(suit, num, deckId, id, null, RT.seqOrElse(m), 0, 0);
		}
		public bool containsKey(Object k)
		{
			// The instance itself is the not-found value, so a key whose value is nil still counts
			// as present; for the four field keys the result is always true, since valAt returns
			// the field even when it holds null.
			return !Util.identical(this, ((ILookup)this).valAt(k, this));
		}
		public override bool Equals(Object o)
		{
			// Host equality compares as a generic map, so a card equals any map with the same
			// entries; equiv below also requires the same class.
			return APersistentMap.mapEquals(this, o);
		}
		/// <summary>
		/// Keywords are interned, so identical? against the field keywords selects the field to
		/// replace. Any other key goes into a copy of __extmap made by assoc, which turns a null
		/// __extmap into a new map. The six-argument constructor resets both cached hashes because
		/// the contents changed; Associative.assoc below follows the same steps.
		/// </summary>
		IPersistentMap IPersistentMap.assoc(Object k, Object v)
		{
			IFn fn = (IFn)IdenticalVar.getRawRoot();
			if (RT.booleanCast(fn.invoke(SuitKeyword, k)))
				return new PokerCard(v, num, deckId, id, __meta, __extmap);
			if (RT.booleanCast(fn.invoke(NumKeyword, k)))
				return new PokerCard(suit, v, deckId, id, __meta, __extmap);
			if (RT.booleanCast(fn.invoke(DeckIdKeyword, k)))
				return new PokerCard(suit, num, v, id, __meta, __extmap);
			if (RT.booleanCast(fn.invoke(IdKeyword, k)))
				return new PokerCard(suit, num, deckId, v, __meta, __extmap);
			return new PokerCard(suit, num, deckId, id, __meta, ((IFn)AssocVar.getRawRoot()).invoke(__extmap, k, v));
		}
		public int hasheq()
		{
			int ret = __hasheq;
			if (!Numbers.isZero(ret))
				return ret;
			// The map hash is XORed with a fixed constant before caching, so hasheq differs from
			// that of a plain map with the same entries, while GetHashCode stays equal to the
			// map's mapHash.
			ret = (int)Numbers.xor(1043121859L, APersistentMap.mapHasheq(this));
			__hasheq = ret;
			return ret;
		}
		public bool IsFixedSize
		{
			get { return true; }
		}
		public bool IsSynchronized
		{
			get { return true; }
		}
		public bool equiv(Object o)
		{
			object ret2;
			if (!Util.identical(this, o))
			{
				// A different class sets ret2 to null, which booleanCast turns into false, so a
				// plain map with the same entries is never equiv to a card.
				if (!Util.identical(((IFn)ClassVar.getRawRoot()).invoke(this), ((IFn)ClassVar.getRawRoot()).invoke(o)))
					ret2 = null;
				else
				{
					PokerCard m = (PokerCard)o;
					// Fields are compared in declaration order, and each later comparison runs
					// only while ret2 is truthy, so the first unequal pair decides. __extmap comes
					// last, where a null extension map and an empty one count as different.
					ret2 = ((IFn)EqualsVar.getRawRoot()).invoke(suit, m.suit);
					if (RT.booleanCast(ret2))
						ret2 = ((IFn)EqualsVar.getRawRoot()).invoke(num, m.num);
					if (RT.booleanCast(ret2))
						ret2 = ((IFn)EqualsVar.getRawRoot()).invoke(deckId, m.deckId);
					if (RT.booleanCast(ret2))
						ret2 = ((IFn)EqualsVar.getRawRoot()).invoke(id, m.id);
					if (RT.booleanCast(ret2))
						ret2 = ((IFn)EqualsVar.getRawRoot()).invoke(__extmap, m.__extmap);
				}
			}
			else
				ret2 = true;
			return RT.booleanCast(ret2);
		}
		public void Add(Object key, Object val)
		{
			throw new System.NotSupportedException();
		}
		/// <summary>
		/// Because containsKey is always true for the four field keys, assocEx throws for :suit,
		/// :num, :deck-id and :id, and only adds new extra keys, through a per-thread call site to
		/// the instance's assoc.
		/// </summary>
		public IPersistentMap assocEx(Object key, Object val)
		{
			if (!((Associative)this).containsKey(key))
			{
				if (AssocCallSite == null)
					AssocCallSite = new Magic.CallsiteInstanceMethod02("assoc");
				return (IPersistentMap)AssocCallSite.Invoke(this, key, val);
			}
			throw new Exception("Key already present");
		}
		/// <summary>
		/// A set of the keys is built on every access; Values does the same for values, so equal
		/// values, such as two null fields, appear there once.
		/// </summary>
		public System.Collections.ICollection Keys
		{
			get { return (System.Collections.ICollection)((IFn)SetVar.getRawRoot()).invoke(((IFn)KeysVar.getRawRoot()).invoke(this)); }
		}
		public void CopyTo(System.Array array, int index)
		{
			throw new System.InvalidOperationException();
		}
		int IPersistentCollection.count()
		{
			// The count is the four fields plus any extra keys, so a card with no extras counts 4
			// even when every field is null; checked arithmetic throws on overflow instead of
			// wrapping.
			return checked(4 + RT.count(__extmap));
		}
		public Object valAt(Object k, Object missing)
		{
			// Bits 12 and 13 of the key's hash pick one of four cases, each holding one field
			// keyword, and a reference comparison confirms the match. This case mapping must agree
			// with each keyword's actual hash, or that field's lookup falls through to __extmap; a
			// different key that lands in a case also falls through.
			switch ((Util.hasheq(k) >> 12) & 3)
			{
				case 0:
					if ((object)k == (object)DeckIdKeyword)
						return deckId;
					break;
				case 1:
					if ((object)k == (object)NumKeyword)
						return num;
					break;
				case 2:
					if ((object)k == (object)IdKeyword)
						return id;
					break;
				case 3:
					if ((object)k == (object)SuitKeyword)
						return suit;
					break;
			}
			// Every other key, keyword or not, is looked up in __extmap, and RT.get on a null
			// __extmap yields missing.
			return RT.get(__extmap, k, missing);
		}
		public IMapEntry entryAt(Object k)
		{
			// The same sentinel as containsKey: null means absent, while a field holding null
			// still yields an entry with a null value.
			Object value = ((ILookup)this).valAt(k, this);
			if (Util.identical(this, value))
				return null;
			return MapEntry.create(k, value);
		}
		/// <summary>
		/// The thunk is chosen by the same hash-bit dispatch as valAt and captures this instance's
		/// class; any other keyword gets null.
		/// </summary>
		public ILookupThunk getLookupThunk(Keyword gclass)
		{
			object thisClass = ((IFn)ClassVar.getRawRoot()).invoke(this);
			switch ((Util.hasheq(gclass) >> 12) & 3)
			{
				case 0:
					if ((object)gclass == (object)DeckIdKeyword)
						return new DeckIdLookupThunk(thisClass);
					break;
				case 1:
					if ((object)gclass == (object)NumKeyword)
						return new NumLookupThunk(thisClass);
					break;
				case 2:
					if ((object)gclass == (object)IdKeyword)
						return new IdLookupThunk(thisClass);
					break;
				case 3:
					if ((object)gclass == (object)SuitKeyword)
						return new SuitLookupThunk(thisClass);
					break;
			}
			return null;
		}
		/// <summary>
		/// Cached like hasheq, with zero meaning not computed; the value is plain mapHash with no
		/// extra mixing.
		/// </summary>
		public override int GetHashCode()
		{
			int ret = __hash;
			if (!Numbers.isZero(ret))
				return ret;
			ret = APersistentMap.mapHash(this);
			__hash = ret;
			return ret;
		}
		public void Remove(Object key)
		{
			throw new System.NotSupportedException();
		}
		public bool IsReadOnly
		{
			get { return true; }
		}
		public Object SyncRoot
		{
			get { return this; }
		}
		/// <summary>
		/// A card always holds its four field keys, so there is no empty form and this throws with
		/// a message naming the type.
		/// </summary>
		public IPersistentCollection empty()
		{
			throw new System.InvalidOperationException((string)((IFn)StrVar.getRawRoot()).invoke("Can't create empty: ", "norsavel.poker_utils.card.PokerCard"));
		}
		public bool Contains(Object k)
		{
			return ((Associative)this).containsKey(k);
		}
		int IPersistentMap.count()
		{
			return checked(4 + RT.count(__extmap));
		}
		public Object valAt(Object k)
		{
			return ((ILookup)this).valAt(k, null);
		}
		/// <summary>
		/// Adding an entry delegates to imap-cons, whose Var is looked up by name on each call
		/// rather than kept in a static field.
		/// </summary>
		IPersistentMap IPersistentMap.cons(Object o)
		{
			return (IPersistentMap)((IFn)RT.var("clojure.core", "imap-cons")).invoke(this, o);
		}
		int Counted.count()
		{
			return checked(4 + RT.count(__extmap));
		}
		System.Collections.IDictionaryEnumerator System.Collections.IDictionary.GetEnumerator()
		{
			return new clojure.lang.Runtime.ImmutableDictionaryEnumerator(this);
		}
		public void Clear()
		{
			throw new System.NotSupportedException();
		}
		IPersistentCollection IPersistentCollection.cons(Object o)
		{
			return (IPersistentCollection)((IFn)RT.var("clojure.core", "imap-cons")).invoke(this, o);
		}
		public System.Collections.ICollection Values
		{
			get { return (System.Collections.ICollection)((IFn)SetVar.getRawRoot()).invoke(((IFn)ValsVar.getRawRoot()).invoke(this)); }
		}
		public IPersistentMap meta()
		{
			// Returns whatever metadata was stored, or null when none was set.
			return (IPersistentMap)__meta;
		}
		public int Count
		{
			get { return ((IPersistentMap)this).count(); }
		}
		public Object this[Object k]
		{
			get { return ((ILookup)this).valAt(k); }
			set { throw new System.NotSupportedException(); }
		}
		Associative Associative.assoc(Object k, Object v)
		{
			IFn fn = (IFn)IdenticalVar.getRawRoot();
			if (RT.booleanCast(fn.invoke(SuitKeyword, k)))
				return new PokerCard(v, num, deckId, id, __meta, __extmap);
			if (RT.booleanCast(fn.invoke(NumKeyword, k)))
				return new PokerCard(suit, v, deckId, id, __meta, __extmap);
			if (RT.booleanCast(fn.invoke(DeckIdKeyword, k)))
				return new PokerCard(suit, num, v, id, __meta, __extmap);
			if (RT.booleanCast(fn.invoke(IdKeyword, k)))
				return new PokerCard(suit, num, deckId, v, __meta, __extmap);
			return new PokerCard(suit, num, deckId, id, __meta, ((IFn)AssocVar.getRawRoot()).invoke(__extmap, k, v));
		}
		/// <summary>
		/// Only the metadata changes, so the cached hashes are passed on unchanged.
		/// </summary>
		public IObj withMeta(IPersistentMap meta)
		{
			return new PokerCard(suit, num, deckId, id, meta, __extmap, __hash, __hasheq);
		}
	}
}

/// <summary>
/// Keyword lookup thunk for :deck-id; the three thunks below have the same shape for :num, :id and
/// :suit.
/// </summary>
public sealed class DeckIdLookupThunk : IObj, ILookupThunk
{
	readonly Object gclass;
	readonly IPersistentMap __meta;
	public DeckIdLookupThunk(Object gclass)
	{
		this.gclass = gclass;
	}
	public DeckIdLookupThunk(IPersistentMap __meta, Object gclass) : this(gclass)
	{
		this.__meta = __meta;
	}
	public Object get(Object target)
	{
		// The field is read directly only when the target's class is the very class captured at
		// creation; otherwise the thunk returns itself, which under the ILookupThunk convention
		// signals a miss.
		if (Util.identical(((IFn)norsavel.poker_utils.card.PokerCard.ClassVar.getRawRoot()).invoke(target), gclass))
			return ((norsavel.poker_utils.card.PokerCard)target).deckId;
		return this;
	}
	public IObj withMeta(IPersistentMap meta)
	{
		return new DeckIdLookupThunk(meta, gclass);
	}
	public IPersistentMap meta()
	{
		return __meta;
	}
}

public sealed class NumLookupThunk : IObj, ILookupThunk
{
	readonly Object gclass;
	readonly IPersistentMap __meta;
	public NumLookupThunk(Object gclass)
	{
		this.gclass = gclass;
	}
	public NumLookupThunk(IPersistentMap __meta, Object gclass) : this(gclass)
	{
		this.__meta = __meta;
	}
	public Object get(Object target)
	{
		if (Util.identical(((IFn)norsavel.poker_utils.card.PokerCard.ClassVar.getRawRoot()).invoke(target), gclass))
			return ((norsavel.poker_utils.card.PokerCard)target).num;
		return this;
	}
	public IObj withMeta(IPersistentMap meta)
	{
		return new NumLookupThunk(meta, gclass);
	}
	public IPersistentMap meta()
	{
		return __meta;
	}
}

public sealed class IdLookupThunk : IObj, ILookupThunk
{
	readonly Object gclass;
	readonly IPersistentMap __meta;
	public IdLookupThunk(Object gclass)
	{
		this.gclass = gclass;
	}
	public IdLookupThunk(IPersistentMap __meta, Object gclass) : this(gclass)
	{
		this.__meta = __meta;
	}
	public Object get(Object target)
	{
		if (Util.identical(((IFn)norsavel.poker_utils.card.PokerCard.ClassVar.getRawRoot()).invoke(target), gclass))
			return ((norsavel.poker_utils.card.PokerCard)target).id;
		return this;
	}
	public IObj withMeta(IPersistentMap meta)
	{
		return new IdLookupThunk(meta, gclass);
	}
	public IPersistentMap meta()
	{
		return __meta;
	}
}

public sealed class SuitLookupThunk : IObj, ILookupThunk
{
	readonly Object gclass;
	readonly IPersistentMap __meta;
	public SuitLookupThunk(Object gclass)
	{
		this.gclass = gclass;
	}
	public SuitLookupThunk(IPersistentMap __meta, Object gclass) : this(gclass)
	{
		this.__meta = __meta;
	}
	public Object get(Object target)
	{
		if (Util.identical(((IFn)norsavel.poker_utils.card.PokerCard.ClassVar.getRawRoot()).invoke(target), gclass))
			return ((norsavel.poker_utils.card.PokerCard)target).suit;
		return this;
	}
	public IObj withMeta(IPersistentMap meta)
	{
		return new SuitLookupThunk(meta, gclass);
	}
	public IPersistentMap meta()
	{
		return __meta;
	}
}

/// <summary>
/// Positional factory: suit, num, deck id and id in that order give a card with no metadata and no
/// extra keys.
/// </summary>
public class CreatePokerCardFunction : AFunction, Magic.Function<norsavel.poker_utils.card.PokerCard, Object, Object, Object, Object>
{
	public CreatePokerCardFunction() : base()
	{
	}
	public override norsavel.poker_utils.card.PokerCard invokeTyped(Object suit, Object num, Object deckId, Object id)
	{
		return new norsavel.poker_utils.card.PokerCard(suit, num, deckId, id);
	}
	public override Object invoke(Object suit, Object num, Object deckId, Object id)
	{
		return invokeTyped(suit, num, deckId, id);
	}
	public override bool HasArity(int n)
	{
		if (n != 4)
			return false;
		return true;
	}
}

public class PokerCardFromMapFunction : AFunction, Magic.Function<norsavel.poker_utils.card.PokerCard, Object>
{
	internal static Var IntoVar;
	internal static Var InstanceVar;
	static PokerCardFromMapFunction()
	{
		IntoVar = RT.var("clojure.core", "into");
		InstanceVar = RT.var("clojure.core", "instance?");
	}
	public PokerCardFromMapFunction() : base()
	{
	}
	public override norsavel.poker_utils.card.PokerCard invokeTyped(Object source)
	{
		// Sources that already behave as maps are used as they are. Anything else is poured into
		// an empty array map with into, so a sequence of pairs such as [[:suit s] [:num n]] also
		// works, and input that into cannot read as map entries fails here. create then splits off
		// the four field keys.
		return norsavel.poker_utils.card.PokerCard.create((IPersistentMap)(source is MapEquivalence ? source : ((IFn)IntoVar.getRawRoot()).invoke(PersistentArrayMap.EMPTY, source)));
	}
	public override Object invoke(Object source)
	{
		return invokeTyped(source);
	}
	public override bool HasArity(int n)
	{
		if (n != 1)
			return false;
		return true;
	}
}

public class PokerCardPrintMethod : AFunction
{
	internal static Keyword SuitKeyword;
	internal static Keyword NumKeyword;
	internal static Var NameVar;
	internal static Var StrVar;
	internal static Var SuitsUnicodeVar;
	internal static Var SeqPredicateVar;
	internal static Var SeqVar;
	static PokerCardPrintMethod()
	{
		SuitKeyword = RT.keyword(null, "suit");
		NumKeyword = RT.keyword(null, "num");
		NameVar = RT.var("clojure.core", "name");
		StrVar = RT.var("clojure.core", "str");
		SuitsUnicodeVar = RT.var("norsavel.poker-utils.card", "suits-unicode");
		SeqPredicateVar = RT.var("clojure.core", "seq?");
		SeqVar = RT.var("clojure.core", "seq");
	}
	public PokerCardPrintMethod() : base()
	{
	}
	public void invokeTyped(Object card, System.IO.TextWriter writer)
	{
		Object isSeq = ((IFn)SeqPredicateVar.getRawRoot()).invoke(card);
		// A seq is read as alternating keys and values and built into a hash map, so (:suit s :num
		// n) prints the same as {:suit s :num n}; records and maps are used directly.
		Object cardMap = RT.booleanCast(isSeq) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq)card)) : card;
		Object suit = RT.get(cardMap, SuitKeyword);
		Object num = RT.get(cardMap, NumKeyword);
		// The output is the suits-unicode result for the suit followed directly by the name of
		// num, with no separator or brackets, so num must be something name accepts, such as a
		// keyword or string.
		string text = (string)((IFn)StrVar.getRawRoot()).invoke(((IFn)SuitsUnicodeVar.getRawRoot()).invoke(suit), (string)((IFn)NameVar.getRawRoot()).invoke(num));
		writer.Write(text);
	}
	public override Object invoke(Object card, Object writer)
	{
		invokeTyped(card, (System.IO.TextWriter)writer);
		return null;
	}
	public override bool HasArity(int n)
	{
		if (n != 2)
			return false;
		return true;
	}
}

namespace norsavel.poker_utils
{
	/// <summary>
	/// The method is registered on the print-method multimethod for the PokerCard type, so printing
	/// a card uses PokerCardPrintMethod in place of the default record form.
	/// </summary>
	static public class card_expr_6
	{
		public static void eval()
		{
			((MultiFn)RT.var("clojure.core", "print-method").getRawRoot()).addMethod(typeof(norsavel.poker_utils.card.PokerCard), new PokerCardPrintMethod());
		}
	}
}

public class ToLowerKeywordFunction : AFunction
{
	internal static Var StrVar;
	internal static Var KeywordVar;
	internal static Var LowerCaseVar;
	static ToLowerKeywordFunction()
	{
		StrVar = RT.var("clojure.core", "str");
		KeywordVar = RT.var("clojure.core", "keyword");
		LowerCaseVar = RT.var("clojure.string", "lower-case");
	}
	public ToLowerKeywordFunction() : base()
	{
	}
	public override Keyword invokeTyped(Object s)
	{
		// The value is turned into a string, lowercased, then made into a keyword, so the string
		// "Hearts" or the symbol Hearts both give :hearts.
		return (Keyword)((IFn)KeywordVar.getRawRoot()).invoke((string)((IFn)LowerCaseVar.getRawRoot()).invoke((string)((IFn)StrVar.getRawRoot()).invoke(s)));
	}
	public override Object invoke(Object s)
	{
		return invokeTyped(s);
	}
	public override bool HasArity(int n)
	{
		if (n != 1)
			return false;
		return true;
	}
}

public class CreateIdSeqFunction : AFunction
{
	internal static Keyword SuitKeyword;
	internal static Keyword NumKeyword;
	internal static Keyword DeckIdKeyword;
	internal static Keyword IdKeyword;
	internal static Var NameVar;
	internal static Var CreateIdVar;
	internal static Var ChunkFirstVar;
	internal static Var StrVar;
	internal static Var CountVar;
	internal static Var ChunkVar;
	internal static Var ConsVar;
	internal static Var ChunkConsVar;
	internal static Var LessThanVar;
	internal static Var ChunkBufferVar;
	internal static Var UncheckedIncVar;
	internal static Var ChunkedSeqPredicateVar;
	internal static Var IntVar;
	internal static Var ChunkAppendVar;
	internal static Var FirstVar;
	internal static Var RestVar;
	internal static Var SeqVar;
	internal static Var ChunkRestVar;
	/// <summary>
	/// SourceSeq holds the nums still to visit, and Iterator is the function called on the
	/// remaining nums to produce the rest of the result.
	/// </summary>
	internal object SourceSeq;
	internal object CurrentSeq;
	internal object CurrentChunk;
	internal object DeckId;
	internal object Iterator;
	static CreateIdSeqFunction()
	{
		SuitKeyword = RT.keyword(null, "suit");
		NumKeyword = RT.keyword(null, "num");
		DeckIdKeyword = RT.keyword(null, "deck-id");
		IdKeyword = RT.keyword(null, "id");
		NameVar = RT.var("clojure.core", "name");
		CreateIdVar = RT.var("norsavel.poker-utils.card", "create-id");
		ChunkFirstVar = RT.var("clojure.core", "chunk-first");
		StrVar = RT.var("clojure.core", "str");
		CountVar = RT.var("clojure.core", "count");
		ChunkVar = RT.var("clojure.core", "chunk");
		ConsVar = RT.var("clojure.core", "cons");
		ChunkConsVar = RT.var("clojure.core", "chunk-cons");
		LessThanVar = RT.var("clojure.core", "<");
		ChunkBufferVar = RT.var("clojure.core", "chunk-buffer");
		UncheckedIncVar = RT.var("clojure.core", "unchecked-inc");
		ChunkedSeqPredicateVar = RT.var("clojure.core", "chunked-seq?");
		IntVar = RT.var("clojure.core", "int");
		ChunkAppendVar = RT.var("clojure.core", "chunk-append");
		FirstVar = RT.var("clojure.core", "first");
		RestVar = RT.var("clojure.core", "rest");
		SeqVar = RT.var("clojure.core", "seq");
		ChunkRestVar = RT.var("clojure.core", "chunk-rest");
	}
	public CreateIdSeqFunction() : base()
	{
	}
	/// <summary>
	/// Body of the inner (for [num all-nums] ...): one card map for the first num, consed onto the
	/// lazy rest. CurrentSeq holds the suit, CurrentChunk the deck id and DeckId the uuid, as
	/// SuitCardsFn fills them.
	/// </summary>
	public override Object invoke()
	{
		// An empty or null SourceSeq makes seq return null, and that null ends the result.
		ISeq nums = (ISeq)((IFn)SeqVar.getRawRoot()).invoke(SourceSeq);
		if (nums == null)
			return null;
		Object num = ((IFn)FirstVar.getRawRoot()).invoke(nums);
		// The id is create-id applied to the suit's name joined with the num's name, then the deck
		// id and the uuid; a suit named "s" and a num named "n" give "sn" as the first argument,
		// so both must be values that name accepts.
		Object id = ((IFn)CreateIdVar.getRawRoot()).invoke(((IFn)StrVar.getRawRoot()).invoke(((IFn)NameVar.getRawRoot()).invoke(CurrentSeq), ((IFn)NameVar.getRawRoot()).invoke(num)), CurrentChunk, DeckId);
		// The card map is consed onto whatever Iterator returns for the remaining nums, so each
		// call handles one num. The map carries exactly the four record keys, so passing it to the
		// map factory leaves __extmap null.
		return ((IFn)ConsVar.getRawRoot()).invoke(RT.mapUniqueKeys(SuitKeyword, CurrentSeq, NumKeyword, num, DeckIdKeyword, CurrentChunk, IdKeyword, id), ((IFn)Iterator).invoke(((IFn)RestVar.getRawRoot()).invoke(nums)));
	}
	public override bool HasArity(int n)
	{
		if (n != 0)
			return false;
		return true;
	}
}

/*
 * Holds a tournament as an immutable map-like record with two fields, a stage and its properties,
 * plus an extension map for any other key, and plays it as a game by asking the current stage.
 * Lookup, assoc, count and equality send the two field keywords to the fields and every other key
 * to the extension map, so the type acts as a persistent map. Clojure functions are resolved once
 * into static Vars and called through their root bindings. Two factory functions build instances,
 * one from positional arguments and one from a map.
 */
using Magic;
using System;
using System.Collections;
using clojure.lang;

namespace norsavel.meta_game.tournament {

public partial class Tournament : Associative, IObj, IPersistentMap, ILookup, IDictionary, IPersistentCollection, IRecord, IHashEq, IKeywordLookup, Counted, norsavel.game_protocols.game.Game
{
    static Keyword PropertiesKeyword;
    static Keyword StagesKeyword;
    static Keyword StageKeyword;
    static Keyword ElseKeyword;
    static Keyword TournamentEndedKeyword;
    static Keyword ReasonKeyword;
    static Keyword IdKeyword;
    /// <summary>
    /// Each call goes through getRawRoot at the time of use, so a redefined root function is picked
    /// up, but thread-local bindings are not seen.
    /// </summary>
    static Var ContainsVar;
    static Var EqualsVar;
    static Var SetVar;
    static Var StrVar;
    static Var LastVar;
    static Var ScoreVar;
    static Var NextStageVar;
    static Var CountVar;
    static Var NotVar;
    static Var WinnerVar;
    static Var EndPredicateVar;
    static Var ValsVar;
    static Var KeysVar;
    static Var DissocVar;
    static Var ConcatVar;
    static Var NotEmptyVar;
    static Var ExInfoVar;
    static Var AdvanceVar;
    static Var WithMetaVar;
    static Var TournamentCtorVar;
    static Var IdenticalVar;
    static Var AddVar;
    static Var IntVar;
    static Var IntoVar;
    static Var FirstVar;
    static Var AssocVar;
    static Var SeqVar;
    internal static Var ClassVar;

    static CallsiteInstanceMethod02 AssocCallsite;

    /// <summary>
    /// stage and properties are the two fixed keys; __extmap holds all other keys and may be null
    /// when there are none.
    /// </summary>
    public readonly object stage;
    public readonly object properties;
    public readonly object __meta;
    public readonly object __extmap;
    /// <summary>
    /// Cached hash values, where zero means not yet computed.
    /// </summary>
    int __hash;
    int __hasheq;

    static Tournament()
    {
        PropertiesKeyword = Keyword.intern(null, "properties");
        StagesKeyword = Keyword.intern(null, "stages");
        StageKeyword = Keyword.intern(null, "stage");
        ElseKeyword = Keyword.intern(null, "else");
        TournamentEndedKeyword = Keyword.intern(null, "tournament-ended");
        ReasonKeyword = Keyword.intern(null, "reason");
        IdKeyword = Keyword.intern(null, "id");
        ContainsVar = RT.var("clojure.core", "contains?");
        EqualsVar = RT.var("clojure.core", "=");
        SetVar = RT.var("clojure.core", "set");
        StrVar = RT.var("clojure.core", "str");
        LastVar = RT.var("clojure.core", "last");
        ScoreVar = RT.var("norsavel.game-protocols.game", "-score");
        NextStageVar = RT.var("norsavel.meta-game.tournament", "next-stage");
        CountVar = RT.var("clojure.core", "count");
        NotVar = RT.var("clojure.core", "not");
        WinnerVar = RT.var("norsavel.game-protocols.game", "-winner");
        EndPredicateVar = RT.var("norsavel.game-protocols.game", "-end?");
        ValsVar = RT.var("clojure.core", "vals");
        KeysVar = RT.var("clojure.core", "keys");
        DissocVar = RT.var("clojure.core", "dissoc");
        ConcatVar = RT.var("clojure.core", "concat");
        NotEmptyVar = RT.var("clojure.core", "not-empty");
        ExInfoVar = RT.var("clojure.core", "ex-info");
        AdvanceVar = RT.var("norsavel.game-protocols.game", "-advance");
        WithMetaVar = RT.var("clojure.core", "with-meta");
        TournamentCtorVar = RT.var("norsavel.meta-game.tournament", "->Tournament");
        IdenticalVar = RT.var("clojure.core", "identical?");
        AddVar = RT.var("clojure.core", "+");
        IntVar = RT.var("clojure.core", "int");
        IntoVar = RT.var("clojure.core", "into");
        FirstVar = RT.var("clojure.core", "first");
        AssocVar = RT.var("clojure.core", "assoc");
        SeqVar = RT.var("clojure.core", "seq");
        ClassVar = RT.var("clojure.core", "class");
    }

    public Tournament(object stage, object properties, object __meta, object __extmap, int __hash, int __hasheq)
    {
        this.stage = stage;
        this.properties = properties;
        this.__meta = __meta;
        this.__extmap = __extmap;
        this.__hash = __hash;
        this.__hasheq = __hasheq;
    }

    /// <summary>
    /// Passing zero for both hashes leaves them to be computed and cached on first use.
    /// </summary>
    public Tournament(object stage, object properties, object __meta, object __extmap) : this(stage, properties, __meta, __extmap, 0, 0) { }

    public Tournament(object stage, object properties) : this(stage, properties, null, null, 0, 0) { }

    public static Tournament create(IPersistentMap m)
    {
        // Reads and then removes :stage and :properties, so a missing key leaves that field null
        // and neither key reaches the extension map.
        Keyword kw_1 = Keyword.intern(null, "stage");
        object stage_1 = ((ILookup)m).valAt(kw_1, null);
        m = m.without(kw_1);

        kw_1 = Keyword.intern(null, "properties");
        object properties = ((ILookup)m).valAt(kw_1, null);
        m = m.without(kw_1);

        // Whatever keys remain become the extension map, and an empty remainder is stored as null.
        object __extmap = RT.seqOrElse(m);
        Tournament tournament_1 = new Tournament(stage_1, properties, null, __extmap, 0, 0);

        return tournament_1;
    }

    public bool containsKey(object k)
    {
        // The record itself is the not-found sentinel, so a key stored with a null value still
        // counts as present.
        return !Util.identical(this, ((ILookup)this).valAt(k, this));
    }

    public override bool Equals(object obj)
    {
        // Compares entries as a map with any map, whatever its class, while equiv below also
        // requires the same class.
        return APersistentMap.mapEquals(this, obj);
    }

    IPersistentMap IPersistentMap.assoc(object k, object v)
    {
        // identical? checks references, which works because keywords are interned, so :stage and
        // :properties always match their static fields.
        object op = IdenticalVar.getRawRoot();
        object gets = k;
        object stage_1 = ((IFn)op).invoke(StageKeyword, gets);
        // Clojure truthiness: only null and false are false, which is why each result is checked
        // as a bool or against null.
        if (!((stage_1 is bool) ? (bool)stage_1 : stage_1 != null))
        {
            object properties = ((IFn)op).invoke(PropertiesKeyword, gets);
            // A key other than the two fields goes into the extension map through clojure.core
            // assoc, which makes a new map when the extension map is null.
            return ((properties is bool) ? (bool)properties : properties != null) ? (IPersistentMap)new Tournament(this.stage, v, this.__meta, this.__extmap) : (IPersistentMap)new Tournament(this.stage, this.properties, this.__meta, ((IFn)AssocVar.getRawRoot()).invoke(this.__extmap, k, v));
        }
        else
        {
            return (IPersistentMap)new Tournament(v, this.properties, this.__meta, this.__extmap);
        }
    }

    public int hasheq()
    {
        int cached = this.__hasheq;
        // The map hash is mixed with a fixed constant; if the result is zero it is not cached and
        // is recomputed on each call.
        return !Numbers.isZero(cached) ? cached : (this.__hasheq = (int)Numbers.xor(437301495L, (long)APersistentMap.mapHasheq(this)));
    }

    public bool IsFixedSize
    {
        get { return true; }
    }

    public bool IsSynchronized
    {
        get { return true; }
    }

    public bool equiv(object obj)
    {
        // Meta is ignored; two records are equal only with the same class, then stage, properties
        // and extension map each equal by =, in that order, stopping at the first mismatch.
        bool gschk = Util.identical(this, obj);
        object op;
        if (gschk)
        {
            op = Constants.True;
        }
        else if (!Util.identical(((IFn)ClassVar.getRawRoot()).invoke(this), ((IFn)ClassVar.getRawRoot()).invoke(obj)))
        {
            op = null;
        }
        else
        {
            Tournament other = (Tournament)obj;
            op = ((IFn)EqualsVar.getRawRoot()).invoke(this.stage, other.stage);
            if ((op is bool) ? (bool)op : op != null)
            {
                op = ((IFn)EqualsVar.getRawRoot()).invoke(this.properties, other.properties);
                if ((op is bool) ? (bool)op : op != null)
                {
                    op = ((IFn)EqualsVar.getRawRoot()).invoke(this.__extmap, other.__extmap);
                }
            }
        }
        return RT.booleanCast(op);
    }

    public IPersistentCollection empty()
    {
        return null;
    }

    public void Add(object key, object val)
    {
        throw new NotSupportedException();
    }

    public IPersistentMap assocEx(object key, object val)
    {
        IPersistentMap ret;
        // Throws when the key is present, including a field key holding null, since containsKey is
        // sentinel based.
        if (!((Associative)this).containsKey(key))
        {
            if (AssocCallsite == null)
            {
                // The callsite is created on first use and then reused for later calls.
                AssocCallsite = new CallsiteInstanceMethod02("assoc");
            }
            ret = (IPersistentMap)(object)AssocCallsite.Invoke(this, key, val);
        }
        else
        {
            throw new Exception("Key already present");
        }
        return ret;
    }

    public ICollection Keys
    {
        // Keys are returned as a Clojure set built from the map's keys.
        get { return (ICollection)(object)((IFn)SetVar.getRawRoot()).invoke((object)((IFn)KeysVar.getRawRoot()).invoke(this)); }
    }

    public void CopyTo(Array array, int arrayIndex)
    {
        throw new InvalidOperationException();
    }

    int IPersistentCollection.count()
    {
        // The two fields always count, even when null, so a record with two extra keys has count
        // 4.
        return 2 + RT.count(this.__extmap);
    }

    int Counted.count()
    {
        return 2 + RT.count(this.__extmap);
    }

    public object _winner()
    {
        object op = ((IFn)EndPredicateVar.getRawRoot()).invoke((object)this);
        // When the tournament has ended, the winner is the first element of what -winner returns
        // for the current stage; otherwise null.
        return ((op is bool) ? (bool)op : op != null) ? ((IFn)FirstVar.getRawRoot()).invoke(((IFn)WinnerVar.getRawRoot()).invoke(this.stage)) : null;
    }

    public object valAt(object k, object notFound)
    {
        object key = k;
        // One bit of the key's hasheq picks which field keyword to compare by reference; a key
        // that matches neither field falls through to the extension map, with notFound as the
        // default.
        return (Util.hasheq(key) >> 2 & 1) != 0 ? (key == StageKeyword ? this.stage : RT.get(this.__extmap, k, notFound)) : (key == PropertiesKeyword ? this.properties : RT.get(this.__extmap, k, notFound));
    }

    public IMapEntry entryAt(object k)
    {
        // Uses the record as the sentinel so a null value still yields an entry, and only an
        // absent key gives null.
        object found = ((ILookup)this).valAt(k, this);
        return (IMapEntry)(object)(Util.identical(this, found) ? null : MapEntry.create(k, found));
    }

    public ILookupThunk getLookupThunk(Keyword k)
    {
        object recordClass = ((IFn)ClassVar.getRawRoot()).invoke(this);
        object key = k;
        // Mirrors the bit test in valAt so a thunk is offered only for the two fields; null for
        // any other keyword.
        if ((Util.hasheq(key) >> 2 & 1) != 0)
        {
            if (key == StageKeyword)
            {
                return new StageLookupThunk(recordClass);
            }
        }
        else if (key == PropertiesKeyword)
        {
            return new PropertiesLookupThunk(recordClass);
        }
        return null;
    }

    public override int GetHashCode()
    {
        int cached = this.__hash;
        return !Numbers.isZero(cached) ? cached : (this.__hash = APersistentMap.mapHash(this));
    }

    public void Remove(object key)
    {
        throw new NotSupportedException();
    }

    public object _score()
    {
        // The score is whatever -score gives for the current stage.
        return ((IFn)ScoreVar.getRawRoot()).invoke(this.stage);
    }

    public bool IsReadOnly
    {
        get { return true; }
    }

    public object SyncRoot
    {
        get { return this; }
    }

    public bool Contains(object k)
    {
        return ((Associative)this).containsKey(k);
    }

    public object this[object key]
    {
        get { return ((ILookup)this).valAt(key); }
        set { throw new NotSupportedException(); }
    }

    int IPersistentMap.count()
    {
        return 2 + RT.count(this.__extmap);
    }

    public object _end_QMARK_()
    {
        // Compares the :id of the last entry in the :stages of properties with the :id of the
        // current stage; e.g. with stages of ids 1 and 2, a stage of id 2 defers to that stage's
        // -end?, while id 1 returns the false from =.
        object op = ((IFn)EqualsVar.getRawRoot()).invoke(((IFn)IdKeyword).invoke(((IFn)LastVar.getRawRoot()).invoke(((IFn)StagesKeyword).invoke(this.properties))), ((IFn)IdKeyword).invoke(this.stage));
        return ((op is bool) ? (bool)op : op != null) ? ((IFn)EndPredicateVar.getRawRoot()).invoke(this.stage) : op;
    }

    public object valAt(object k)
    {
        return ((ILookup)this).valAt(k, null);
    }

    IPersistentMap IPersistentMap.cons(object o)
    {
        // Adding an entry goes through the clojure.core helper, which assoc's each key and value
        // into this record.
        return (IPersistentMap)(object)RT.var("clojure.core", "imap-cons").invoke(this, o);
    }

    IPersistentCollection IPersistentCollection.cons(object o)
    {
        return (IPersistentCollection)(object)RT.var("clojure.core", "imap-cons").invoke(this, o);
    }

    IDictionaryEnumerator IDictionary.GetEnumerator()
    {
        return new clojure.lang.Runtime.ImmutableDictionaryEnumerator(this);
    }

    public void Clear()
    {
        throw new NotSupportedException();
    }

    public ICollection Values
    {
        // Values are collected into a Clojure set, so equal values appear once.
        get { return (ICollection)(object)((IFn)SetVar.getRawRoot()).invoke((object)((IFn)ValsVar.getRawRoot()).invoke(this)); }
    }

    public IPersistentMap meta()
    {
        return (IPersistentMap)this.__meta;
    }

    public int Count
    {
        get { return ((IPersistentCollection)this).count(); }
    }

    Associative Associative.assoc(object k, object v)
    {
        object op = IdenticalVar.getRawRoot();
        object gets = k;
        object stage_1 = ((IFn)op).invoke(StageKeyword, gets);
        if (!((stage_1 is bool) ? (bool)stage_1 : stage_1 != null))
        {
            object properties = ((IFn)op).invoke(PropertiesKeyword, gets);
            return ((properties is bool) ? (bool)properties : properties != null) ? (Associative)new Tournament(this.stage, v, this.__meta, this.__extmap) : (Associative)new Tournament(this.stage, this.properties, this.__meta, ((IFn)AssocVar.getRawRoot()).invoke(this.__extmap, k, v));
        }
        else
        {
            return (Associative)new Tournament(v, this.properties, this.__meta, this.__extmap);
        }
    }

    public IObj withMeta(IPersistentMap __meta)
    {
        // Changing metadata does not change the entries, so the cached hashes are carried over.
        return (IObj)(object)new Tournament(this.stage, this.properties, __meta, this.__extmap, this.__hash, this.__hasheq);
    }
}
}

public class TournamentPositionalFactory : AFunction
{
    public virtual norsavel.meta_game.tournament.Tournament invokeTyped(object stage, object properties)
    {
        // Builds with no metadata and no extension map, leaving both hashes to be computed later.
        return new norsavel.meta_game.tournament.Tournament(stage, properties);
    }

    public override object invoke(object stage, object properties)
    {
        return invokeTyped(stage, properties);
    }
    public override bool HasArity(int n)
    {
        // Only a call with exactly two arguments, the stage and the properties, is accepted.
        if (!(n == 2))
            return false;
        return true;
    }
}

public class TournamentMapFactory : AFunction
{
    static Var IntoVar;
    static Var InstanceCheckVar;

    static TournamentMapFactory()
    {
        IntoVar = RT.var("clojure.core", "into");
        InstanceCheckVar = RT.var("clojure.core", "instance?");
    }

    public virtual norsavel.meta_game.tournament.Tournament invokeTyped(object m)
    {
        // A value that is already a map is used as it is; anything else, such as a sequence of
        // key-value pairs, is first poured into an empty array map so create always receives an
        // IPersistentMap.
        return norsavel.meta_game.tournament.Tournament.create((IPersistentMap)(m is MapEquivalence ? m : ((IFn)IntoVar.getRawRoot()).invoke((object)PersistentArrayMap.EMPTY, m)));
    }

    public override object invoke(object m)
    {
        return invokeTyped(m);
    }
    public override bool HasArity(int n)
    {
        // Only a single argument, the map of fields, is accepted.
        if (!(n == 1))
            return false;
        return true;
    }
}

/*
 * Defines a record that pairs a game state with a properties value, plus any extra keys, and
 * exposes it both as an immutable Clojure map and as a game implementation. Map operations treat
 * :state and :properties as fixed fields and route every other key to an extension map, so the
 * count is always two plus the extension entries. Each game method passes the state, and sometimes
 * a position or cards, to a function in norsavel.big-two and returns its result unchanged.
 * Functions are resolved to vars once in the static constructor and read at call time, so
 * redefining a var's root takes effect without rebuilding records.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using clojure.lang;

namespace norsavel.big_two_api;

public partial class BTGame : IRecord, IHashEq, IKeywordLookup, ILookup, IPersistentMap, IDictionary, Associative, Counted, IObj, IPersistentCollection, clojure.core.protocols.Datafiable, norsavel.game_protocols.game.Game
{
    /// <summary>
    /// Game state handed to each norsavel.big-two function called below; reachable by the :state
    /// key.
    /// </summary>
    public readonly object state;

    /// <summary>
    /// Options the game was set up with, reachable by the :properties key. Among the game methods,
    /// only _properties and _hide_others_hand_cards read it.
    /// </summary>
    public readonly object properties;

    public readonly object __meta;

    /// <summary>
    /// Holds every key other than :state and :properties, or null when there are none. Lookups of
    /// any other key fall through to it.
    /// </summary>
    public readonly object __extmap;

    /// <summary>
    /// Cached map hash. Zero means not yet computed, so a record whose hash really is zero
    /// recomputes it on every call.
    /// </summary>
    public int __hash;

    /// <summary>
    /// Cached hasheq, kept under the same zero-means-unset rule as __hash.
    /// </summary>
    public int __hasheq;

    internal static Keyword PropertiesKeyword;
    internal static Keyword CtorKeyword;
    internal static Keyword PosKeyword;
    internal static Keyword StateKeyword;
    internal static Keyword FinalKeyword;
    internal static Keyword RecordsKeyword;
    internal static Keyword RoundsKeyword;
    internal static Var ContainsPredicate;
    internal static Var AdvanceFn;
    internal static Var EqualsFn;
    internal static Var SetFn;
    internal static Var HideOthersHandCardsFn;
    internal static Var NextPosFn;
    internal static Var StrFn;
    internal static Var NextActFn;
    internal static Var PostwalkFn;
    internal static Var RobotPlayFn;
    internal static Var RobotMoveFn;
    internal static Var CombiTypeFn;
    internal static Var PossiblePlaysFn;
    internal static Var PlayerCountFn;
    internal static Var CountFn;
    internal static Var NotFn;
    internal static Var PossibleMovesFn;
    internal static Var OnTableFn;
    internal static Var CardsFn;
    internal static Var GameOverFn;
    internal static Var SummaryFn;
    internal static Var OrderByStrengthFn;
    internal static Var MovesFromFn;
    internal static Var ValsFn;
    internal static Var BTGameCtorVar;
    internal static Var OnTurnMovesFn;
    internal static Var OnTurnFn;
    internal static Var DatafyFn;
    internal static Var KeysFn;
    internal static Var PlaysFromFn;
    internal static Var DissocFn;
    internal static Var ConcatFn;
    internal static Var NotEmptyFn;
    internal static Var ScoreFn;
    internal static Var WithMetaFn;
    internal static Var IdenticalFn;
    internal static Var AddFn;
    internal static Var IntFn;
    internal static Var IntoFn;
    internal static Var HandOfFn;
    internal static Var AssocFn;
    internal static Var SeqFn;
    internal static Var WinnerFn;
    internal static Var ClassFn;
    internal static Var MergeFn;

    /// <summary>
    /// Created lazily by assocEx on each thread, because the field is thread-static and starts null
    /// on every thread.
    /// </summary>
    [ThreadStatic]
    internal static Magic.CallsiteInstanceMethod02 AssocCallsite;

    /// <summary>
    /// Interns the two field keywords and resolves every var once; later calls read each var's root
    /// at call time.
    /// </summary>
    static BTGame()
    {
        PropertiesKeyword = Keyword.intern((string)null, "properties");
        CtorKeyword = Keyword.intern((string)null, "ctor");
        PosKeyword = Keyword.intern((string)null, "pos");
        StateKeyword = Keyword.intern((string)null, "state");
        FinalKeyword = Keyword.intern((string)null, "final");
        RecordsKeyword = Keyword.intern((string)null, "records");
        RoundsKeyword = Keyword.intern((string)null, "rounds");
        ContainsPredicate = RT.var("clojure.core", "contains?");
        AdvanceFn = RT.var("norsavel.big-two", "advance");
        EqualsFn = RT.var("clojure.core", "=");
        SetFn = RT.var("clojure.core", "set");
        HideOthersHandCardsFn = RT.var("norsavel.big-two", "hide-others-hand-cards");
        NextPosFn = RT.var("norsavel.big-two", "next-pos");
        StrFn = RT.var("clojure.core", "str");
        NextActFn = RT.var("norsavel.big-two", "next-act");
        PostwalkFn = RT.var("clojure.walk", "postwalk");
        RobotPlayFn = RT.var("norsavel.big-two", "robot-play");
        RobotMoveFn = RT.var("norsavel.big-two", "robot-move");
        CombiTypeFn = RT.var("norsavel.big-two", "combi-type");
        PossiblePlaysFn = RT.var("norsavel.big-two", "possible-plays");
        PlayerCountFn = RT.var("norsavel.big-two", "player-count");
        CountFn = RT.var("clojure.core", "count");
        NotFn = RT.var("clojure.core", "not");
        PossibleMovesFn = RT.var("norsavel.big-two", "possible-moves");
        OnTableFn = RT.var("norsavel.big-two", "on-table");
        CardsFn = RT.var("norsavel.big-two", "cards");
        GameOverFn = RT.var("norsavel.big-two", "game-over?");
        SummaryFn = RT.var("norsavel.big-two", "summary");
        OrderByStrengthFn = RT.var("norsavel.big-two", "order-by-strength");
        MovesFromFn = RT.var("norsavel.big-two", "moves-from");
        ValsFn = RT.var("clojure.core", "vals");
        BTGameCtorVar = RT.var("norsavel.big-two-api", "->BTGame");
        OnTurnMovesFn = RT.var("norsavel.big-two", "on-turn-moves");
        OnTurnFn = RT.var("norsavel.big-two", "on-turn");
        DatafyFn = RT.var("norsavel.big-two.utils", "datafy");
        KeysFn = RT.var("clojure.core", "keys");
        PlaysFromFn = RT.var("norsavel.big-two", "plays-from");
        DissocFn = RT.var("clojure.core", "dissoc");
        ConcatFn = RT.var("clojure.core", "concat");
        NotEmptyFn = RT.var("clojure.core", "not-empty");
        ScoreFn = RT.var("norsavel.big-two", "score");
        WithMetaFn = RT.var("clojure.core", "with-meta");
        IdenticalFn = RT.var("clojure.core", "identical?");
        AddFn = RT.var("clojure.core", "+");
        IntFn = RT.var("clojure.core", "int");
        IntoFn = RT.var("clojure.core", "into");
        HandOfFn = RT.var("norsavel.big-two", "hand-of");
        AssocFn = RT.var("clojure.core", "assoc");
        SeqFn = RT.var("clojure.core", "seq");
        WinnerFn = RT.var("norsavel.big-two", "winner");
        ClassFn = RT.var("clojure.core", "class");
        MergeFn = RT.var("clojure.core", "merge");
    }

    /// <summary>
    /// Full constructor. withMeta uses it to carry the cached hashes over, since metadata does not
    /// affect equality.
    /// </summary>
    public BTGame(object state, object properties, object __meta, object __extmap, int __hash, int __hasheq)
    {
        this.state = state;
        this.properties = properties;
        this.__meta = __meta;
        this.__extmap = __extmap;
        this.__hash = __hash;
        this.__hasheq = __hasheq;
    }

    /// <summary>
    /// Starts both hash caches at zero, so any record built through here computes its hashes
    /// afresh.
    /// </summary>
    public BTGame(object state, object properties, object __meta, object __extmap)
        : this(state, properties, __meta, __extmap, 0, 0)
    {
    }

    public BTGame(object state, object properties)
        : this(state, properties, null, null, 0, 0)
    {
    }

    /// <summary>
    /// Example: {:state s, :properties p, :x 1} gives state s, properties p and an extension map
    /// holding only :x 1. A missing key leaves its field null. When nothing is left, RT.seqOrElse
    /// yields null instead of an empty map.
    /// </summary>
    public static BTGame create(IPersistentMap other)
    {
        Keyword keyword = Keyword.intern((string)null, "state");
        object state = ((ILookup)other).valAt(keyword, null);
        other = other.without(keyword);
        keyword = Keyword.intern((string)null, "properties");
        object properties = ((ILookup)other).valAt(keyword, null);
        other = other.without(keyword);
        return new BTGame(state, properties, null, RT.seqOrElse(other));
    }

    /// <summary>
    /// Passes the record itself as the default, a value no key maps to, so a key mapped to nil
    /// still counts as present.
    /// </summary>
    public bool containsKey(object k)
    {
        return !Util.identical(this, ((ILookup)this).valAt(k, (object)this));
    }

    /// <summary>
    /// This and the other underscore game methods pass the state and any given argument to a
    /// norsavel.big-two function and return its result.
    /// </summary>
    public object _plays_from(object pos)
    {
        return ((IFn)PlaysFromFn.getRawRoot()).invoke(state, pos);
    }

    /// <summary>
    /// Compares as a map, entry by entry, so a plain map with the same entries can be equal. equiv
    /// below instead requires the same class.
    /// </summary>
    public override bool Equals(object obj)
    {
        return APersistentMap.mapEquals(this, obj);
    }

    public object _hand_of(object pos)
    {
        return ((IFn)HandOfFn.getRawRoot()).invoke(state, pos);
    }

    public object _possible_plays(object pos)
    {
        return ((IFn)PossiblePlaysFn.getRawRoot()).invoke(state, pos);
    }

    /// <summary>
    /// Keys are compared by identity with the interned keywords. :state or :properties replaces
    /// that field, and any other key is assoc'ed into the extension map, which creates one when it
    /// is null. Metadata is kept, but the hash caches reset because the four-argument constructor
    /// zeroes them.
    /// </summary>
    IPersistentMap IPersistentMap.assoc(object k, object v)
    {
        object identicalFn = IdenticalFn.getRawRoot();
        return (!RT.booleanCast(((IFn)identicalFn).invoke(StateKeyword, k))) ? (RT.booleanCast(((IFn)identicalFn).invoke(PropertiesKeyword, k)) ? new BTGame(state, v, __meta, __extmap) : new BTGame(state, properties, __meta, ((IFn)AssocFn.getRawRoot()).invoke(__extmap, k, v))) : new BTGame(v, properties, __meta, __extmap);
    }

    public int hasheq()
    {
        int cached = __hasheq;
        int result;
        if (!Numbers.isZero(cached))
        {
            result = cached;
        }
        else
        {
            // XORs a fixed nonzero constant into the standard map hasheq, so the record's value
            // always differs from the plain map hasheq of the same entries.
            int computed = unchecked((int)Numbers.xor(1533548539L, APersistentMap.mapHasheq(this)));
            __hasheq = computed;
            result = computed;
        }
        return result;
    }

    public object _on_table()
    {
        return ((IFn)OnTableFn.getRawRoot()).invoke(state);
    }

    public bool IsFixedSize
    {
        get
        {
            return true;
        }
    }

    public object _next_act()
    {
        return ((IFn)NextActFn.getRawRoot()).invoke(state);
    }

    public object _player_count()
    {
        return ((IFn)PlayerCountFn.getRawRoot()).invoke(state);
    }

    public bool IsSynchronized
    {
        get
        {
            return true;
        }
    }

    /// <summary>
    /// Returns true at once for the same object and false for a different class. Otherwise it
    /// compares state, then properties, then the extension maps with =, stops at the first unequal
    /// pair and casts that value to a bool.
    /// </summary>
    public bool equiv(object obj)
    {
        bool identical = Util.identical(this, obj);
        object result;
        if (!identical)
        {
            if (!Util.identical(((IFn)ClassFn.getRawRoot()).invoke(this), ((IFn)ClassFn.getRawRoot()).invoke(obj)))
            {
                result = null;
            }
            else
            {
                BTGame other = (BTGame)obj;
                object statesEqual = ((IFn)EqualsFn.getRawRoot()).invoke(state, other.state);
                if (RT.booleanCast(statesEqual))
                {
                    object propertiesEqual = ((IFn)EqualsFn.getRawRoot()).invoke(properties, other.properties);
                    result = RT.booleanCast(propertiesEqual) ? ((IFn)EqualsFn.getRawRoot()).invoke(__extmap, other.__extmap) : propertiesEqual;
                }
                else
                {
                    result = statesEqual;
                }
            }
        }
        else
        {
            result = identical ? Magic.Constants.True : Magic.Constants.False;
        }
        return RT.booleanCast(result);
    }

    public void Add(object key, object value)
    {
        throw new NotSupportedException();
    }

    /// <summary>
    /// Throws when the key is already present; otherwise dispatches an assoc call on this record
    /// through the per-thread call site.
    /// </summary>
    public IPersistentMap assocEx(object key, object val)
    {
        IPersistentMap result;
        if (RT.booleanCast(((Associative)this).containsKey(key)))
        {
            throw new Exception("Key already present");
        }
        if (AssocCallsite == null)
        {
            AssocCallsite = new Magic.CallsiteInstanceMethod02("assoc");
        }
        result = (IPersistentMap)AssocCallsite.Invoke(this, key, val);
        return result;
    }

    /// <summary>
    /// Built from keys on the record itself, so :state and :properties are included.
    /// </summary>
    public ICollection Keys
    {
        get
        {
            return (ICollection)((IFn)SetFn.getRawRoot()).invoke(((IFn)KeysFn.getRawRoot()).invoke(this));
        }
    }

    public void CopyTo(Array array, int index)
    {
        throw new InvalidOperationException();
    }

    /// <summary>
    /// Each of the three count implementations returns the two fixed fields plus the extension
    /// map's size. RT.count of null is zero, so a record without extra keys has count 2.
    /// </summary>
    int IPersistentCollection.count()
    {
        return 2 + RT.count(__extmap);
    }

    public object _order_by_strength(object cards)
    {
        return ((IFn)OrderByStrengthFn.getRawRoot()).invoke(state, cards);
    }

    /// <summary>
    /// The key's hash parity picks which field keyword to test by reference, so at most one
    /// comparison runs. A key that matches neither field falls through to the extension map with
    /// the caller's default.
    /// </summary>
    public object valAt(object k, object val)
    {
        object key = k;
        switch (Util.hasheq(key) & 1)
        {
            case 0:
                if (key == (object)PropertiesKeyword)
                {
                    return properties;
                }
                break;
            case 1:
                if (key == (object)StateKeyword)
                {
                    return state;
                }
                break;
        }
        return RT.get(__extmap, k, val);
    }

    /// <summary>
    /// Uses the record as a sentinel default so a key present with a nil value still yields an
    /// entry; only an absent key gives null.
    /// </summary>
    public IMapEntry entryAt(object k)
    {
        object val = ((ILookup)this).valAt(k, this);
        return (IMapEntry)(Util.identical(this, val) ? null : MapEntry.create(k, val));
    }

    public object _on_turn()
    {
        return ((IFn)OnTurnFn.getRawRoot()).invoke(state);
    }

    /// <summary>
    /// Returns a thunk bound to this record's class for :state or :properties, chosen by hash
    /// parity as in valAt. Any other keyword yields null, which leaves lookup to the regular path.
    /// </summary>
    public ILookupThunk getLookupThunk(Keyword k)
    {
        object recordClass = ((IFn)ClassFn.getRawRoot()).invoke(this);
        object key = k;
        object result = null;
        switch (Util.hasheq(key) & 1)
        {
            case 0:
                if (key == (object)PropertiesKeyword)
                {
                    result = new PropertiesLookupThunk(recordClass);
                }
                break;
            case 1:
                if (key == (object)StateKeyword)
                {
                    result = new StateLookupThunk(recordClass);
                }
                break;
        }
        return (ILookupThunk)result;
    }

    public override int GetHashCode()
    {
        int cached = __hash;
        int result;
        if (!Numbers.isZero(cached))
        {
            result = cached;
        }
        else
        {
            int computed = APersistentMap.mapHash(this);
            __hash = computed;
            result = computed;
        }
        return result;
    }

    public object _on_turn_moves()
    {
        return ((IFn)OnTurnMovesFn.getRawRoot()).invoke(state);
    }

    /// <summary>
    /// Builds a new record from the state with other players' hand cards hidden, keeping the same
    /// properties. Metadata and extension keys are not carried over. The constructor var is read
    /// with deref, which honors a thread-local binding.
    /// </summary>
    public object _hide_others_hand_cards(object pos)
    {
        return ((IFn)BTGameCtorVar.deref()).invoke(((IFn)HideOthersHandCardsFn.getRawRoot()).invoke(state, pos), properties);
    }

    public object _next_pos()
    {
        return ((IFn)NextPosFn.getRawRoot()).invoke(state);
    }

    public void Remove(object key)
    {
        throw new NotSupportedException();
    }

    public object _score()
    {
        return ((IFn)ScoreFn.getRawRoot()).invoke(state);
    }

    /// <summary>
    /// The record is immutable: Add, Remove, Clear and the indexer setter all throw.
    /// </summary>
    public bool IsReadOnly
    {
        get
        {
            return true;
        }
    }

    public object _combi_type(object cards)
    {
        return ((IFn)CombiTypeFn.getRawRoot()).invoke(state, cards);
    }

    public object SyncRoot
    {
        get
        {
            return this;
        }
    }

    /// <summary>
    /// A record always has its two fields and cannot be emptied, so this always throws.
    /// </summary>
    public IPersistentCollection empty()
    {
        throw new InvalidOperationException((string)((IFn)StrFn.getRawRoot()).invoke("Can't create empty: ", "norsavel.big_two_api.BTGame"));
    }

    public bool Contains(object key)
    {
        return ((Associative)this).containsKey(key);
    }

    int IPersistentMap.count()
    {
        return 2 + RT.count(__extmap);
    }

    /// <summary>
    /// Answers with game-over? on the state, the same call _sub_game_end_QMARK_ makes.
    /// </summary>
    public object _end_QMARK_()
    {
        return ((IFn)GameOverFn.getRawRoot()).invoke(state);
    }

    public object _properties()
    {
        return properties;
    }

    public object valAt(object k)
    {
        return ((ILookup)this).valAt(k, null);
    }

    IPersistentMap IPersistentMap.cons(object o)
    {
        return (IPersistentMap)((IFn)RT.var("clojure.core", "imap-cons")).invoke(this, o);
    }

    public object _possible_moves(object pos)
    {
        return ((IFn)PossibleMovesFn.getRawRoot()).invoke(state, pos);
    }

    int Counted.count()
    {
        return 2 + RT.count(__extmap);
    }

    public object _robot_move(object pos, object options)
    {
        return ((IFn)RobotMoveFn.getRawRoot()).invoke(state, pos, null);
    }

    System.Collections.IDictionaryEnumerator IDictionary.GetEnumerator()
    {
        return (System.Collections.IDictionaryEnumerator)new clojure.lang.Runtime.ImmutableDictionaryEnumerator(this);
    }

    public void Clear()
    {
        throw new NotSupportedException();
    }

    IPersistentCollection IPersistentCollection.cons(object o)
    {
        return (IPersistentCollection)((IFn)RT.var("clojure.core", "imap-cons")).invoke(this, o);
    }

    /// <summary>
    /// The values are gathered into a set, so equal values under different keys appear once.
    /// </summary>
    public ICollection Values
    {
        get
        {
            return (ICollection)((IFn)SetFn.getRawRoot()).invoke(((IFn)ValsFn.getRawRoot()).invoke(this));
        }
    }

    public IPersistentMap meta()
    {
        return (IPersistentMap)__meta;
    }

    public int Count
    {
        get
        {
            return ((IPersistentMap)this).count();
        }
    }

    /// <summary>
    /// Indexer reads go through valAt, so a missing key gives null.
    /// </summary>
    public object this[object key]
    {
        get
        {
            return ((ILookup)this).valAt(key);
        }
        set
        {
            throw new NotSupportedException();
        }
    }

    public object _sub_game_end_QMARK_()
    {
        return ((IFn)GameOverFn.getRawRoot()).invoke(state);
    }

    public object _moves_from(object pos)
    {
        return ((IFn)MovesFromFn.getRawRoot()).invoke(state, pos);
    }

    /// <summary>
    /// Uses the same routing as IPersistentMap.assoc above and returns the result under the
    /// Associative interface.
    /// </summary>
    Associative Associative.assoc(object k, object v)
    {
        object identicalFn = IdenticalFn.getRawRoot();
        BTGame result = (!RT.booleanCast(((IFn)identicalFn).invoke(StateKeyword, k))) ? (RT.booleanCast(((IFn)identicalFn).invoke(PropertiesKeyword, k)) ? new BTGame(state, v, __meta, __extmap) : new BTGame(state, properties, __meta, ((IFn)AssocFn.getRawRoot()).invoke(__extmap, k, v))) : new BTGame(v, properties, __meta, __extmap);
        return (Associative)result;
    }

    /// <summary>
    /// Keeps the cached hashes, since only the metadata changes.
    /// </summary>
    public IObj withMeta(IPersistentMap m)
    {
        return new BTGame(state, properties, m, __extmap, __hash, __hasheq);
    }

    public object _cards(object pos)
    {
        return ((IFn)CardsFn.getRawRoot()).invoke(state, pos);
    }
}

/*
 * A record with three fixed fields (id, players and meta-game) plus an extension map for any other
 * keys, exposed through Clojure's persistent map interfaces and .NET's IDictionary. Lookups go
 * through valAt, which matches keyword keys by reference against the three field keywords and
 * otherwise falls through to the extension map. count, containsKey, entryAt and the indexer all
 * build on valAt. Every change returns a new Match, and the .NET mutators throw. Both hashes are
 * computed lazily and cached in mutable fields, where zero means not yet computed.
 */
namespace norsavel.meta_game.tournament {
    public partial class Match : clojure.lang.Associative, clojure.lang.IObj, clojure.lang.IPersistentMap, clojure.lang.ILookup, System.Collections.IDictionary, clojure.lang.IPersistentCollection, clojure.lang.IRecord, clojure.lang.IHashEq, clojure.lang.IKeywordLookup, clojure.lang.Counted {
        /// <summary>
        /// The three field values may be null, for instance when create gets a map without those
        /// keys.
        /// </summary>
        public readonly object Id;
        public readonly object players;
        public readonly object MetaGame;
        public readonly object __meta;
        /// <summary>
        /// Holds every key beyond the three fields. It is null when there are none, and
        /// clojure.core's assoc, count and get all accept that null.
        /// </summary>
        public readonly object __extmap;
        /// <summary>
        /// The hash caches are mutable, unlike the fields. A record whose real hash is 0 therefore
        /// recomputes it on every call.
        /// </summary>
        public int __hash;
        public int __hasheq;
        internal static clojure.lang.Keyword IdKey;
        internal static clojure.lang.Keyword MetaGameKey;
        internal static clojure.lang.Keyword PlayersKey;
        internal static clojure.lang.Var IntoVar;
        internal static clojure.lang.Var SetVar;
        internal static clojure.lang.Var ContainsVar;
        internal static clojure.lang.Var NotEmptyVar;
        internal static clojure.lang.Var StrVar;
        internal static clojure.lang.Var IntCastVar;
        internal static clojure.lang.Var ValsVar;
        internal static clojure.lang.Var ClassVar;
        internal static clojure.lang.Var NotVar;
        internal static clojure.lang.Var WithMetaVar;
        internal static clojure.lang.Var ConcatVar;
        internal static clojure.lang.Var AssocVar;
        internal static clojure.lang.Var SeqVar;
        internal static clojure.lang.Var DissocVar;
        internal static clojure.lang.Var IdenticalVar;
        internal static clojure.lang.Var CountVar;
        internal static clojure.lang.Var PlusVar;
        internal static clojure.lang.Var EqualsVar;
        internal static clojure.lang.Var KeysVar;
        /// <summary>
        /// Each thread builds its own callsite lazily in assocEx, so no callsite instance is shared
        /// between threads.
        /// </summary>
        [System.ThreadStatic]
        internal static Magic.CallsiteInstanceMethod02 AssocCallsite;
        static Match() {
            IdKey = clojure.lang.Keyword.intern((string)null, "id");
            MetaGameKey = clojure.lang.Keyword.intern((string)null, "meta-game");
            PlayersKey = clojure.lang.Keyword.intern((string)null, "players");
            IntoVar = clojure.lang.RT.@var("clojure.core", "into");
            SetVar = clojure.lang.RT.@var("clojure.core", "set");
            ContainsVar = clojure.lang.RT.@var("clojure.core", "contains?");
            NotEmptyVar = clojure.lang.RT.@var("clojure.core", "not-empty");
            StrVar = clojure.lang.RT.@var("clojure.core", "str");
            IntCastVar = clojure.lang.RT.@var("clojure.core", "int");
            ValsVar = clojure.lang.RT.@var("clojure.core", "vals");
            ClassVar = clojure.lang.RT.@var("clojure.core", "class");
            NotVar = clojure.lang.RT.@var("clojure.core", "not");
            WithMetaVar = clojure.lang.RT.@var("clojure.core", "with-meta");
            ConcatVar = clojure.lang.RT.@var("clojure.core", "concat");
            AssocVar = clojure.lang.RT.@var("clojure.core", "assoc");
            SeqVar = clojure.lang.RT.@var("clojure.core", "seq");
            DissocVar = clojure.lang.RT.@var("clojure.core", "dissoc");
            IdenticalVar = clojure.lang.RT.@var("clojure.core", "identical?");
            CountVar = clojure.lang.RT.@var("clojure.core", "count");
            PlusVar = clojure.lang.RT.@var("clojure.core", "+");
            EqualsVar = clojure.lang.RT.@var("clojure.core", "=");
            KeysVar = clojure.lang.RT.@var("clojure.core", "keys");
        }
        /// <summary>
        /// Only withMeta passes existing hash values through. Every other path starts the caches at
        /// 0.
        /// </summary>
        public Match(object id, object players, object metaGame, object meta, object extmap, int hash, int hasheq) {
            Id = id;
            this.players = players;
            MetaGame = metaGame;
            __meta = meta;
            __extmap = extmap;
            __hash = hash;
            __hasheq = hasheq;
        }
        public Match(object id, object players, object metaGame, object meta, object extmap) : this(id, players, metaGame, meta, extmap, 0, 0) {
        }
        public Match(object id, object players, object metaGame) : this(id, players, metaGame, null, null, 0, 0) {
        }
        /// <summary>
        /// Each field key is read with a null default and then removed, so what is left is only the
        /// extra keys. For example, {:id 7, :players p, :x 1} gives Id 7, players p, MetaGame null
        /// and extra keys {:x 1}. The input map's metadata is not kept.
        /// </summary>
        public static Match create(clojure.lang.IPersistentMap map) {
            clojure.lang.Keyword key = clojure.lang.Keyword.intern((string)null, "id");
            object id = ((clojure.lang.ILookup)map).valAt(key, null);
            map = map.without(key);
            key = clojure.lang.Keyword.intern((string)null, "players");
            object players = ((clojure.lang.ILookup)map).valAt(key, null);
            map = map.without(key);
            key = clojure.lang.Keyword.intern((string)null, "meta-game");
            object metaGame = ((clojure.lang.ILookup)map).valAt(key, null);
            map = map.without(key);
            return new Match(id, players, metaGame, null, clojure.lang.RT.seqOrElse(map), 0, 0);
        }
        public bool IsReadOnly {
            get {
                return true;
            }
        }
        /// <summary>
        /// imap-cons assocs each entry onto this record, so field keys update fields and other keys
        /// land in the extension map.
        /// </summary>
        clojure.lang.IPersistentMap clojure.lang.IPersistentMap.cons(object entry) {
            return (clojure.lang.IPersistentMap)((clojure.lang.IFn)clojure.lang.RT.@var("clojure.core", "imap-cons")).invoke(this, entry);
        }
        public bool Contains(object key) {
            return ((clojure.lang.Associative)this).containsKey(key);
        }
        /// <summary>
        /// Uses mapHash, so the value matches that of any map with the same entries. The result is
        /// cached in __hash.
        /// </summary>
        public override int GetHashCode() {
            int cached = __hash;
            int result;
            if (!clojure.lang.Numbers.isZero((long)cached)) {
                result = cached;
            } else {
                int computed = clojure.lang.APersistentMap.mapHash(this);
                __hash = computed;
                result = computed;
            }
            return result;
        }
        public object SyncRoot {
            get {
                return this;
            }
        }
        /// <summary>
        /// Keys are matched with identical?, so only the interned keywords :id, :players and
        /// :meta-game replace a field. A field key keeps the other fields, metadata and extra keys.
        /// Any other key goes into the extension map: assoc of :x 1 with null extras gives {:x 1}.
        /// The new record starts with zeroed hash caches.
        /// </summary>
        clojure.lang.Associative clojure.lang.Associative.assoc(object key, object value) {
            object identical = IdenticalVar.getRawRoot();
            object isId = ((clojure.lang.IFn)identical).invoke(IdKey, key);
            Match result;
            if (!(isId is bool ? (bool)isId : isId != null)) {
                object isPlayers = ((clojure.lang.IFn)identical).invoke(PlayersKey, key);
                if (!(isPlayers is bool ? (bool)isPlayers : isPlayers != null)) {
                    object isMetaGame = ((clojure.lang.IFn)identical).invoke(MetaGameKey, key);
                    result = (isMetaGame is bool ? (bool)isMetaGame : isMetaGame != null) ? new Match(Id, players, value, __meta, __extmap) : new Match(Id, players, MetaGame, __meta, ((clojure.lang.IFn)AssocVar.getRawRoot()).invoke(__extmap, key, value));
                } else {
                    result = new Match(Id, value, MetaGame, __meta, __extmap);
                }
            } else {
                result = new Match(value, players, MetaGame, __meta, __extmap);
            }
            return result;
        }
        public object valAt(object key) {
            return ((clojure.lang.ILookup)this).valAt(key, null);
        }
        /// <summary>
        /// Uses the same field dispatch as Associative.assoc above, so the two must change
        /// together.
        /// </summary>
        clojure.lang.IPersistentMap clojure.lang.IPersistentMap.assoc(object key, object value) {
            object identical = IdenticalVar.getRawRoot();
            object isId = ((clojure.lang.IFn)identical).invoke(IdKey, key);
            Match result;
            if (!(isId is bool ? (bool)isId : isId != null)) {
                object isPlayers = ((clojure.lang.IFn)identical).invoke(PlayersKey, key);
                if (!(isPlayers is bool ? (bool)isPlayers : isPlayers != null)) {
                    object isMetaGame = ((clojure.lang.IFn)identical).invoke(MetaGameKey, key);
                    result = (isMetaGame is bool ? (bool)isMetaGame : isMetaGame != null) ? new Match(Id, players, value, __meta, __extmap) : new Match(Id, players, MetaGame, __meta, ((clojure.lang.IFn)AssocVar.getRawRoot()).invoke(__extmap, key, value));
                } else {
                    result = new Match(Id, value, MetaGame, __meta, __extmap);
                }
            } else {
                result = new Match(value, players, MetaGame, __meta, __extmap);
            }
            return result;
        }
        /// <summary>
        /// Metadata takes no part in hashing or equality, so the cached hashes carry over.
        /// </summary>
        public clojure.lang.IObj withMeta(clojure.lang.IPersistentMap meta) {
            return new Match(Id, players, MetaGame, meta, __extmap, __hash, __hasheq);
        }
        System.Collections.IDictionaryEnumerator System.Collections.IDictionary.GetEnumerator() {
            return new clojure.lang.Runtime.ImmutableDictionaryEnumerator(this);
        }
        clojure.lang.IPersistentCollection clojure.lang.IPersistentCollection.cons(object entry) {
            return (clojure.lang.IPersistentCollection)((clojure.lang.IFn)clojure.lang.RT.@var("clojure.core", "imap-cons")).invoke(this, entry);
        }
        public void Clear() {
            throw new System.NotSupportedException();
        }
        /// <summary>
        /// The values are gathered into a set, so duplicate values appear once and their order is
        /// lost.
        /// </summary>
        public System.Collections.ICollection Values {
            get {
                return (System.Collections.ICollection)((clojure.lang.IFn)SetVar.getRawRoot()).invoke(((clojure.lang.IFn)ValsVar.getRawRoot()).invoke(this));
            }
        }
        /// <summary>
        /// Reading a missing key gives null. Writing always throws, because the record is
        /// immutable.
        /// </summary>
        public object this[object key] {
            get {
                return ((clojure.lang.ILookup)this).valAt(key);
            }
            set {
                throw new System.NotSupportedException();
            }
        }
        /// <summary>
        /// The record itself is the not-found sentinel, so a key mapped to null still counts as
        /// present. The three field keys are always present.
        /// </summary>
        public bool containsKey(object key) {
            return !clojure.lang.Util.identical(this, ((clojure.lang.ILookup)this).valAt(key, this));
        }
        public int Count {
            get {
                return ((clojure.lang.IPersistentMap)this).count();
            }
        }
        public clojure.lang.IPersistentMap meta() {
            return (clojure.lang.IPersistentMap)__meta;
        }
        /// <summary>
        /// Requires the same runtime class, so a plain map with the same entries is not equivalent.
        /// It compares Id, players, MetaGame and then the extra keys with =, stopping at the first
        /// result that is not true. Metadata is ignored.
        /// </summary>
        public bool equiv(object other) {
            bool same = clojure.lang.Util.identical(this, other);
            object result;
            if (!same) {
                if (!clojure.lang.Util.identical(((clojure.lang.IFn)ClassVar.getRawRoot()).invoke(this), ((clojure.lang.IFn)ClassVar.getRawRoot()).invoke(other))) {
                    result = null;
                } else {
                    Match that = (Match)other;
                    object idsEqual = ((clojure.lang.IFn)EqualsVar.getRawRoot()).invoke(Id, that.Id);
                    if (!(idsEqual is bool ? (bool)idsEqual : idsEqual != null)) {
                        result = idsEqual;
                    } else {
                        object playersEqual = ((clojure.lang.IFn)EqualsVar.getRawRoot()).invoke(players, that.players);
                        if (!(playersEqual is bool ? (bool)playersEqual : playersEqual != null)) {
                            result = playersEqual;
                        } else {
                            object metaGamesEqual = ((clojure.lang.IFn)EqualsVar.getRawRoot()).invoke(MetaGame, that.MetaGame);
                            result = (metaGamesEqual is bool ? (bool)metaGamesEqual : metaGamesEqual != null) ? ((clojure.lang.IFn)EqualsVar.getRawRoot()).invoke(__extmap, that.__extmap) : metaGamesEqual;
                        }
                    }
                }
            } else {
                result = same ? (object)Magic.Constants.True : (object)Magic.Constants.False;
            }
            return clojure.lang.RT.booleanCast(result);
        }
        public bool IsFixedSize {
            get {
                return true;
            }
        }
        /// <summary>
        /// The three fields always count, even when null. For example, extra keys {:x 1} give a
        /// count of 4.
        /// </summary>
        int clojure.lang.IPersistentCollection.count() {
            return 3 + clojure.lang.RT.count(__extmap);
        }
        int clojure.lang.Counted.count() {
            return 3 + clojure.lang.RT.count(__extmap);
        }
        public void Add(object key, object value) {
            throw new System.NotSupportedException();
        }
        public System.Collections.ICollection Keys {
            get {
                return (System.Collections.ICollection)((clojure.lang.IFn)SetVar.getRawRoot()).invoke(((clojure.lang.IFn)KeysVar.getRawRoot()).invoke(this));
            }
        }
        int clojure.lang.IPersistentMap.count() {
            return 3 + clojure.lang.RT.count(__extmap);
        }
        /// <summary>
        /// Compares entry by entry through mapEquals, so unlike equiv it does not require the other
        /// side to be a Match.
        /// </summary>
        public override bool Equals(object other) {
            return clojure.lang.APersistentMap.mapEquals(this, other);
        }
        public bool IsSynchronized {
            get {
                return true;
            }
        }
        /// <summary>
        /// mapHasheq is xored with a fixed constant, so the result differs from a plain map's hash
        /// with the same entries. It is cached in __hasheq the same way as __hash.
        /// </summary>
        public int hasheq() {
            int cached = __hasheq;
            int result;
            if (!clojure.lang.Numbers.isZero((long)cached)) {
                result = cached;
            } else {
                // A zero result stays uncached, so it is recomputed on the next call.
                int computed = (int)clojure.lang.Numbers.xor(-613057749L, (long)clojure.lang.APersistentMap.mapHasheq(this));
                __hasheq = computed;
                result = computed;
            }
            return result;
        }
        public void CopyTo(System.Array array, int index) {
            throw new System.InvalidOperationException();
        }
        /// <summary>
        /// Bits 7 and 8 of the key's hash pick a bucket from 0 to 3, and only the field keyword
        /// tied to that bucket is compared by reference. A key with no match, such as the string
        /// "id" or an extra keyword, is looked up in the extension map with notFound as its
        /// default.
        /// </summary>
        public object valAt(object key, object notFound) {
            switch (clojure.lang.Util.hasheq(key) >> 7 & 3) {
            case 0:
                if (key == (object)IdKey) {
                    return Id;
                }
                break;
            case 1:
                if (key == (object)MetaGameKey) {
                    return MetaGame;
                }
                break;
            case 2:
                if (key == (object)PlayersKey) {
                    return players;
                }
                break;
            }
            return clojure.lang.RT.@get(__extmap, key, notFound);
        }
        /// <summary>
        /// Uses the record as the sentinel, so it returns null only for absent keys. A field
        /// holding null still yields an entry.
        /// </summary>
        public clojure.lang.IMapEntry entryAt(object key) {
            object value = ((clojure.lang.ILookup)this).valAt(key, this);
            return clojure.lang.Util.identical(this, value) ? null : clojure.lang.MapEntry.create(key, value);
        }
        /// <summary>
        /// A record cannot exist without its fields, so asking for an empty one throws.
        /// </summary>
        public clojure.lang.IPersistentCollection empty() {
            throw new System.InvalidOperationException((string)((clojure.lang.IFn)StrVar.getRawRoot()).invoke("Can't create empty: ", "norsavel.meta_game.tournament.Match"));
        }
        /// <summary>
        /// Throws when the key exists, which always happens for the three field keys. Any other key
        /// is assoc'd through this thread's lazily built callsite.
        /// </summary>
        public clojure.lang.IPersistentMap assocEx(object key, object value) {
            object result;
            if (!((clojure.lang.Associative)this).containsKey(key)) {
                if (AssocCallsite == null) {
                    AssocCallsite = new Magic.CallsiteInstanceMethod02("assoc");
                }
                result = AssocCallsite.Invoke(this, key, value);
            } else {
                throw new System.Exception("Key already present");
            }
            return (clojure.lang.IPersistentMap)result;
        }
        /// <summary>
        /// Uses the same bucket dispatch as valAt and binds each thunk to this record's runtime
        /// class. It returns null for any other keyword, including extra keys.
        /// </summary>
        public clojure.lang.ILookupThunk getLookupThunk(clojure.lang.Keyword keyword) {
            object recordClass = ((clojure.lang.IFn)ClassVar.getRawRoot()).invoke(this);
            object key = keyword;
            switch (clojure.lang.Util.hasheq(key) >> 7 & 3) {
            case 0:
                if (key == (object)IdKey) {
                    return new IdLookupThunk(recordClass);
                }
                break;
            case 1:
                if (key == (object)MetaGameKey) {
                    return new MetaGameLookupThunk(recordClass);
                }
                break;
            case 2:
                if (key == (object)PlayersKey) {
                    return new PlayersLookupThunk(recordClass);
                }
                break;
            }
            return null;
        }
        /// <summary>
        /// Every IDictionary mutator throws. Changes go through assoc, which returns a new record.
        /// </summary>
        public void Remove(object key) {
            throw new System.NotSupportedException();
        }
    }
}

/*
 * Defines four two-argument selectors that read the :in-games collection of a map, take its first
 * entry and return either that entry or its :field-id, :game-type or :game-id, each followed in
 * the file by a one-argument extractor. Every extractor accepts a map or a seq of alternating keys
 * and values, pulls out :in-games and returns it wrapped in a one-element vector. The selectors
 * ignore their second argument. Keywords are interned once in static constructors, while
 * clojure.core functions are fetched from their var roots on every call.
 */
using clojure.lang;


public class FieldIdSelector : AFunction {
    
    internal static Keyword InGamesKey;
    
    internal static Keyword FieldIdKey;
    
    internal static Var FirstVar;
    
    /// <summary>
    /// Keywords are interned once here; the var's root is read at each call, so a change to the
    /// root is seen but thread-local bindings are not.
    /// </summary>
    static FieldIdSelector() {
        InGamesKey = Keyword.intern(null, "in-games");
        FieldIdKey = Keyword.intern(null, "field-id");
        FirstVar = RT.var("clojure.core", "first");
    }
    
    /// <summary>
    /// Example: for {:in-games [{:field-id 7} {:field-id 9}]} the result is 7; when :in-games is
    /// missing or empty, first yields nil and the keyword lookup returns nil. The key argument is
    /// never read.
    /// </summary>
    public override object invoke(object inputMap, object key) {
        object inGames = RT.get(inputMap, InGamesKey);
        return ((IFn)(FieldIdKey)).invoke(((IFn)(FirstVar.getRawRoot())).invoke(inGames));
    }
    
    /// <summary>
    /// Accepts exactly two arguments, the arity of the invoke override.
    /// </summary>
    public override bool HasArity(int arity) {
        if ((arity != 2)) {
            return false;
        }
        return true;
    }
}


public class InGamesExtractor : AFunction {
    
    internal static Keyword InGamesKey;
    
    internal static Var IsSeqVar;
    
    internal static Var SeqVar;
    
    static InGamesExtractor() {
        InGamesKey = Keyword.intern(null, "in-games");
        IsSeqVar = RT.var("clojure.core", "seq?");
        SeqVar = RT.var("clojure.core", "seq");
    }
    
    /// <summary>
    /// Follows Clojure map destructuring: a seq input such as (:in-games [g]) is first turned into
    /// a hash map of its key/value pairs, and any other input is looked up directly. Example:
    /// {:in-games [g]} gives [[g]] and nil gives [nil].
    /// </summary>
    public APersistentVector invokeTyped(object input) {
        object map = input;
        object isSeq = ((IFn)(IsSeqVar.getRawRoot())).invoke(map);
        // The seq? result is tested with Clojure truthiness: a bool counts as itself, and any
        // other value counts as true unless it is null.
        object destructured = (((isSeq is bool) ? (bool)isSeq : (isSeq != null)) ? PersistentHashMap.create(((ISeq)(((IFn)(SeqVar.getRawRoot())).invoke(((ISeq)(map)))))) : map);
        object inGames = RT.get(destructured, InGamesKey);
        return ((APersistentVector)(RT.vector(new object[] {
                    inGames})));
    }
    
    /// <summary>
    /// Untyped entry point that forwards to invokeTyped so callers get the same vector.
    /// </summary>
    public override object invoke(object input) {
        return invokeTyped(input);
    }
    
    public override bool HasArity(int arity) {
        if ((arity != 1)) {
            return false;
        }
        return true;
    }
}


public class GameTypeSelector : AFunction {
    
    internal static Keyword InGamesKey;
    
    internal static Keyword GameTypeKey;
    
    internal static Var FirstVar;
    
    static GameTypeSelector() {
        InGamesKey = Keyword.intern(null, "in-games");
        GameTypeKey = Keyword.intern(null, "game-type");
        FirstVar = RT.var("clojure.core", "first");
    }
    
    /// <summary>
    /// Same path as FieldIdSelector but returns :game-type of the first in-game entry, or nil if
    /// there is none.
    /// </summary>
    public override object invoke(object inputMap, object key) {
        object inGames = RT.get(inputMap, InGamesKey);
        return ((IFn)(GameTypeKey)).invoke(((IFn)(FirstVar.getRawRoot())).invoke(inGames));
    }
    
    public override bool HasArity(int arity) {
        if ((arity != 2)) {
            return false;
        }
        return true;
    }
}

public class InGamesExtractorForInGame : AFunction {
    
    internal static Keyword InGamesKey;
    
    internal static Var IsSeqVar;
    
    internal static Var SeqVar;
    
    static InGamesExtractorForInGame() {
        InGamesKey = Keyword.intern(null, "in-games");
        IsSeqVar = RT.var("clojure.core", "seq?");
        SeqVar = RT.var("clojure.core", "seq");
    }
    
    /// <summary>
    /// Same destructuring and one-element vector as InGamesExtractor.
    /// </summary>
    public APersistentVector invokeTyped(object input) {
        object map = input;
        object isSeq = ((IFn)(IsSeqVar.getRawRoot())).invoke(map);
        object destructured = (((isSeq is bool) ? (bool)isSeq : (isSeq != null)) ? PersistentHashMap.create(((ISeq)(((IFn)(SeqVar.getRawRoot())).invoke(((ISeq)(map)))))) : map);
        object inGames = RT.get(destructured, InGamesKey);
        return ((APersistentVector)(RT.vector(new object[] {
                    inGames})));
    }
    
    public override object invoke(object input) {
        return invokeTyped(input);
    }
    
    public override bool HasArity(int arity) {
        if ((arity != 1)) {
            return false;
        }
        return true;
    }
}


public class FirstInGameSelector : AFunction {
    
    internal static Keyword InGamesKey;
    
    internal static Var FirstVar;
    
    static FirstInGameSelector() {
        InGamesKey = Keyword.intern(null, "in-games");
        FirstVar = RT.var("clojure.core", "first");
    }
    
    /// <summary>
    /// Returns the first :in-games entry itself, without a further key lookup; the result is nil
    /// when the collection is empty or absent.
    /// </summary>
    public override object invoke(object inputMap, object key) {
        object inGames = RT.get(inputMap, InGamesKey);
        return ((IFn)(FirstVar.getRawRoot())).invoke(inGames);
    }
    
    public override bool HasArity(int arity) {
        if ((arity != 2)) {
            return false;
        }
        return true;
    }
}


public class InGamesExtractorForField : AFunction {
    
    internal static Keyword InGamesKey;
    
    internal static Var IsSeqVar;
    
    internal static Var SeqVar;
    
    static InGamesExtractorForField() {
        InGamesKey = Keyword.intern(null, "in-games");
        IsSeqVar = RT.var("clojure.core", "seq?");
        SeqVar = RT.var("clojure.core", "seq");
    }
    
    /// <summary>
    /// Same as InGamesExtractor: a map or key/value seq goes in, and [in-games] comes out.
    /// </summary>
    public APersistentVector invokeTyped(object input) {
        object map = input;
        object isSeq = ((IFn)(IsSeqVar.getRawRoot())).invoke(map);
        object destructured = (((isSeq is bool) ? (bool)isSeq : (isSeq != null)) ? PersistentHashMap.create(((ISeq)(((IFn)(SeqVar.getRawRoot())).invoke(((ISeq)(map)))))) : map);
        object inGames = RT.get(destructured, InGamesKey);
        return ((APersistentVector)(RT.vector(new object[] {
                    inGames})));
    }
    
    public override object invoke(object input) {
        return invokeTyped(input);
    }
    
    public override bool HasArity(int arity) {
        if ((arity != 1)) {
            return false;
        }
        return true;
    }
}


public class GameIdSelector : AFunction {
    
    internal static Keyword GameIdKey;
    
    internal static Keyword InGamesKey;
    
    internal static Var FirstVar;
    
    static GameIdSelector() {
        GameIdKey = Keyword.intern(null, "game-id");
        InGamesKey = Keyword.intern(null, "in-games");
        FirstVar = RT.var("clojure.core", "first");
    }
    
    /// <summary>
    /// Reads :game-id of the first :in-games entry, nil when there is none; the key argument is
    /// unused.
    /// </summary>
    public override object invoke(object inputMap, object key) {
        object inGames = RT.get(inputMap, InGamesKey);
        return ((IFn)(GameIdKey)).invoke(((IFn)(FirstVar.getRawRoot())).invoke(inGames));
    }
    
    public override bool HasArity(int arity) {
        if ((arity != 2)) {
            return false;
        }
        return true;
    }
}


public class InGamesExtractorForGameId : AFunction {
    
    internal static Keyword InGamesKey;
    
    internal static Var IsSeqVar;
    
    internal static Var SeqVar;
    
    static InGamesExtractorForGameId() {
        InGamesKey = Keyword.intern(null, "in-games");
        IsSeqVar = RT.var("clojure.core", "seq?");
        SeqVar = RT.var("clojure.core", "seq");
    }
    
    /// <summary>
    /// Same destructuring as the other extractors, returning :in-games in a one-element vector.
    /// </summary>
    public APersistentVector invokeTyped(object input) {
        object map = input;
        object isSeq = ((IFn)(IsSeqVar.getRawRoot())).invoke(map);
        object destructured = (((isSeq is bool) ? (bool)isSeq : (isSeq != null)) ? PersistentHashMap.create(((ISeq)(((IFn)(SeqVar.getRawRoot())).invoke(((ISeq)(map)))))) : map);
        object inGames = RT.get(destructured, InGamesKey);
        return ((APersistentVector)(RT.vector(new object[] {
                    inGames})));
    }
    
    public override object invoke(object input) {
        return invokeTyped(input);
    }
    
    public override bool HasArity(int arity) {
        if ((arity != 1)) {
            return false;
        }
        return true;
    }
}

/*
 * Builds a deck from an options map or a flat key/value seq. When custom card strings are given,
 * they replace the generated deck entirely. Otherwise all-decks produces nb-decks decks, one by
 * default, with jokers unless with-joker? says otherwise. remove-str-cards, if present, then
 * filters cards out.
 */
using clojure.lang;

public class FullDeckFn : AFunction
{
    internal static Keyword CustomStrCardsKey;
    
    internal static Keyword NbDecksKey;
    
    internal static Keyword RemoveStrCardsKey;
    
    internal static Keyword UuidKey;
    
    internal static Keyword WithJokerKey;
    
    internal static Var SetVar;
    
    internal static Var SeqPredVar;
    
    internal static Var AllDecksVar;
    
    internal static Var SomeVar;
    
    internal static Var StrToCardsVar;
    
    internal static Var RemoveVar;
    
    internal static Var SeqVar;
    
    static FullDeckFn() {
        CustomStrCardsKey = Keyword.intern(null, "custom-str-cards");
        NbDecksKey = Keyword.intern(null, "nb-decks");
        RemoveStrCardsKey = Keyword.intern(null, "remove-str-cards");
        UuidKey = Keyword.intern(null, "uuid");
        WithJokerKey = Keyword.intern(null, "with-joker?");
        SetVar = RT.var("clojure.core", "set");
        SeqPredVar = RT.var("clojure.core", "seq?");
        AllDecksVar = RT.var("norsavel.poker-utils.card", "all-decks");
        SomeVar = RT.var("clojure.core", "some?");
        StrToCardsVar = RT.var("norsavel.poker-utils.card", "str->cards");
        RemoveVar = RT.var("clojure.core", "remove");
        SeqVar = RT.var("clojure.core", "seq");
    }
    
    public FullDeckFn() {
    }
    
    public override object invoke(object opts) {
        object options = opts;
        object isSeq = ((IFn)SeqPredVar.getRawRoot()).invoke(options);
        object opt = null;
        // A seq of alternating keys and values is turned into a hash map. A map or nil is used as
        // is, so nil opts gives one deck with jokers.
        if (RT.booleanCast(isSeq)) {
            opt = PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq)options));
        } else {
            opt = options;
        }
        object uuid = RT.get(opt, UuidKey);
        object nbDecks = RT.get(opt, NbDecksKey, 1L);
        // The default applies only when the key is absent, so an explicit false is passed on to
        // all-decks.
        object withJoker = RT.get(opt, WithJokerKey, Magic.Constants.True);
        object customStrCards = RT.get(opt, CustomStrCardsKey);
        object removeStrCards = RT.get(opt, RemoveStrCardsKey);
        object hasCustom = ((IFn)SomeVar.getRawRoot()).invoke(customStrCards);
        object cards;
        // some? is true for any non-nil value, including false. Such a value takes the custom
        // branch and ignores nb-decks, with-joker? and remove-str-cards.
        if (!RT.booleanCast(hasCustom)) {
            object allCards = ((IFn)AllDecksVar.getRawRoot()).invoke(nbDecks, withJoker, uuid);
            object hasRemove = ((IFn)SomeVar.getRawRoot()).invoke(removeStrCards);
            if (RT.booleanCast(hasRemove)) {
                // The removal cards go into a set, and remove drops every generated card equal to
                // a member, not just the first match.
                cards = ((IFn)RemoveVar.getRawRoot()).invoke(((IFn)SetVar.getRawRoot()).invoke(((IFn)StrToCardsVar.getRawRoot()).invoke(removeStrCards, uuid)), allCards);
            } else {
                cards = allCards;
            }
        } else {
            cards = ((IFn)StrToCardsVar.getRawRoot()).invoke(customStrCards, uuid);
        }
        return cards;
    }
    
    public override bool HasArity(int arity) {
        if (arity != 1) {
            return false;
        }
        return true;
    }
}

/*
 * Builds the cards of a deck as nested lazy sequences: NumCardsFn walks the suits through
 * SuitCardsBody, which for each suit runs SuitCardsFn over all-nums and concatenates that suit's
 * cards with a fresh lazy sequence for the remaining suits. SuitCardsFn only wraps a
 * CreateIdSeqFunction in a LazySeq, handing it suit, deck id and uuid. BuildFullDeck drives this
 * over all-suits, optionally appends the :j suit with nums :b and :r, and maps every element
 * through map->PokerCard. Nothing is computed until the result is consumed.
 */
using Magic;
using Clojure = global::clojure.lang;

public class SuitCardsFn : Clojure.AFunction, Function<Clojure.LazySeq, object>
{
    internal static readonly Clojure.Keyword SuitKey = Clojure.Keyword.intern(null, "suit");
    internal static readonly Clojure.Keyword NumKey = Clojure.Keyword.intern(null, "num");
    internal static readonly Clojure.Keyword DeckIdKey = Clojure.Keyword.intern(null, "deck-id");
    internal static readonly Clojure.Keyword IdKey = Clojure.Keyword.intern(null, "id");
    internal static readonly Clojure.Var NameVar = Clojure.RT.var("clojure.core", "name");
    internal static readonly Clojure.Var CreateIdVar = Clojure.RT.var("norsavel.poker-utils.card", "create-id");
    /// <summary>
    /// These three are set by the creator before the instance is called: SuitCardsBody sets them
    /// per suit, and BuildFullDeck sets Suit to :j for the jokers.
    /// </summary>
    internal object Suit;
    internal object DeckId;
    internal object uuid;

    public Clojure.LazySeq invokeTyped(object source)
    {
        // CreateIdSeqFunction receives the suit in CurrentSeq, the deck id in CurrentChunk and the
        // uuid in its DeckId field; a change on either side must keep this pairing.
        CreateIdSeqFunction body = new CreateIdSeqFunction();
        body.SourceSeq = source;
        body.CurrentSeq = Suit;
        body.CurrentChunk = DeckId;
        body.DeckId = uuid;
        body.Iterator = this;
        return new Clojure.LazySeq((Clojure.IFn)body);
    }

    public override object invoke(object source)
    {
        return invokeTyped(source);
    }

    public override bool HasArity(int arity) { if (arity != 1) { return false; } return true; }
}

public class SuitCardsBody : Clojure.AFunction
{
    internal static readonly Clojure.Keyword SuitKey = Clojure.Keyword.intern(null, "suit");
    internal static readonly Clojure.Keyword NumKey = Clojure.Keyword.intern(null, "num");
    internal static readonly Clojure.Keyword DeckIdKey = Clojure.Keyword.intern(null, "deck-id");
    internal static readonly Clojure.Keyword IdKey = Clojure.Keyword.intern(null, "id");
    internal static readonly Clojure.Var AllNumsVar = Clojure.RT.var("norsavel.poker-utils.card", "all-nums");
    internal static readonly Clojure.Var ConcatVar = Clojure.RT.var("clojure.core", "concat");
    internal static readonly Clojure.Var FirstVar = Clojure.RT.var("clojure.core", "first");
    internal static readonly Clojure.Var RestVar = Clojure.RT.var("clojure.core", "rest");
    internal static readonly Clojure.Var SeqVar = Clojure.RT.var("clojure.core", "seq");
    /// <summary>
    /// SourceSeq holds the suits not yet expanded; Iterator is the NumCardsFn that made this body,
    /// called again for the rest of the suits.
    /// </summary>
    internal object SourceSeq;
    internal object DeckId;
    internal object uuid;
    internal object Iterator;

    /// <summary>
    /// Runs when the LazySeq is first forced, and LazySeq keeps the result, so the loop runs once
    /// per body.
    /// </summary>
    public override object invoke()
    {
        object remaining = SourceSeq;
        while (true)
        {
            Clojure.ISeq suits = (Clojure.ISeq)((Clojure.IFn)SeqVar.getRawRoot()).invoke(remaining);
            // No suits left ends the sequence with null, which LazySeq treats as empty.
            if (suits == null)
            {
                return null;
            }
            object suit = ((Clojure.IFn)FirstVar.getRawRoot()).invoke(suits);
            SuitCardsFn suitCards = new SuitCardsFn();
            suitCards.Suit = suit;
            suitCards.DeckId = DeckId;
            suitCards.uuid = uuid;
            // Each suit gets its own SuitCardsFn, so the suit captured in one instance cannot
            // carry over to the next.
            Clojure.ISeq cards = (Clojure.ISeq)((Clojure.IFn)SeqVar.getRawRoot()).invoke(((Clojure.IFn)suitCards).invoke(AllNumsVar.getRawRoot()));
            if (cards != null)
            {
                // The rest of the suits is wrapped by Iterator in a new LazySeq, so later suits
                // are expanded only when concat reaches them.
                return ((Clojure.IFn)ConcatVar.getRawRoot()).invoke(cards, ((Clojure.IFn)Iterator).invoke((Clojure.ISeq)((Clojure.IFn)RestVar.getRawRoot()).invoke(remaining)));
            }
            // A suit whose cards come out empty is skipped here in the loop instead of through a
            // new LazySeq.
            remaining = (Clojure.ISeq)((Clojure.IFn)RestVar.getRawRoot()).invoke(remaining);
        }
    }

    public override bool HasArity(int arity) { if (arity != 0) { return false; } return true; }
}

public class NumCardsFn : Clojure.AFunction, Function<Clojure.LazySeq, object>
{
    internal static readonly Clojure.Keyword SuitKey = Clojure.Keyword.intern(null, "suit");
    internal static readonly Clojure.Keyword NumKey = Clojure.Keyword.intern(null, "num");
    internal static readonly Clojure.Keyword DeckIdKey = Clojure.Keyword.intern(null, "deck-id");
    internal static readonly Clojure.Keyword IdKey = Clojure.Keyword.intern(null, "id");
    internal static readonly Clojure.Var AllNumsVar = Clojure.RT.var("norsavel.poker-utils.card", "all-nums");
    /// <summary>
    /// Copied into every SuitCardsBody this creates, so all suits share one deck id and uuid.
    /// </summary>
    internal object DeckId;
    internal object uuid;

    public Clojure.LazySeq invokeTyped(object source)
    {
        SuitCardsBody body = new SuitCardsBody();
        body.SourceSeq = source;
        body.DeckId = DeckId;
        body.uuid = uuid;
        body.Iterator = this;
        return new Clojure.LazySeq((Clojure.IFn)body);
    }

    public override object invoke(object source)
    {
        return invokeTyped(source);
    }

    public override bool HasArity(int arity) { if (arity != 1) { return false; } return true; }
}

public class BuildFullDeck : Clojure.AFunction
{
    internal static readonly Clojure.Keyword SuitKey = Clojure.Keyword.intern(null, "suit");
    internal static readonly Clojure.Keyword NumKey = Clojure.Keyword.intern(null, "num");
    internal static readonly Clojure.Keyword RKey = Clojure.Keyword.intern(null, "r");
    internal static readonly Clojure.Keyword DeckIdKey = Clojure.Keyword.intern(null, "deck-id");
    internal static readonly Clojure.Keyword JKey = Clojure.Keyword.intern(null, "j");
    internal static readonly Clojure.Keyword IdKey = Clojure.Keyword.intern(null, "id");
    internal static readonly Clojure.Keyword BKey = Clojure.Keyword.intern(null, "b");
    internal static readonly Clojure.Var AllSuitsVar = Clojure.RT.var("norsavel.poker-utils.card", "all-suits");
    internal static readonly Clojure.Var AllNumsVar = Clojure.RT.var("norsavel.poker-utils.card", "all-nums");
    internal static readonly Clojure.Var MapToPokerCardVar = Clojure.RT.var("norsavel.poker-utils.card", "map->PokerCard");
    internal static readonly Clojure.Var ToPokerCardVar = Clojure.RT.var("norsavel.poker-utils.card", "->PokerCard");

    /// <summary>
    /// Shorter arities fill defaults in turn: deck 0L, then a truthy second argument so jokers are
    /// included, then a null uuid.
    /// </summary>
    public override object invoke()
    {
        return ((Clojure.IFn)this).invoke(0L);
    }

    public override object invoke(object deckId)
    {
        return ((Clojure.IFn)this).invoke(deckId, Magic.Constants.True);
    }

    /// <summary>
    /// The parameter named ids is passed on in the joker position.
    /// </summary>
    public override object invoke(object deckId, object ids)
    {
        return ((Clojure.IFn)this).invoke(deckId, ids, null);
    }

    /// <summary>
    /// The 52 cards of all-suits by all-nums, then, when the second argument is truthy, the two
    /// jokers :j :b and :j :r; each card carries the deck id and an id made from deck id, suit, num
    /// and uuid.
    /// </summary>
    public override object invoke(object deckId, object withJoker, object uuid)
    {
        // The deck id and uuid set here reach every suit's cards through SuitCardsBody and
        // SuitCardsFn.
        NumCardsFn suits = new NumCardsFn();
        suits.DeckId = deckId;
        suits.uuid = uuid;
        object cards = ((Clojure.IFn)suits).invoke(AllSuitsVar.getRawRoot());
        // Clojure truthiness: only null and false leave the jokers out.
        if (withJoker is bool ? (bool)withJoker : withJoker != null)
        {
            SuitCardsFn jokers = new SuitCardsFn();
            jokers.Suit = JKey;
            jokers.DeckId = deckId;
            jokers.uuid = uuid;
            // Jokers take the same SuitCardsFn path, with suit :j over the vector of nums :b and
            // :r, and follow the regular cards; concat and map are looked up by name on each call
            // rather than held in static fields.
            cards = ((Clojure.IFn)Clojure.RT.var("clojure.core", "concat").getRawRoot()).invoke(cards, ((Clojure.IFn)jokers).invoke(Clojure.RT.vector(BKey, RKey)));
        }
        // Each element becomes a record through map->PokerCard; the result stays lazy.
        return ((Clojure.IFn)Clojure.RT.var("clojure.core", "map").getRawRoot()).invoke(MapToPokerCardVar.getRawRoot(), cards);
    }

    public override bool HasArity(int arity)
    {
        if (arity != 0 && arity != 1 && arity != 2 && arity != 3) { return false; } return true;
    }
}

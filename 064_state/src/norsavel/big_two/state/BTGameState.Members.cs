using clojure.lang;

namespace norsavel.big_two.state {

public partial class BTGameState {
    static bool T(object x) { return x is bool ? (bool)x : x != null; }

    static object Call(Var v, params object[] args) {
        IFn f = (IFn)v.getRawRoot();
        switch (args.Length) {
            case 1: return f.invoke(args[0]);
            case 2: return f.invoke(args[0], args[1]);
            case 3: return f.invoke(args[0], args[1], args[2]);
            default: return f.invoke(args[0], args[1], args[2], args[3]);
        }
    }

    /// <summary>
    /// Removing a declared field cannot keep the record shape, so it becomes a plain map that keeps
    /// the metadata; any other key is dropped from __extmap.
    /// </summary>
    public IPersistentMap without(object key) {
        object isField = Call(ContainsVar, RT.set(new object[] {PlayersKey, OnTableKey, OnTurnKey, NextPosKey, MoveCountKey, GameOverKey, RulesKey}), key);
        return (IPersistentMap)(T(isField) ? Call(DissocVar, Call(WithMetaVar, Call(IntoVar, PersistentArrayMap.EMPTY, this), __meta), key) : new BTGameState(players, TableCards, TurnSeat, NextPos, MoveCount, GameOver, rules, __meta, Call(NotEmptyVar, Call(DissocVar, __extmap, key))));
    }

    /// <summary>
    /// The fields as plain data: players and the table combination through datafy, each on-turn
    /// entry as [(datafy combi) pos].
    /// </summary>
    public object datafy() {
        return RT.mapUniqueKeys(
            PlayersKey, Call(MapvVar, DatafyVar.getRawRoot(), players),
            OnTableKey, RT.vector(Call(DatafyVar, Call(FirstVar, TableCards)), Call(SecondVar, TableCards)),
            OnTurnKey, Call(MapvVar, new global::DatafyFirstMapper(), TurnSeat),
            NextPosKey, NextPos,
            MoveCountKey, MoveCount,
            GameOverKey, GameOver,
            RulesKey, rules);
    }

    /// <summary>
    /// The position of the first player without cards, or nil while every player still holds some.
    /// </summary>
    public object _winner() {
        object emptyFlags = Call(MapIndexedVar, new global::CardsEmptyCheck(), Call(MapVar, CombiKey, players));
        return Call(FirstVar, Call(FirstVar, Call(FilterVar, SecondVar.getRawRoot(), emptyFlags)));
    }

    /// <summary>
    /// Returns nil when the player at `pos` may play `played` (a combination, empty for a pass),
    /// otherwise a map whose :reason tells why not: the game has ended, it is not the player's
    /// turn, unknown cards, cards the player does not hold, a pass that is not allowed, cards that
    /// make no combination, or a play that can not beat the table.
    /// </summary>
    public object _valid_error(object pos, object played) {
        object playedCards = ((IFn)CardsKey).invoke(played);
        if (T(GameOver) || T(_winner())) {
            return RT.mapUniqueKeys(ReasonKey, GameHasEndedKey);
        }
        if (!T(Call(EqualVar, pos, NextPos))) {
            return RT.mapUniqueKeys(ReasonKey, NotOnPosKey, PosKey, pos, NextPosKey, NextPos);
        }
        if (T(Call(SomeVar, IsUnknownCardVar.getRawRoot(), playedCards))) {
            return RT.mapUniqueKeys(ReasonKey, UnknownCardKey, CardsKey, playedCards);
        }
        object hand = Call(HandOfVar, this, pos);
        if (!T(Call(CombiContainsVar, hand, played))) {
            return RT.mapUniqueKeys(ReasonKey, NotHaveCardsKey, PlayerCardsKey, ((IFn)CardsKey).invoke(hand), CardsPlayedKey, playedCards);
        }
        if (T(Call(PassVar, played))) {
            return T(Call(PassValidVar, this)) ? null : RT.mapUniqueKeys(ReasonKey, CannotPassKey);
        }
        if (!T(Call(CombiTypeVar, played))) {
            return RT.mapUniqueKeys(ReasonKey, InvalidCombinationKey, CardsKey, playedCards);
        }
        object onTable = Call(OnTableVar, this);
        if (!T(Call(EmptyCombiVar, onTable)) && !T(Call(CanBeatVar, played, onTable))) {
            return RT.mapUniqueKeys(ReasonKey, CanNotBeatKey, CardsToBeatKey, ((IFn)CardsKey).invoke(onTable));
        }
        return null;
    }

    /// <summary>
    /// Returns nil when `played` keeps to the rules of the table, otherwise the reason: a pass
    /// where passing is not allowed, a first move of the game without the start card, or a
    /// combination whose type may only finish a hand played before the last move.
    /// </summary>
    public object _break_rules_QMARK_(object played) {
        if (T(Call(PassVar, played))) {
            return T(Call(PassValidVar, this)) ? null : RT.mapUniqueKeys(ReasonKey, CannotPassKey, PassValidKey, false);
        }
        object startCard = ((IFn)StartCardKey).invoke(rules);
        object setupOnTable = T(((IFn)StartPosKey).invoke(rules)) ? ((IFn)StartPosKey).invoke(rules) : ((IFn)OnTableKey).invoke(rules);
        if (T(startCard) && !T(Call(FirstMoveValidVar, played, Numbers.gt(MoveCount, 0L), RT.vector(startCard), setupOnTable))) {
            return RT.mapUniqueKeys(ReasonKey, MissingStarterCardKey, MustContainKey, startCard);
        }
        object type = Call(CombiTypeVar, played);
        if (T(((IFn)LastMoveOnlyKey).invoke(type)) && !T(Call(LastMoveVar, this, played))) {
            return RT.mapUniqueKeys(ReasonKey, NotLastMoveKey, CombiKey, played);
        }
        return null;
    }
}
}

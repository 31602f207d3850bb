using System;
using System.Collections;
using clojure.lang;

namespace norsavel.big_two_api;

public partial class BTGame
{
    IEnumerator IEnumerable.GetEnumerator()
    {
        return new RecordEnumerable(this, RT.vector(StateKeyword, PropertiesKeyword), RT.iter(__extmap)).GetEnumerator();
    }

    public ISeq seq()
    {
        return (ISeq)((IFn)SeqFn.getRawRoot()).invoke(((IFn)ConcatFn.getRawRoot()).invoke(RT.vector(MapEntry.create(StateKeyword, state), MapEntry.create(PropertiesKeyword, properties)), __extmap));
    }

    /// <summary>
    /// Removing a declared field gives a plain map that keeps the metadata; any other key is dropped
    /// from __extmap.
    /// </summary>
    public IPersistentMap without(object key)
    {
        bool isField = RT.booleanCast(((IFn)ContainsPredicate.getRawRoot()).invoke(RT.set(StateKeyword, PropertiesKeyword), key));
        return (IPersistentMap)(isField
            ? ((IFn)DissocFn.getRawRoot()).invoke(((IFn)WithMetaFn.getRawRoot()).invoke(((IFn)IntoFn.getRawRoot()).invoke(PersistentArrayMap.EMPTY, this), __meta), key)
            : new BTGame(state, properties, __meta, ((IFn)NotEmptyFn.getRawRoot()).invoke(((IFn)DissocFn.getRawRoot()).invoke(__extmap, key))));
    }

    public object datafy()
    {
        return RT.mapUniqueKeys(StateKeyword, ((IFn)DatafyFn.getRawRoot()).invoke(state), PropertiesKeyword, properties);
    }

    /// <summary>Plays the move {:pos pos :cards cards}; returns the game in its new state.</summary>
    public object _advance(object move)
    {
        object next = ((IFn)AdvanceFn.getRawRoot()).invoke(RT.mapUniqueKeys(StateKeyword, state, PosKeyword, PosKeyword.invoke(move), Keyword.intern(null, "cards"), Keyword.intern(null, "cards").invoke(move)));
        return ((IFn)BTGameCtorVar.getRawRoot()).invoke(next, properties);
    }

    public object _robot_play(object pos, object options)
    {
        return ((IFn)RobotPlayFn.getRawRoot()).invoke(RT.mapUniqueKeys(StateKeyword, state, PosKeyword, pos));
    }

    /// <summary>The winner's seat under :final, as the meta game reads it; nil while the game goes on.</summary>
    public object _winner()
    {
        object winner = ((IFn)WinnerFn.getRawRoot()).invoke(state);
        return winner == null ? null : RT.mapUniqueKeys(FinalKeyword, RT.vector(winner));
    }

    /// <summary>The summary, and the same again under :final for the meta game's round records.</summary>
    public object _summary()
    {
        object summary = ((IFn)SummaryFn.getRawRoot()).invoke(state);
        return ((IFn)AssocFn.getRawRoot()).invoke(summary, FinalKeyword, summary);
    }

    /// <summary>The game as the player at `pos` may see it when `kind` is :state; any other value is shown as it is.</summary>
    public object _hide_should_not_know(object pos, object kind, object value)
    {
        return Util.equiv(kind, StateKeyword) ? _hide_others_hand_cards(pos) : value;
    }

    /// <summary>{next-pos [next-act]} while the game goes on, with :pass beside it when the seat may pass (a move of no cards); nil at the end.</summary>
    public object _next_acts()
    {
        if (RT.booleanCast(((IFn)GameOverFn.getRawRoot()).invoke(state)))
            return null;
        object pos = ((IFn)NextPosFn.getRawRoot()).invoke(state);
        object act = ((IFn)NextActFn.getRawRoot()).invoke(state);
        bool canPass = false;
        for (ISeq s = RT.seq(((IFn)PossibleMovesFn.getRawRoot()).invoke(state, pos)); s != null && !canPass; s = s.next())
            canPass = RT.seq(Keyword.intern(null, "cards").invoke(s.first())) == null;
        return RT.mapUniqueKeys(pos, canPass ? RT.vector(act, Keyword.intern(null, "pass")) : RT.vector(act));
    }

    public object _combi_types(object cards)
    {
        return _combi_types(cards, null);
    }

    /// <summary>The one combination the cards make: [{:combi-type t :cards cards}], t :unplayable when they make none. The options are not used.</summary>
    public object _combi_types(object cards, object options)
    {
        object type = ((IFn)CombiTypeFn.getRawRoot()).invoke(state, cards);
        return RT.vector(RT.mapUniqueKeys(Keyword.intern(null, "combi-type"), type ?? Keyword.intern(null, "unplayable"), Keyword.intern(null, "cards"), cards));
    }

    /// <summary>The moves that play exactly the cards (a move of Big Two names its cards already).</summary>
    public object _instantiate_moves(object moves, object cards)
    {
        object wanted = ((IFn)SetFn.getRawRoot()).invoke(cards);
        IPersistentVector matching = PersistentVector.EMPTY;
        for (ISeq s = RT.seq(moves); s != null; s = s.next())
            if (Util.equiv(wanted, ((IFn)SetFn.getRawRoot()).invoke(Keyword.intern(null, "cards").invoke(s.first()))))
                matching = matching.cons(s.first());
        return matching;
    }
}

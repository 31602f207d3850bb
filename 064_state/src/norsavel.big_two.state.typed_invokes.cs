using clojure.lang;

public partial class RulesPassCheck {
    /// <summary>
    /// pass-enabled?: the rules allow passing unless their :pass is false.
    /// </summary>
    public bool invokeTyped(object rules) {
        return RT.booleanCast(RT.get(rules, PassKey, true));
    }
}

public partial class CombinationMessageFn {
    /// <summary>
    /// update-on-table: a play becomes the table with no passes; a pass adds one to the pass count,
    /// and when every other player has passed the table is cleared, so the last player to play
    /// leads again.
    /// </summary>
    public object invokeTyped(object playerCount, object onTable, object move) {
        object combi = ((IFn)NthVar.getRawRoot()).invoke(onTable, 0L, null);
        object passCnt = ((IFn)NthVar.getRawRoot()).invoke(onTable, 1L, null);
        if (!RT.booleanCast(((IFn)PassVar.getRawRoot()).invoke(move))) {
            return RT.vector(move, 0L);
        }
        object cnt = ((IFn)((IFn)FnilVar.getRawRoot()).invoke(IncVar.getRawRoot(), 0L)).invoke(passCnt);
        if (RT.booleanCast(((IFn)LessVar.getRawRoot()).invoke(cnt, ((IFn)DecVar.getRawRoot()).invoke(playerCount)))) {
            return RT.vector(combi, cnt);
        }
        return RT.vector(((IFn)BtCombinationVar.getRawRoot()).invoke(null), 0L);
    }
}

public partial class GameSetupFunction {
    /// <summary>
    /// bt-game-state: the state of a game dealt `hands`, with the optional on-table ([cards
    /// pass-cnt]), on-turn ([[cards pos] ...]), next-pos, move-cnt, game-over? and rules (merged
    /// over the default rules). Cards become combinations of the rules' :types-def.
    /// </summary>
    public object invokeTyped(object hands, ISeq rest) {
        IFn nth = (IFn)NthVar.getRawRoot();
        object onTable = nth.invoke(rest, 0L, null);
        object onTurn = nth.invoke(rest, 1L, null);
        object nextPos = nth.invoke(rest, 2L, null);
        object moveCnt = nth.invoke(rest, 3L, null);
        object gameOver = nth.invoke(rest, 4L, null);
        object options = nth.invoke(rest, 5L, null);
        object rules = ((IFn)MergeVar.getRawRoot()).invoke(((IFn)DefaultRulesVar.getRawRoot()).invoke(((IFn)RandCardIdKeyword).invoke(options)), options);
        object typesDef = ((IFn)TypesDefKeyword).invoke(rules);
        PlayerFromRules player = new PlayerFromRules();
        player.rules = rules;
        CombinationFromRules turn = new CombinationFromRules();
        turn.rules = rules;
        object passCnt = ((IFn)SecondVar.getRawRoot()).invoke(onTable);
        return new norsavel.big_two.state.BTGameState(
            ((IFn)MapvVar.getRawRoot()).invoke(player, hands),
            RT.vector(((IFn)BtCombinationVar.getRawRoot()).invoke(typesDef, ((IFn)FirstVar.getRawRoot()).invoke(onTable)), passCnt ?? 0L),
            ((IFn)MapvVar.getRawRoot()).invoke(turn, onTurn),
            nextPos ?? 0L,
            moveCnt ?? 0L,
            RT.booleanCast(gameOver) ? Magic.Constants.True : Magic.Constants.False,
            rules);
    }
}

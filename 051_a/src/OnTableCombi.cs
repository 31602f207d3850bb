/*
 * Finds the card combination most recently played on the table. It destructures the state into
 * rules and on-turn and keeps the moves that PlayedCards accepts. From the last of those it takes
 * the cards and :replace value. These go to cards->combis, and the first combination returned is
 * the result. When no kept move has cards, the result is nil.
 */
using clojure.lang;

public class OnTableCombi : AFunction
{
    internal static Keyword OnTurn;
    internal static Keyword Replace;
    internal static Keyword Act;
    internal static Keyword Rules;
    internal static Keyword Cards;
    internal static Keyword LegalCombiTypes;
    internal static Keyword Play;
    internal static Var First;
    internal static Var NotEmpty;
    internal static Var Last;
    internal static Var CardsToCombis;
    internal static Var Seq;
    internal static Var Filter;
    internal static Var Equal;
    internal static Var IsSeq;

    static OnTableCombi()
    {
        OnTurn = Keyword.intern(null, "on-turn");
        Replace = Keyword.intern(null, "replace");
        Act = Keyword.intern(null, "act");
        Rules = Keyword.intern(null, "rules");
        Cards = Keyword.intern(null, "cards");
        LegalCombiTypes = Keyword.intern(null, "legal-combi-types");
        Play = Keyword.intern(null, "play");
        First = RT.var("clojure.core", "first");
        NotEmpty = RT.var("clojure.core", "not-empty");
        Last = RT.var("clojure.core", "last");
        CardsToCombis = RT.var("nornerio.gd.combination", "cards->combis");
        Seq = RT.var("clojure.core", "seq");
        Filter = RT.var("clojure.core", "filter");
        Equal = RT.var("clojure.core", "=");
        IsSeq = RT.var("clojure.core", "seq?");
    }

    public OnTableCombi()
    {
    }

    public override object invoke(object arg)
    {
        object stateArg = arg;

        object stateIsSeq = ((IFn) IsSeq.getRawRoot()).invoke(stateArg);

        object state = (stateIsSeq is bool ? (bool) stateIsSeq : stateIsSeq != null)
            ? PersistentHashMap.create(((IFn) Seq.getRawRoot()).invoke(stateArg) as ISeq)
            : stateArg;

        object rules = RT.get(state, Rules);

        object onTurn = RT.get(state, OnTurn);

        // The legal combination types come from rules with the keyword used as a function, so
        // rules is not converted from a seq here.
        object legalCombiTypes = ((IFn) LegalCombiTypes).invoke(rules);

        // filter with PlayedCards keeps only :play moves with non-empty cards, and last picks the
        // most recent; with no such move lastPlay is nil.
        object lastPlay = ((IFn) Last.getRawRoot()).invoke(((IFn) Filter.getRawRoot()).invoke(new PlayedCards(), onTurn));

        object lastPlayIsSeq = ((IFn) IsSeq.getRawRoot()).invoke(lastPlay);

        // The last play may itself be a key/value seq, so it is converted before :cards and
        // :replace are read.
        object lastPlayMap = (lastPlayIsSeq is bool ? (bool) lastPlayIsSeq : lastPlayIsSeq != null)
            ? PersistentHashMap.create(((IFn) Seq.getRawRoot()).invoke(lastPlay) as ISeq)
            : lastPlay;

        object cards = RT.get(lastPlayMap, Cards);

        object replace = RT.get(lastPlayMap, Replace);

        // When seq of cards is nil, as it is for a missing or empty value, nil is returned and
        // cards->combis is never called; otherwise only the first combination it produces is kept.
        return ((IFn) Seq.getRawRoot()).invoke(cards) != null
            ? ((IFn) First.getRawRoot()).invoke(((IFn) CardsToCombis.getRawRoot()).invoke(rules, cards, legalCombiTypes, replace))
            : null;
    }

    public override bool HasArity(int i)
    {
        if (i != 1)
        {
            return false;
        }

        return true;
    }
}

/// <summary>
/// Turns a move map into a display or audio name. An explicit :name on the move always wins.
/// Without one, a bomb with more than four cards gets a name built from its card count. Every other
/// case, including a bomb of four or fewer cards, is looked up in the simple-audio-name table under
/// the combination type.
/// </summary>
public class CombiTypeNameFunction : clojure.lang.AFunction
{
    static internal readonly clojure.lang.Keyword NameKey;

    static internal readonly clojure.lang.Keyword CombiTypeKey;

    static internal readonly clojure.lang.Keyword CardsKey;

    static internal readonly clojure.lang.Keyword BombKey;

    static internal readonly clojure.lang.Var StrVar;

    static internal readonly clojure.lang.Var SimpleAudioNameVar;

    static internal readonly clojure.lang.Var GreaterThanVar;

    static internal readonly clojure.lang.Var CntToStrVar;

    static internal readonly clojure.lang.Var CountVar;

    /// <summary>
    /// Keywords are interned and vars resolved once, when the class loads. invoke reads each var's
    /// current root on every call, so it sees a root that is redefined later.
    /// </summary>
    static CombiTypeNameFunction() {
        NameKey = clojure.lang.Keyword.intern(null, "name");
        CombiTypeKey = clojure.lang.Keyword.intern(null, "combi-type");
        CardsKey = clojure.lang.Keyword.intern(null, "cards");
        BombKey = clojure.lang.Keyword.intern(null, "bomb");
        StrVar = clojure.lang.RT.var("clojure.core", "str");
        SimpleAudioNameVar = clojure.lang.RT.var("nornerio.integrated-client.design.game.game-audio", "simple-audio-name");
        GreaterThanVar = clojure.lang.RT.var("clojure.core", ">");
        CntToStrVar = clojure.lang.RT.var("nornerio.integrated-client.design.game.game-perform", "cnt->str");
        CountVar = clojure.lang.RT.var("clojure.core", "count");
    }

    public CombiTypeNameFunction() {
    }

    public override object invoke(object move) {
        // The combination type sits one level down, so the keyword is applied twice: (:combi-type
        // (:combi-type move)).
        object combiType = ((global::clojure.lang.IFn)(object)CombiTypeKey).invoke((object)((global::clojure.lang.IFn)(object)CombiTypeKey).invoke((object)move));
        object name = ((global::clojure.lang.IFn)(object)NameKey).invoke((object)move);
        object result;
        // Only nil or false counts as having no name; any other value is returned unchanged.
        if (!(name is bool ? (bool)name : name != null))
        {
            string bombName = null;
            // Both the hash test and the reference comparison must pass to enter the bomb branch.
            // Because keywords are interned, reference equality is enough to recognise :bomb.
            if (clojure.lang.Util.hasheq(combiType) == -1302543521 && combiType == (object)BombKey)
            {
                // The count comes from the move's own :cards, not from the nested combination map.
                int cardCount = clojure.lang.RT.count((object)((global::clojure.lang.IFn)(object)CardsKey).invoke((object)move));
                // With 6 cards, 6 is looked up in the cnt->str root, falling back to 6 itself when
                // absent, and the literal suffix is appended by str. With 4 cards the result is
                // null, and the table lookup below is used instead.
                bombName = cardCount > 4L ?
                    (string)((global::clojure.lang.IFn)StrVar.getRawRoot()).invoke((object)clojure.lang.RT.get((object)
                    CntToStrVar.getRawRoot(), cardCount, cardCount), "炸") : null;
            }
            // A null bombName covers both non-bomb types and small bombs. An unknown combination
            // type gives nil from the table.
            result = bombName != null ? (object)bombName : clojure.lang.RT.get(SimpleAudioNameVar.getRawRoot(), (object)combiType);
        }
        else
        {
            result = name;
        }
        return result;
    }

    /// <summary>
    /// Only the one-argument call is declared.
    /// </summary>
    public override bool HasArity(int i) {
        switch (i) {
            case 1:
                return true;
            default:
                return false;
        }
    }
}

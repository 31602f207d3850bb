/*
 * Binds six card-advisor fns in nornerio.integrated-client.design.game.card.card-advisor. Each
 * eval interns its var, sets its root to a new instance of a type from the global namespace and
 * sets :arglists, :doc and :file metadata. The steps do not depend on one another. The global::
 * prefix makes both the clojure.lang names and the bound types resolve from the root namespace,
 * whatever names the enclosing namespace brings into scope.
 */
namespace nornerio.integrated_client.design.game.card
{
  public static class card_advisor_expr_3
  {
    public static void eval()
    {
      // var works as a local name here because var is only a contextual keyword in C#.
      global::clojure.lang.Var var = global::clojure.lang.RT.var("nornerio.integrated-client.design.game.card.card-advisor", "remove-first-by-id");
      // Each run builds a fresh RemoveFirstById and replaces any earlier root.
      var.bindRoot(new global::RemoveFirstById());
      // Takes two parameters, the card list and the id; the :file value is the same path in all
      // six steps.
      var.setMeta((global::clojure.lang.IPersistentMap) global::clojure.lang.RT.mapUniqueKeys(global::clojure.lang.Keyword.intern((string) null, "arglists"), global::clojure.lang.PersistentList.create(new object[] { global::clojure.lang.RT.vector(global::clojure.lang.Symbol.intern((string) null, "cards"), global::clojure.lang.Symbol.intern((string) null, "card-id")) }), global::clojure.lang.Keyword.intern((string) null, "doc"), "cards without the first one of :card-id", global::clojure.lang.Keyword.intern((string) null, "file"), "nornerio/integrated_client/design/game/card/card_advisor.clj"));
    }
  }
  public static class card_advisor_expr_4
  {
    public static void eval()
    {
      global::clojure.lang.Var var = global::clojure.lang.RT.var("nornerio.integrated-client.design.game.card.card-advisor", "resolve-cfg");
      var.bindRoot(new global::CardAdvisorConfigLookup());
      // ctx comes before game-type, and resolve-cfg is the only step here whose arglist starts
      // with ctx.
      var.setMeta((global::clojure.lang.IPersistentMap) global::clojure.lang.RT.mapUniqueKeys(global::clojure.lang.Keyword.intern((string) null, "arglists"), global::clojure.lang.PersistentList.create(new object[] { global::clojure.lang.RT.vector(global::clojure.lang.Symbol.intern((string) null, "ctx"), global::clojure.lang.Symbol.intern((string) null, "game-type")) }), global::clojure.lang.Keyword.intern((string) null, "doc"), "The player's card-pick assistant config, or the game type's default", global::clojure.lang.Keyword.intern((string) null, "file"), "nornerio/integrated_client/design/game/card/card_advisor.clj"));
    }
  }
  public static class card_advisor_expr_5
  {
    public static void eval()
    {
      global::clojure.lang.Var var = global::clojure.lang.RT.var("nornerio.integrated-client.design.game.card.card-advisor", "advise-seq");
      var.bindRoot(new global::AdviseSeq());
      // Takes six parameters, with cfg and moves first as in the select-advise steps, then picked,
      // candidates, clicked-id and dropped.
      var.setMeta((global::clojure.lang.IPersistentMap) global::clojure.lang.RT.mapUniqueKeys(global::clojure.lang.Keyword.intern((string) null, "arglists"), global::clojure.lang.PersistentList.create(new object[] { global::clojure.lang.RT.vector(global::clojure.lang.Symbol.intern((string) null, "cfg"), global::clojure.lang.Symbol.intern((string) null, "moves"), global::clojure.lang.Symbol.intern((string) null, "picked"), global::clojure.lang.Symbol.intern((string) null, "candidates"), global::clojure.lang.Symbol.intern((string) null, "clicked-id"), global::clojure.lang.Symbol.intern((string) null, "dropped")) }), global::clojure.lang.Keyword.intern((string) null, "doc"), "Cards to add so the picked cards begin a move, dropping the earliest picks when none does", global::clojure.lang.Keyword.intern((string) null, "file"), "nornerio/integrated_client/design/game/card/card_advisor.clj"));
    }
  }
  public static class card_advisor_expr_6
  {
    public static void eval()
    {
      global::clojure.lang.Var var = global::clojure.lang.RT.var("nornerio.integrated-client.design.game.card.card-advisor", "select-advise-core");
      var.bindRoot(new global::SelectAdviseCore());
      // Takes the same six parameters in the same order as select-advise below: cfg, moves,
      // session, hyperlink, candidates, ctx.
      var.setMeta((global::clojure.lang.IPersistentMap) global::clojure.lang.RT.mapUniqueKeys(global::clojure.lang.Keyword.intern((string) null, "arglists"), global::clojure.lang.PersistentList.create(new object[] { global::clojure.lang.RT.vector(global::clojure.lang.Symbol.intern((string) null, "cfg"), global::clojure.lang.Symbol.intern((string) null, "moves"), global::clojure.lang.Symbol.intern((string) null, "session"), global::clojure.lang.Symbol.intern((string) null, "hyperlink"), global::clojure.lang.Symbol.intern((string) null, "candidates"), global::clojure.lang.Symbol.intern((string) null, "ctx")) }), global::clojure.lang.Keyword.intern((string) null, "doc"), "Advice [moves select unselect new-selection] on a card click", global::clojure.lang.Keyword.intern((string) null, "file"), "nornerio/integrated_client/design/game/card/card_advisor.clj"));
    }
  }
  public static class card_advisor_expr_7
  {
    public static void eval()
    {
      global::clojure.lang.Var var = global::clojure.lang.RT.var("nornerio.integrated-client.design.game.card.card-advisor", "select-advise");
      var.bindRoot(new global::CardAutoSelector());
      // Its arglist matches select-advise-core exactly; the two vars differ in root type and in
      // doc, which here describes a card-auto-selector link or nil.
      var.setMeta((global::clojure.lang.IPersistentMap) global::clojure.lang.RT.mapUniqueKeys(global::clojure.lang.Keyword.intern((string) null, "arglists"), global::clojure.lang.PersistentList.create(new object[] { global::clojure.lang.RT.vector(global::clojure.lang.Symbol.intern((string) null, "cfg"), global::clojure.lang.Symbol.intern((string) null, "moves"), global::clojure.lang.Symbol.intern((string) null, "session"), global::clojure.lang.Symbol.intern((string) null, "hyperlink"), global::clojure.lang.Symbol.intern((string) null, "candidates"), global::clojure.lang.Symbol.intern((string) null, "ctx")) }), global::clojure.lang.Keyword.intern((string) null, "doc"), "card-auto-selector link after a card click, or nil", global::clojure.lang.Keyword.intern((string) null, "file"), "nornerio/integrated_client/design/game/card/card_advisor.clj"));
    }
  }
  public static class card_advisor_expr_8
  {
    public static void eval()
    {
      global::clojure.lang.Var var = global::clojure.lang.RT.var("nornerio.integrated-client.design.game.card.card-advisor", "turn-start-advise");
      var.bindRoot(new global::CardAutoSelectorLink());
      // Takes three parameters in the order cfg, candidates, moves, so candidates comes before
      // moves here, unlike advise-seq and the select-advise steps.
      var.setMeta((global::clojure.lang.IPersistentMap) global::clojure.lang.RT.mapUniqueKeys(global::clojure.lang.Keyword.intern((string) null, "arglists"), global::clojure.lang.PersistentList.create(new object[] { global::clojure.lang.RT.vector(global::clojure.lang.Symbol.intern((string) null, "cfg"), global::clojure.lang.Symbol.intern((string) null, "candidates"), global::clojure.lang.Symbol.intern((string) null, "moves")) }), global::clojure.lang.Keyword.intern((string) null, "doc"), "card-auto-selector link at the start of the player's turn: the cards every move needs", global::clojure.lang.Keyword.intern((string) null, "file"), "nornerio/integrated_client/design/game/card/card_advisor.clj"));
    }
  }
}

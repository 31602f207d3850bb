/*
 * Binds the root of nornerio.card-game/new-money-changes to a NewMoneyChangesFn instance, then
 * attaches metadata to the same var. The metadata holds arglists, a source span, and the line,
 * column and file for tooling and docs. It does not change how the function is called or what it
 * returns. The var is looked up by namespace and name, so RT.var creates it if it does not yet
 * exist and returns the existing one otherwise.
 */
using System.Collections;
using clojure.lang;

namespace nornerio
{
  public static class card_game_expr_14
  {
    public static void eval()
    {
      // Bound before the money-change handlers invoke it. Those handlers resolve the var on each
      // call.
      Var var = RT.var("nornerio.card-game", "new-money-changes");
      // bindRoot replaces any earlier root, so evaluating this again installs a fresh
      // NewMoneyChangesFn that every later lookup of the var sees.
      var.bindRoot((object) new NewMoneyChangesFn());
      // The arglists show each change destructured for its score-type, with the whole change kept
      // as change.
      var.setMeta((IPersistentMap) (IPersistentMap) (APersistentMap) RT.mapUniqueKeys(new object[10]{(object) Keyword.intern((string) null, "arglists"), (object) PersistentList.create((IList) new object[1]
      {
        (object) (APersistentVector) RT.vector(new object[2]
        {
          (object) Symbol.intern((string) null, "changes"),
          (object) (IPersistentMap) (IPersistentMap) (APersistentMap) RT.mapUniqueKeys(new object[4]
          {
            (object) Keyword.intern((string) null, "keys"),
            (object) (APersistentVector) RT.vector(new object[1]
            {
              (object) Symbol.intern((string) null, "score-type")
            }),
            (object) Keyword.intern((string) null, "as"),
            (object) Symbol.intern((string) null, "change")
          })
        })
      }), (object) Keyword.intern((string) null, "source-span"), (object) (IPersistentMap) (IPersistentMap) (APersistentMap) RT.mapUniqueKeys(new object[8]
      {
        (object) Keyword.intern((string) null, "start-line"),
        (object) 115,
        (object) Keyword.intern((string) null, "start-column"),
        (object) 2,
        (object) Keyword.intern((string) null, "end-line"),
        (object) 117,
        (object) Keyword.intern((string) null, "end-column"),
        (object) 43
      }), (object) Keyword.intern((string) null, "column"), (object) 2, (object) Keyword.intern((string) null, "line"), (object) 115, (object) Keyword.intern((string) null, "file"), (object) "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/card-game-master/src/nornerio/card_game.clj"}));
    }
  }
}

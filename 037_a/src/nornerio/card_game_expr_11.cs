/*
 * Binds the new-operations Var to a NewOperationsFn and gives the Var descriptive metadata.
 * GameOperationUpdate and GameOpsUpdate read the Var's root on every call, so this must run before
 * either of them is first invoked.
 */
using System.Collections;
using clojure.lang;

namespace nornerio
{
  public static class card_game_expr_11
  {
    public static void eval()
    {
      Var var = RT.var("nornerio.card-game", "new-operations");
      // Binding the root replaces any earlier function for every caller that reads the root
      // afterwards.
      var.bindRoot((object) new NewOperationsFn());
      // setMeta replaces the Var's whole metadata map. The arglists entry documents that :sn is
      // destructured from the operation. Like the source-position entries, it does not affect how
      // calls behave.
      var.setMeta((IPersistentMap) (IPersistentMap) (APersistentMap) RT.mapUniqueKeys(new object[10]{(object) Keyword.intern((string) null, "arglists"), (object) PersistentList.create((IList) new object[1]
      {
        (object) (APersistentVector) RT.vector(new object[2]
        {
          (object) Symbol.intern((string) null, "operations"),
          (object) (IPersistentMap) (IPersistentMap) (APersistentMap) RT.mapUniqueKeys(new object[4]
          {
            (object) Keyword.intern((string) null, "keys"),
            (object) (APersistentVector) RT.vector(new object[1]
            {
              (object) Symbol.intern((string) null, "sn")
            }),
            (object) Keyword.intern((string) null, "as"),
            (object) Symbol.intern((string) null, "operation")
          })
        })
      }), (object) Keyword.intern((string) null, "source-span"), (object) (IPersistentMap) (IPersistentMap) (APersistentMap) RT.mapUniqueKeys(new object[8]
      {
        (object) Keyword.intern((string) null, "start-line"),
        (object) 102,
        (object) Keyword.intern((string) null, "start-column"),
        (object) 2,
        (object) Keyword.intern((string) null, "end-line"),
        (object) 105,
        (object) Keyword.intern((string) null, "end-column"),
        (object) 29
      }), (object) Keyword.intern((string) null, "column"), (object) 2, (object) Keyword.intern((string) null, "line"), (object) 102, (object) Keyword.intern((string) null, "file"), (object) "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/card-game-master/src/nornerio/card_game.clj"}));
    }
  }
}

/*
 * Binds the update-with-timestamp Var to a TimestampedUpdate and records its arglists and source
 * position as metadata. ManagedUpdate, ReadyUpdate and ReadyWithTimestamp fetch this root each
 * time they run, so rebinding it changes how they merge slots.
 */
using System.Collections;
using clojure.lang;

namespace nornerio
{
  public static class card_game_expr_19
  {
    public static void eval()
    {
      Var var = RT.var("nornerio.card-game", "update-with-timestamp");
      // The root must accept two arguments, because update calls it with the old slot and the new
      // record.
      var.bindRoot((object) new TimestampedUpdate());
      // setMeta replaces any metadata the Var already held, and the entries here are descriptive
      // only.
      var.setMeta((IPersistentMap) (IPersistentMap) (APersistentMap) RT.mapUniqueKeys(new object[10]{(object) Keyword.intern((string) null, "arglists"), (object) PersistentList.create((IList) new object[1]
      {
        (object) (APersistentVector) RT.vector(new object[2]
        {
          (object) Symbol.intern((string) null, "old"),
          (object) Symbol.intern((string) null, "new")
        })
      }), (object) Keyword.intern((string) null, "source-span"), (object) (IPersistentMap) (IPersistentMap) (APersistentMap) RT.mapUniqueKeys(new object[8]
      {
        (object) Keyword.intern((string) null, "start-line"),
        (object) 134,
        (object) Keyword.intern((string) null, "start-column"),
        (object) 2,
        (object) Keyword.intern((string) null, "end-line"),
        (object) 141,
        (object) Keyword.intern((string) null, "end-column"),
        (object) 29
      }), (object) Keyword.intern((string) null, "column"), (object) 2, (object) Keyword.intern((string) null, "line"), (object) 134, (object) Keyword.intern((string) null, "file"), (object) "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/card-game-master/src/nornerio/card_game.clj"}));
    }
  }
}

/*
 * Binds the update-game-effect Var to a new GameUpdateEffectTyped. It also replaces the Var's
 * metadata with arglists, a doc string and source-position entries.
 */
using System.Collections;
using clojure.lang;

namespace nornerio
{
  public static class card_game_expr_3
  {
    public static void eval()
    {
      Var var = RT.var("nornerio.card-game", "update-game-effect");
      // Only this binding changes behaviour, and everything set below it is descriptive.
      var.bindRoot((object) new GameUpdateEffectTyped());
      // The arglists list four parameters. The first is a map destructured with :card-game/keys,
      // which reads the :card-game/f-game-by-id key into f-game-by-id. The others are update-type,
      // game-id and delta-data. Metadata does not check arguments, so callers still have to pass
      // them in this order.
      var.setMeta((IPersistentMap) (IPersistentMap) (APersistentMap) RT.mapUniqueKeys(new object[12]{(object) Keyword.intern((string) null, "arglists"), (object) PersistentList.create((IList) new object[1]
      {
        (object) (APersistentVector) RT.vector(new object[4]
        {
          (object) (IPersistentMap) (IPersistentMap) (APersistentMap) RT.mapUniqueKeys(new object[2]{(object) Keyword.intern("card-game", "keys"), (object) (APersistentVector) RT.vector(new object[1]
          {
            (object) Symbol.intern((string) null, "f-game-by-id")
          })}),
          (object) Symbol.intern((string) null, "update-type"),
          (object) Symbol.intern((string) null, "game-id"),
          (object) Symbol.intern((string) null, "delta-data")
        })
      }), (object) Keyword.intern((string) null, "doc"), (object) "复合更新，同时更新多种数据。", (object) Keyword.intern((string) null, "source-span"), (object) (IPersistentMap) (IPersistentMap) (APersistentMap) RT.mapUniqueKeys(new object[8]
      {
        (object) Keyword.intern((string) null, "start-line"),
        (object) 80,
        (object) Keyword.intern((string) null, "start-column"),
        (object) 2,
        (object) Keyword.intern((string) null, "end-line"),
        (object) 92,
        (object) Keyword.intern((string) null, "end-column"),
        (object) 42
      }), (object) Keyword.intern((string) null, "column"), (object) 2, (object) Keyword.intern((string) null, "line"), (object) 80, (object) Keyword.intern((string) null, "file"), (object) "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/card-game-master/src/nornerio/card_game.clj"}));
    }
  }
}

using clojure.lang;
using Xunit;
using static Clojure.Tests.Clj;

namespace Clojure.Tests
{
    public class DataSyncTests
    {
        [Fact]
        public void SyncGameEdnGoesOutCompressedWithRecordMetaAndComesBack()
        {
            Require("nornerio.sync-game");
            IPersistentMap meta = (IPersistentMap)Read("{:clojure.datafy/class nornerio.gd.combination.GDCombination :other 1}");
            object game = Read("{:sn 3 :seats [0 1]}");
            object form = Core("vector", Core("with-meta", game, meta), "text");
            object text = Fn("nornerio.sync-game", "edn->str").invoke(form);
            Assert.True(RT.booleanCast(Fn("nornerio.sync-game.impl", "compressed-string?").invoke(text)));
            Assert.False(RT.booleanCast(Fn("nornerio.sync-game.impl", "compressed-string?").invoke("plain")));
            // the record's class (and no other metadata) travels beside its data
            Assert.Contains(":data", (string)Fn("nornerio.sync-game.impl", "uncompress-str").invoke(text));
            object back = Fn("nornerio.sync-game", "str->edn").invoke(text);
            Assert.True(Util.equiv(form, back));
            Assert.True(Util.equiv(Read("{:clojure.datafy/class nornerio.gd.combination.GDCombination}"), RT.meta(RT.nth(back, 0))));
            // uncompressed text reads back the same way
            Assert.True(Util.equiv(form, Fn("nornerio.sync-game", "str->edn").invoke(Fn("nornerio.sync-game", "edn->str").invoke(form, false))));
            Assert.Equal("nornerio.gd.combination", Fn("nornerio.sync-game.impl", "cache-record-ns").invoke(Symbol.intern(null, "nornerio.gd.combination.GDCombination")));
        }
    }
}

/*
 * Persists Clojure store data per user. The :effect/store effect writes each key/value pair as
 * pr-str text into PlayerArchiveHelper global values under the current username. :f-load-store
 * reads the text back with Read. When nothing is saved under "legacy-game-history", it rebuilds
 * that store from per-game last-enter times.
 */
using System;
using clojure.lang;
using Common;
using Components;
using static Components.App;
using Nornerio.ClojureTool;
using Nornerio.CoreData.Games;
using static Nornerio.ClojureTool.Clj;

namespace AppIntegrated
{
    public static class StoreContext
    {
        /// <summary>
        /// These are the games whose last-enter times are imported into "legacy-game-history".
        /// </summary>
        private static readonly ServerGameType[] LegacyStoreGame = new ServerGameType[]
        {
            ServerGameType.goldFlowerTY,
            ServerGameType.goldFlowerPDK,
            ServerGameType.texasHoldem,
            ServerGameType.allinOne,
            ServerGameType.BaiJiaLe,
            ServerGameType.FishingRoom,
            ServerGameType.dragonTigerDouble,
            ServerGameType.DDZ,
            ServerGameType.zipai,
            ServerGameType.noValueTexasHoldem,
            ServerGameType.noHuaJiDDZ,
            ServerGameType.nineGame, 
            ServerGameType.romeBlitz, 
            ServerGameType.gomoku,
            ServerGameType.CFG,
            ServerGameType.MahjongNoHongZhong,
            ServerGameType.MahjongNoWindOrHongZhong
        };
        
        private static readonly IFn FPrStr = Var("clojure.core", "pr-str");
        private static readonly IFn FFirst = Var("clojure.core", "first");
        private static readonly IFn FSecond = Var("clojure.core", "second");

        /// <summary>
        /// The username is read on every access, so store reads and writes follow whichever user is
        /// current.
        /// </summary>
        private static string User => database.CurrentUsername;
        
        public static object BuildContext() =>
            Map(Keyword("f-load-store"), Fn(new FFunc<object, object>(LoadStore)), 
                Keyword("effect-fns"), Map(Keyword("effect", "store"), Fn(new FFunc<object, object, object>(Store))));

        /// <summary>
        /// Each pair is stored under only the name of its key keyword. This means :a/x and :b/x
        /// share one slot.
        /// </summary>
        private static object Store(object a, object storeEffect)
        {
            foreach (var storePair in storeEffect.CastEnumerable())
            {
                var key = FFirst.invoke(storePair).CastKeyword()?.Name;
                var data = FSecond.invoke(storePair);
                var storeData = FPrStr.invoke(data);
                PlayerArchiveHelper.instance().SetGlobalValue(User, key, storeData, false);
            }

            return null;
        }

        /// <summary>
        /// The slot is named by the name of :store-key, and an empty string means nothing is
        /// stored. If Read or the legacy import throws, the error is logged and nil is returned,
        /// because loadedStore is assigned only after each step succeeds.
        /// </summary>
        private static object LoadStore(object store)
        {
            var helper = PlayerArchiveHelper.instance();
            var storeKey = store.Get(Keyword("store-key")).CastKeyword()?.Name;
            var storeStr = helper.GetGlobalValue<string>(User, storeKey, string.Empty);
            object loadedStore = null;
            try
            {
                if (!string.IsNullOrEmpty(storeStr))
                {
                    loadedStore = Read(storeStr);
                }
                
                if (loadedStore == null && storeKey == "legacy-game-history")
                {
                    var legacyLastEnter = Map();
                    foreach (var type in LegacyStoreGame)
                    {
                        var sign = GameSigns.GetGameSign(type);
                        var time = helper.GetLastEnterGameTime(User, sign);
                        if(time > 0)
                        {
                            // The stored value is treated as DateTime ticks and converted to epoch
                            // time. Games with no positive time are left out of the map.
                            var dt = new DateTime(time);
                            var epoch = Nornerio.Bamboo.EpochTime.ToEpochTime(dt);
                            legacyLastEnter = legacyLastEnter.assoc(ExtendServerGameType.ToKeyword(type), epoch);
                        }
                    }
                    loadedStore = legacyLastEnter;
                }
            }
            catch (Exception e)
            {
                DebugWrapper.LogExceptionWithExtraMessage(e, "LoadStoreErr");
            }

            return loadedStore;
        }
    }
}

/*
 * Extension methods that read game-field records, which are Clojure maps, through namespaced
 * keywords. A record with a non-null field/id counts as new format, and most getters then read
 * field/ keys; otherwise they read server/ keys. The player getters instead check each field/ key
 * for null before falling back, and host, port and auto-queue read server/ only. Missing numeric
 * bounds default to -1, which IsHitMax and IsHitMin treat as no bound. IsSameField compares by id
 * when both records are new format, and by host and port otherwise.
 */
using System.Collections.Generic;
using Nornerio.ClojureTool;

namespace Components.GameEntrance {
    /// <summary>
    /// 将 Clojure 的物体抽象为 C# 可以操作的对象。
    /// </summary>
    public static class DataConverter {
        public static string GetFieldId(this object field)
            => ClojureObjectConverter.CastString(ClojureObjectConverter.Get(field, Clj.Keyword("field", "id")));
        /// <summary>
        /// Decides which key namespace the getters below read.
        /// </summary>
        static bool HasNewFieldData(this object field) => field.GetFieldId() != null;
        public static bool CanFieldGlobalQueue(this object field)
            => ClojureObjectConverter.CastBool(ClojureObjectConverter.Get(field, Clj.Keyword("field", "global-queue?")), false);
        public static clojure.lang.Keyword GetFieldGameType(this object field)
            => field.HasNewFieldData() ? ClojureObjectConverter.CastKeyword(ClojureObjectConverter.Get(field, Clj.Keyword("field", "game-type"))) : ClojureObjectConverter.CastKeyword(ClojureObjectConverter.Get(field, Clj.Keyword("server", "game-type")));
        public static string GetFieldName(this object field)
            => field.HasNewFieldData() ? ClojureObjectConverter.CastString(ClojureObjectConverter.Get(field, Clj.Keyword("field", "name"))) : ClojureObjectConverter.CastString(ClojureObjectConverter.Get(field, Clj.Keyword("server", "name")));
        /// <summary>
        /// Falls back to the plain field name when entrance-name casts to null.
        /// </summary>
        public static string GetFieldEntranceName(this object field)
            => ClojureObjectConverter.CastString(ClojureObjectConverter.Get(field, Clj.Keyword("field", "entrance-name"))) ?? field.GetFieldName();
        public static long GetFieldBetCount(this object field)
            => field.HasNewFieldData() ? ClojureObjectConverter.CastLong(ClojureObjectConverter.Get(field, Clj.Keyword("field", "bet-count"))) : ClojureObjectConverter.CastLong(ClojureObjectConverter.Get(field, Clj.Keyword("server", "bet-count")));
        /// <summary>
        /// Defaults to -1 when the key is absent.
        /// </summary>
        public static long GetFieldEnterLimit(this object field)
            => field.HasNewFieldData() ? ClojureObjectConverter.CastLong(ClojureObjectConverter.Get(field, Clj.Keyword("field", "enter-limit")), -1) : ClojureObjectConverter.CastLong(ClojureObjectConverter.Get(field, Clj.Keyword("server", "enter-room-limit")), -1);
        /// <summary>
        /// New format stores the upper bound as a multiple of the bet count. For example,
        /// enter-upper 50 with bet-count 10 gives 500. Old format reads an absolute
        /// enter-room-upper.
        /// </summary>
        public static long GetFieldMaxWuxing(this object field)
            => field.HasNewFieldData() ? ClojureObjectConverter.CastLong(ClojureObjectConverter.Get(field, Clj.Keyword("field", "enter-upper")), -1) * field.GetFieldBetCount() : ClojureObjectConverter.CastLong(ClojureObjectConverter.Get(field, Clj.Keyword("server", "enter-room-upper")), -1);
        public static IEnumerable<object> GetFieldLimit(this object field)
            => field.HasNewFieldData() ? ClojureObjectConverter.CastEnumerable(ClojureObjectConverter.Get(field, Clj.Keyword("field", "limit"))) : ClojureObjectConverter.CastEnumerable(ClojureObjectConverter.Get(field, Clj.Keyword("server", "limit")));

        /// <summary>
        /// These readers take the individual entries returned by GetFieldLimit, not a field record.
        /// </summary>
        public static clojure.lang.Keyword GetLimitType(this object limit)
            => ClojureObjectConverter.CastKeyword(ClojureObjectConverter.Get(limit, Clj.Keyword("limit", "type")));
        public static clojure.lang.Keyword GetGameType(this object limit)
            => ClojureObjectConverter.CastKeyword(ClojureObjectConverter.Get(limit, Clj.Keyword("game", "type")));
        public static long GetMaxLevel(this object limit)
            => ClojureObjectConverter.CastLong(ClojureObjectConverter.Get(limit, Clj.Keyword("level", "upper")), -1);
        /// <summary>
        /// Level bounds also default to -1 when absent.
        /// </summary>
        public static long GetMinLevel(this object limit)
            => ClojureObjectConverter.CastLong(ClojureObjectConverter.Get(limit, Clj.Keyword("level", "lower")), -1);

        /// <summary>
        /// Both formats are multiplied here. For example, enter limit 20 with bet count 10 gives
        /// 200.
        /// </summary>
        public static long GetFieldMinWuxing(this object field)
            => field.GetFieldEnterLimit() * field.GetFieldBetCount();

        /// <summary>
        /// A negative bound disables the check. Max 500 with value 600 hits; max -1 never hits. Min
        /// 200 with value 150 hits.
        /// </summary>
        public static bool IsHitMax(this long max, long value) => max >= 0 && max < value;
        public static bool IsHitMin(this long min, long value) => min >= 0 && value < min;

        public static long GetFieldPlayerMax(this object field) {
            // Chooses the source by whether this key is present, not by the new-format flag.
            var max = ClojureObjectConverter.Get(field, Clj.Keyword("field", "max-player"));
            return max != null ? ClojureObjectConverter.CastLong(max) : ClojureObjectConverter.CastLong(ClojureObjectConverter.Get(field, Clj.Keyword("server", "max-player")));
        }

        public static long GetFieldPlayerCount(this object field) {
            var count = ClojureObjectConverter.Get(field, Clj.Keyword("field", "player-count"));
            return count != null ? ClojureObjectConverter.CastLong(count) : ClojureObjectConverter.CastLong(ClojureObjectConverter.Get(field, Clj.Keyword("server", "player-count")));
        }

        public static bool GetFieldIsAutoQueue(this object field) {
            return ClojureObjectConverter.CastBool(ClojureObjectConverter.Get(field, Clj.Keyword("server", "login-auto-queue?")));
        }

        public static string GetFieldHost(this object field) {
            return ClojureObjectConverter.CastString(ClojureObjectConverter.Get(field, Clj.Keyword("server", "address")));
        }

        public static int GetFieldPort(this object field) {
            return ClojureObjectConverter.CastInt(ClojureObjectConverter.Get(field, Clj.Keyword("server", "port")));
        }

        /// <summary>
        /// When other is null, its host is null and its port compares unequal, so the result is
        /// false.
        /// </summary>
        public static bool IsSameField(this object field, object other) {
            // 2024-12-12 临时使用 ID 做处理
            if (field.HasNewFieldData() && other != null && other.HasNewFieldData()) {
                return field.GetFieldId() == other.GetFieldId();
            }

            return field.GetFieldHost() == other?.GetFieldHost() && field.GetFieldPort() == other?.GetFieldPort();
        }
    }
}

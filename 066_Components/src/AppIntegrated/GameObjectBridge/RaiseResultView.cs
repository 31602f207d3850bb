/*
 * Refresh hides every seat text, and then, when :active holds and :raise-muls is present, maps
 * each entry's position to a seat. It shows that seat's :result through ShowResult. PickGradient
 * chooses a TMP gradient for the shown value from colorThresholds. Each refresh rebuilds the
 * display from the data alone, with no state kept between calls.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using clojure.lang;
using Nornerio.ClojureTool;
using TMPro;
using UnityEngine;
using Clojure = Nornerio.ClojureTool.Clj;
using Common;
using Components.User;

namespace AppIntegrated.GameObjectBridge
{
    /// <summary>
    /// 补倍/翻倍结果展示视图。
    /// data: {:active bool, :raise-muls {[seat-n pos] nil | {:muls [cur next] :result long}}}
    ///   - 有结果（:result 非 nil）：展示。
    ///   - 无结果（:result 为 nil）：隐藏。
    /// </summary>
    public class RaiseResultView : MonoBehaviour, IGameObjectView
    {
        private static readonly Keyword KeyActive = Clojure.Keyword("active");
        private static readonly Keyword KeyRaiseMuls = Clojure.Keyword("raise-muls");
        private static readonly Keyword KeyResult = Clojure.Keyword("result");

        [Serializable]
        public class SeatText
        {
            public string seat;
            public TMP_Text text;
        }

        /// <summary>一档染色阈值配置</summary>
        [Serializable]
        public class ColorThreshold
        {
            [Tooltip("倍数下限（含）。展示的倍数 >= 该值时使用本项的渐变。")]
            public long minMul;
            [Tooltip("TMP 文字渐变预设。Project 右键 Create → TextMeshPro → Color Gradient 新建。")]
            public TMP_ColorGradient gradient;
        }

        /// <summary>
        /// Matched by seat name; when names repeat, the first matching entry is used.
        /// </summary>
        public SeatText[] seatTexts;

        [Header("倍数 → 文字渐变 配置")]
        [Tooltip("按 minMul 从小到大 顺序填写。\n" +
                 "展示时取 minMul <= 实际倍数 中 minMul 最大的那项的渐变。\n" +
                 "例：[{2, 白}, {4, 橙}, {8, 金}] → 倍数 3 用白、倍数 6 用橙、倍数 16 用金。\n" +
                 "实际倍数比所有 minMul 都小时，回退到第一项（最小 minMul）的渐变。\n" +
                 "留空则不改变 prefab 默认颜色。")]
        public ColorThreshold[] colorThresholds;

        public Task Refresh(object data)
        {
            // :active is read with true as the fallback value.
            var active = ClojureObjectConverter.CastBool(ClojureObjectConverter.Get(data, KeyActive), true);

            foreach (var st in seatTexts)
            {
                // Hiding everything first means that only seats with a result in this data end up
                // visible.
                st.text.gameObject.SetActive(false);
            }

            if (!active)
            {
                return Task.CompletedTask;
            }

            // {[seat-n pos] info}
            var muls = ClojureObjectConverter.CastMap(ClojureObjectConverter.Get(data, KeyRaiseMuls));
            if (muls == null)
            {
                return Task.CompletedTask;
            }
            var posToSeat = RoomDataAdapter.PosToSeat;

            foreach (var entryObj in muls)
            {
                var entry = (IMapEntry)entryObj;
                var keyArr = ClojureObjectConverter.CastEnumerable(entry.key()).GetEnumerator();
                keyArr.MoveNext();
                // The first key element (seat-n) is skipped; only pos is used.
                keyArr.MoveNext();
                int pos = (int)ClojureObjectConverter.CastLong(keyArr.Current, 0);
                var seat = posToSeat(pos);
                // Positions with no seat, or seats with no configured text, are skipped.
                if (seat == null)
                {
                    continue;
                }
                var seatText = seatTexts.FirstOrDefault(s => s.seat == seat.Name);
                if (seatText == null)
                {
                    continue;
                }

                var info = ClojureObjectConverter.CastMap(entry.val());
                var resultRaw = ClojureObjectConverter.Get(info, KeyResult);
                // A nil :result leaves the seat hidden from the earlier loop.
                var resultVal = resultRaw != null ? (long?)ClojureObjectConverter.CastLong(resultRaw, 0) : (long?)null;
                if (resultVal.HasValue)
                {
                    ShowResult(seatText, resultVal.Value);
                }
            }

            return Task.CompletedTask;
        }

        /// <summary>
        /// The text is a fixed prefix followed by the value, for example "4" for result 4. The
        /// gradient is applied only when thresholds are configured; otherwise the prefab's default
        /// colors remain.
        /// </summary>
        private void ShowResult(SeatText st, long result)
        {
            // 拼接文案 加倍x4
            var resultText = $"{result}";
            st.text.text = "加倍x" + resultText;
            if (colorThresholds != null && colorThresholds.Length > 0)
            {
                st.text.colorGradientPreset = PickGradient(result);
                st.text.enableVertexGradient = true;
            }
            st.text.gameObject.SetActive(true);
        }

        /// <summary>按展示倍数取对应阈值的渐变（取倍数 >= minMul 的最后一档，否则回落第一档）</summary>
        private TMP_ColorGradient PickGradient(long result)
        {
            // 默认回退：第一项（最小 minMul）的渐变
            var picked = colorThresholds[0].gradient;
            // The last matching entry wins. For example, with [{1, A}, {5, B}] and result 7, B is
            // picked. Listed out of order as [{5, B}, {1, A}], the same result picks A.
            foreach (var ct in colorThresholds)
            {
                if (result >= ct.minMul)
                {
                    // 升序遍历覆盖：越往后可能命中更大的 minMul
                    picked = ct.gradient;
                }
            }
            // Returns whatever gradient the chosen entry holds, which is null if it was left
            // unset.
            return picked;
        }
    }
}

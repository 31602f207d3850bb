/*
 * Item category with a level, a sort index and a name, plus helpers to order categories and to
 * rebuild an array so that index i holds the category of level i. Empty and All are shared
 * placeholder instances with sortIdx -1.
 */
using Nornerio.CoreData.Hyperlink;
using Nornerio.CoreData.Pattern;
using System;
using System.Linq;

namespace Nornerio.CoreData.Prop {
    /// <summary>
    /// 约定：
    /// 如果物品分类相同，则返回任意一个即可
    /// Types里ID必须和物品分类ID一致
    /// Types里的元素必须按ID排序，且第i个元素必须是ID为i的组
    /// </summary>
	[Serializable]
    public class PropType {

        [CommField("type/name")]
        public string typeName;

        [CommField("type/level")]
        public int typeLevel;

        [CommField("type/sort-index")]
        public int sortIdx;

        [CommField("type/top-when-match")]
        public IHyperlink topWhenMatch;

        /// <summary>
        /// 空分类，指问题里的类型和所有分类都不匹配
        /// </summary>
        public static readonly PropType Empty = new PropType {
            typeName = "其他",
            sortIdx = -1
        };

        /// <summary>
        /// 指统计所有的Type信息
        /// </summary>
        public static readonly PropType All = new PropType
        {
            typeName = "全部",
            sortIdx = -1
        };

        public override string ToString() {
            return string.Format("[PropType:{1}-{0},{2}]", typeName, typeLevel, sortIdx);
        }

        public static int Compare(PropType a, PropType b) {
            // Orders by typeLevel ascending, then sortIdx descending, then name ordinal. Example:
            // equal levels with sortIdx 5 and 3 give 3 - 5 = -2, so the 5 sorts first.
            var r = a.typeLevel - b.typeLevel;

            r = r == 0 ? b.sortIdx - a.sortIdx : r;

            r = r == 0 ? String.CompareOrdinal(a.typeName, b.typeName) : r;

            return (int) r;
        }

        /// <summary>
        /// 得到规范化后的物品类型数组
        /// </summary>
        public static PropType[] FormatTypes(PropType[] types) {
            bool isNormalized = true;
            var maxType = 0;
            // The array counts as normalized when every non-null, non-Empty entry at index i has
            // typeLevel i. A null array exits the loop at once and is returned as is.
            for (var i = 0; i < types?.Length; i++) {
                var type = types[i];
               
                if (null == type) {
                    isNormalized = false;
                    continue;
                }

                // This is a reference comparison, so only the shared Empty instance is skipped.
                if (type == PropType.Empty) {
                    continue;
                }

                maxType = Math.Max(maxType, type.typeLevel);

                if (type.typeLevel != i) {
                    isNormalized = false;
                }
            }
            if (isNormalized) {
                return types;
            }
            // Example: levels [0, 2] fail the check at index 1, so a 3-slot array gets them at 0
            // and 2 and Empty fills slot 1. If two entries share a level, the later one wins.
            var formatTypes = new PropType[maxType + 1];
            for (var i = 0; i < types.Length; i++) {
                var ct = types[i];
                if (ct != null) {
                    formatTypes[ct.typeLevel] = ct;
                }
            }
            for (var j = 0; j < formatTypes.Length; j++) {
                if (null == formatTypes[j]) {
                    formatTypes[j] = Empty;
                }
            }
            return formatTypes;
        }
    }
}

/*
 * Static helpers for avatar assets: enumerating category values, turning a part-name prefix into
 * its category and standard name, destroying Unity objects in the way that suits play or edit
 * mode, and building or parsing face-prop material ids of the form character.face-part.material.
 */
using System.Collections.Generic;
using System.Linq;
using Nornerio.CoreData.Hyperlink.Extends.Types;
using UnityEngine;

namespace Components.Avatar
{
    /// <summary>
    /// 3d形象实用方法集
    /// </summary>
    public static class AvatarUtils
    {
        /// <summary>
        /// ForeachCategory yields the enum values 0 to CategoryCount - 1, so this must match how
        /// many categories those values cover.
        /// </summary>
        public const int CategoryCount = 10;

        /// <summary>
        /// 遍历形象所有的类型(每次遍历自动屏蔽 <see cref="AvatarCategory.Unknown"/>)
        /// </summary>
        public static IEnumerable<AvatarCategory> ForeachCategory
        {
            get
            {
                for (var c = 0; c < CategoryCount; c++)
                    yield return (AvatarCategory)c;
            }
        }

        /// <summary>
        /// Maps each category to the name prefixes accepted for it; the first entry in each array
        /// is the standard prefix used when names are rewritten.
        /// </summary>
        private static readonly Dictionary<AvatarCategory, string[]> CategoryPrefixMap =
            new Dictionary<AvatarCategory, string[]>
            {
                {AvatarCategory.Head, new[] {"head", "skin"}},
                {AvatarCategory.BodyLower, new[]{"legs", "leg"}},
                {AvatarCategory.BodyUpper, new[] {"body"}},
                {AvatarCategory.Hair, new[] {"hair"}},
                {AvatarCategory.Eyes, new[] {"eye"}},
                {AvatarCategory.Eyelashes, new[] {"eyelash"}},
                {AvatarCategory.Cloth, new[] {"cloth","yifu"}},
                {AvatarCategory.Pants, new[] {"pants"}},
                {AvatarCategory.Shoes, new[] {"shoes"}},
                {AvatarCategory.Decorations, new[] {"decoration"}}
            };

        /// <summary>
        /// 解析标准资源名(带类型首前缀)中的类型
        /// </summary>
        /// <param name="name">带首前缀的标准部件名</param>
        public static (AvatarCategory, string) ParseCategoryAndStandardMeshId(string name)
        {
            // The name needs at least one underscore: "hair" gives (Unknown, "hair") unchanged.
            var words = name.Split('_');
            if (words.Length < 2)
                return (AvatarCategory.Unknown, name);

            var prefix = words[0];
            foreach (var map in CategoryPrefixMap)
            {
                // The match is exact and case-sensitive against the whole first word, and it is
                // replaced with the standard prefix. Example: "skin_02_a" gives (Head,
                // "head_02_a") and "leg_3" gives (BodyLower, "legs_3"). An unlisted prefix returns
                // Unknown with the original name.
                if (map.Value.Contains(prefix))
                {
                    words[0] = map.Value[0];
                    return (map.Key, string.Join("_", words));
                }
            }

            return (AvatarCategory.Unknown, name);
        }

        public static void FreeObj(Object obj, bool forceImmediate)
        {
            // Uses Unity's null check, so destroyed objects are skipped as well.
            if (obj == null)
                return;
            // In play mode destruction is deferred to the end of the frame unless forceImmediate
            // is set. In edit mode DestroyImmediate is always used, because deferred Destroy only
            // works while playing.
            if (Application.isPlaying && !forceImmediate)
                Object.Destroy(obj);
            else
                Object.DestroyImmediate(obj);
        }

        /// <summary>
        /// 获取一个形象的配饰id
        /// </summary>
        /// <param name="character"></param>
        /// <param name="skinId">当前TPose模型的皮肤id</param>
        /// <param name="matId">当前TPose模型的材质id</param>
        /// <returns>标准的配饰材质id [集合名.子部件类型名.模型材质名]</returns>
        public static string GetFacePropMatId(AvatarCharacter character, string skinId, string matId)
        {
            // 替换matId中的skin前缀
            return $"{character}.{skinId.Replace("skin", "face").Replace("head", "face")}.{matId}";
        }

        /// <summary>
        /// Reads the text before the first '.', case-insensitively, as an AvatarCharacter and
        /// returns Unknown if it does not parse. The id must contain a dot, or Substring throws.
        /// </summary>
        public static AvatarCharacter ParseCharacterFromFacePropMatId(string id)
        {
            return System.Enum.TryParse(id.Substring(0, id.IndexOf('.')), true, out AvatarCharacter c) ? c : AvatarCharacter.Unknown;
        }
    }
}

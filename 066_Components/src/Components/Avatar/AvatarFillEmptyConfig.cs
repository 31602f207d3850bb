/*
 * Decides, for an avatar character and category, whether an empty slot should be filled, using a
 * ScriptableObject asset fetched through the addressable loader. ShouldFillEmpty first looks for
 * the character's entry and asks it about the category. Within that entry, the category list is
 * tried before the entry's own DefaultConfig. A character with no entry gets the asset-wide
 * DefaultConfig.
 */
using System;
using System.Linq;
using Components.Addressable;
using UnityEngine;

namespace Components.Avatar
{
    /// <summary>
    /// 人物形象补全配置
    /// </summary>
    [CreateAssetMenu(fileName = "人物形象补全配置", menuName = "Tools/Avatar/人物形象补全配置")]
    public class AvatarFillEmptyConfig : ScriptableObject
    {
        [Serializable]
        private class FillEmptyConfigs
        {
            public AvatarCharacter Character;
            public FillEmptyConfig[] Configs;
            public FillEmptyConfig DefaultConfig;
            
            public bool FillEmpty(AvatarCategory category)
            {
                // The first config with a matching Category wins and later duplicates are ignored;
                // when none matches, the null-conditional yields null and the entry's
                // DefaultConfig answers instead.
                return Configs.FirstOrDefault(c => c.Category == category)?.FillEmpty 
                       ?? DefaultConfig.FillEmpty;
            }
        }
        
        [Serializable]
        private class FillEmptyConfig
        {
            public AvatarCategory Category;
            public bool FillEmpty;
        }
        
        [SerializeField] FillEmptyConfigs[] Configs;
        [SerializeField] FillEmptyConfig DefaultConfig;

        public bool ShouldFillEmpty(AvatarCharacter character, AvatarCategory category)
        {
            // Only the first entry for a character is used, so a second entry for the same
            // character is never consulted.
            var configs = Configs.FirstOrDefault(c => c.Character == character);
            if (configs != null)
                return configs.FillEmpty(category);
            return DefaultConfig.FillEmpty;
        }
        
        public static AvatarFillEmptyConfig LoadFromResource(AddressableResourcesLoader loader)
        {
            // Loads from this fixed addressable path, so the asset must be placed under that exact
            // name.
            const string path = "Avatar/人物形象补全配置";
            return loader.Load<AvatarFillEmptyConfig>(path);
        }
    }
}

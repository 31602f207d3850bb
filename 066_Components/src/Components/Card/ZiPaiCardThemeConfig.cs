/*
 * Asset holding named card themes and a default; GetTheme returns the first theme whose name
 * matches case-insensitively, or the default when none does.
 */
using UnityEngine;

namespace Components.Card
{
    [CreateAssetMenu(fileName = "字牌3D牌主题配置", menuName = "字牌主题配置")]
    public class ZiPaiCardThemeConfig : ScriptableObject
    {
        [SerializeField] private ZiPaiCardTheme _default;
        
        [SerializeField] private ZiPaiCardTheme[] _themes;
        
        public ZiPaiCardTheme GetTheme(string themeName)
        {
            foreach (var cardTheme in _themes)
            {
                if (cardTheme.Name.Equals(themeName, System.StringComparison.OrdinalIgnoreCase))
                {
                    return cardTheme;
                }
            }
            
            return _default;
        }

        public ZiPaiCardTheme Default => _default;
    }
}

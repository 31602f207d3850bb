/*
 * Holds the room's shared desk visuals and theme switcher, published through the static Current so
 * other room code, such as RoomThemeSwitcher, can reach them.
 */
using UnityEngine;

namespace Common
{
    public class RoomPublic : MonoBehaviour
    {
        [Header("基础元素")]
        [Components.Attributes.AllowNone]
        public SpriteRenderer ImgDeskLogo;
        public Material ImgDeskBorder, ImgDesk;

        [Header("基础模块")]
        public RoomThemeSwitcher ThemeSwitcher;
        public GameObject NetworkWeakView;

        public static RoomPublic Current { get; private set; }
        void Awake()
        {
            Current = this;
        }
    }
}

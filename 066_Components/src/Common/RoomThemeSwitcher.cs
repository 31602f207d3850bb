/*
 * Chooses a desk color and logo from serialized per-room-type tables, using a bet value to pick a
 * tier, and writes them to the desk objects held by RoomPublic.Current.
 */
using System;
using UnityEngine;

namespace Common
{
    public class RoomThemeSwitcher : MonoBehaviour
    {
        [Serializable]
        public class Theme
        {
            public bool OverrideDeskColor = true;
            public int Limit;
            public Color DeskColor;
            public Sprite DeskLogoSprite;
        }
        [Serializable]
        public class RoomTheme
        {
            public RoomType RoomType;
            public Theme[] Config;
            /// <summary>
            /// Returns Config[0] unless a later entry has a larger Limit not above limit; e.g.
            /// limits 0, 100, 500 with limit 300 give 100, and limit 50 gives 0; equal limits keep
            /// the earlier entry.
            /// </summary>
            public Theme Floor(int limit)
            {
                if (Config == null || Config.Length == 0) return null;
                Theme r = Config[0];
                for (int i = 1; i < Config.Length; i++)
                {
                    if (Config[i].Limit <= limit && r.Limit < Config[i].Limit) r = Config[i];
                }
                return r;
            }
        }

        [SerializeField]
        private RoomTheme[] Configs;

        public void ApplyTheme(RoomType roomType, int bet)
        {
            var rt = getTheme(roomType, bet);
            if (rt != null)
            {
                // This requires RoomPublic.Current to be set and its desk material to be
                // assigned; the desk logo is optional.
                if (rt.OverrideDeskColor) RoomPublic.Current.ImgDesk.color = rt.DeskColor;
                if (RoomPublic.Current.ImgDeskLogo != null) RoomPublic.Current.ImgDeskLogo.sprite = rt.DeskLogoSprite;
            }
        }

        /// <summary>
        /// The first table whose RoomType matches decides; no match gives null, which makes
        /// ApplyTheme change nothing.
        /// </summary>
        private Theme getTheme(RoomType roomType, int bet)
        {
            foreach (RoomTheme rt in Configs)
            {
                if (rt.RoomType == roomType)
                {
                    return rt.Floor(bet);
                }
            }
            return null;
        }
    }
}

/*
 * Extension methods that pick a table layout size: one chooses a default from the device's aspect
 * ratio and platform, the other converts a stored layout size into the local enum.
 */
using Components;
using Components.SystemWrapper;
using Components.ViewPort;
using Nornerio.CoreData.StoredItem.Extends.MahjongLayout;
using UnityEngine;

namespace Mahjong
{
    public static class TileLayoutSizeExt
    {

        public static TileLayoutSize PreferredTileLayoutSize(this DeviceInfo deviceInfo)
        {
            var aspectRatio = deviceInfo.GetAspectRatio();
            TileLayoutSize size;
            // Design ratio gives L on mobile and M elsewhere; Wide gives XL on mobile and M
            // elsewhere; every other ratio gives M.
            if (aspectRatio == AspectRatios.Design)
            {
                size = FeatureConfig.IsMobile ? TileLayoutSize.L : TileLayoutSize.M;
            }
            else
            if (aspectRatio == AspectRatios.Wide) 
            {
                size = FeatureConfig.IsMobile ? TileLayoutSize.XL : TileLayoutSize.M;
            }
            else
            {
                size = TileLayoutSize.M;
            }

            return size;
        }

        /// <summary>
        /// There is no small table size, so None and any unknown value both map to M.
        /// </summary>
        public static TileLayoutSize ToTileLayoutSize(this MahjongLayoutSize mahjongLayoutSize)
        {
            switch (mahjongLayoutSize)
            {
                case MahjongLayoutSize.M:
                    return TileLayoutSize.M;
                case MahjongLayoutSize.L:
                    return TileLayoutSize.L;
                case MahjongLayoutSize.XL:
                    return TileLayoutSize.XL;
                case MahjongLayoutSize.None:
                    return TileLayoutSize.M;
                default:
                    return TileLayoutSize.M;
            }
        }
    }
}

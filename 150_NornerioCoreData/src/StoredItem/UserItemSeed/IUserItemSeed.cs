using Nornerio.CoreData.Pattern;
using Nornerio.CoreData.StoredItem.Extends;
using Nornerio.CoreData.StoredItem.Extends.Authentication;
using Nornerio.CoreData.StoredItem.Extends.Avatar;
using Nornerio.CoreData.StoredItem.Extends.GameAssistant;
using Nornerio.CoreData.StoredItem.Extends.MahjongLayout;
using Nornerio.CoreData.StoredItem.Extends.PokerFaceStyle;
using Nornerio.CoreData.StoredItem.Extends.StoryboardRight;
using System;
namespace Nornerio.CoreData.StoredItem.UserItemSeed
{
    /// <summary>
    ///     用户（成品）装备的虚基类
    /// </summary>
    [IdMapper
    (
        "store/type",
        new object[]
        {   // 通用类型
            StoredItemType.tableTopMat,              typeof(UserSimpleItemSeed),
            StoredItemType.tableTopImg,              typeof(UserSimpleItemSeed),
            StoredItemType.tableEdgeMat,             typeof(UserSimpleItemSeed),
            StoredItemType.tableEdgeImg,             typeof(UserSimpleItemSeed),
            StoredItemType.tableAtmosphere,          typeof(UserSimpleItemSeed),
            StoredItemType.roomTheme,                typeof(UserSimpleItemSeed),
            StoredItemType.roomSkybox,               typeof(UserSimpleItemSeed),
            StoredItemType.countdownTimer,           typeof(UserSimpleItemSeed),
            StoredItemType.chatRight,                typeof(UserSimpleItemSeed),
            StoredItemType.homeCourt,                typeof(UserSimpleItemSeed),
            // 形象类型
            StoredItemType.clothesUpper,             typeof(UserAvatarItemSeed),
            StoredItemType.clothesLower,             typeof(UserAvatarItemSeed),
            StoredItemType.avatarHair,               typeof(UserAvatarItemSeed),
            StoredItemType.avatarFace,               typeof(UserAvatarItemSeed),
            StoredItemType.avatarBodyUpper,          typeof(UserAvatarItemSeed),
            StoredItemType.avatarBodyLower,          typeof(UserAvatarItemSeed),
            StoredItemType.clothesShoes,             typeof(UserAvatarItemSeed),
            StoredItemType.avatarDecoration,         typeof(UserAvatarDecorationItemSeed),
            // 镜头类型
            StoredItemType.camera,                   typeof(UserCameraItemSeed),
            // 游戏角色
            StoredItemType.gameAction,               typeof(UserGameActionItemSeed),
            // 镜头光效
            StoredItemType.halo,                     typeof(UserHaloItemSeed),
            // 玩家称号
            StoredItemType.honor,                    typeof(UserHonorItemSeed),
            // 游戏权益
            StoredItemType.gameRight,                typeof(UserGameRightItemSeed),
            // 声音权益
            StoredItemType.audioRight,               typeof(UserAudioRightItemSeed),
            // 麻将牌面
            StoredItemType.mahjongTheme,             typeof(UserMahjongThemeItemSeed),
            // 三消牌面
            StoredItemType.match3PieceTheme,         typeof(UserMatch3PieceThemeItemSeed),
            // 字牌牌面
            StoredItemType.ziPaiCardTheme,           typeof(UserZiPaiCardThemeItemSeed),
            // 游戏拓展
            StoredItemType.gameAssistant,            typeof(UserGameAssistantItemSeed),
            //提示权限
            StoredItemType.storyboardRight,         typeof(UserStoryboardRightItemSeed),
            //用户二次验证
            StoredItemType.twoFactorAuthentication ,typeof(UserAuthenticationItemSeed),
            //麻将布局
            StoredItemType.mahjongLayout,typeof(UserMahjongLayoutItemSeed),
            // 主持人特效
            StoredItemType.hostEffect,               typeof(UserSimpleItemSeed),
            // 脸型
            StoredItemType.pokerFaceStyle,           typeof(UserPokerFaceStyleItemSeed),
        },
        typeof(UserSimpleItemSeed)
    )]
    public interface IUserItemSeed
    {
        /// <summary> 用户商店商品类型 </summary>
        StoredItemType Type { get; }

        /// <summary> 名称 </summary>
        string Name { get; }

        /// <summary> 唯一标识 </summary>
        string Identity { get; }
    }
}

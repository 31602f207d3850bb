/*
 * Numbers the host group 0 and the four suits 1 to 4, so a default-initialized value of this type
 * is the host group and never a suit.
 */
namespace ChinesePokerAI.SDH
{
    /// <summary>
    /// 花色
    /// </summary>
    public enum TCardHostType
    {
        chtHost = 0x00,                                     //主花色
        chtDiamond = 0x01,                                  //方块花色
        chtClub = 0x02,                                     //梅花花色
        chtHeart = 0x03,                                    //红桃花色
        chtSpade = 0x04,                                    //黑桃花色
    }
}

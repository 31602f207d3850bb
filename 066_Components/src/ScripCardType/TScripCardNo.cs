/*
 * Enum values follow declaration order, and the room parser casts sent numbers straight to this
 * type, so inserting or reordering a member shifts every later card.
 */
namespace ScripCardType
{
    // 字牌牌号: 0 背牌, 1-10 小牌, 11-20 大牌 (see TScripCardConst)
    public enum TScripCardNo
    {
        scBack,
        scXiao_1,
        scXiao_2,
        scXiao_3,
        scXiao_4,
        scXiao_5,
        scXiao_6,
        scXiao_7,
        scXiao_8,
        scXiao_9,
        scXiao_10,
        scDa_1,
        scDa_2,
        scDa_3,
        scDa_4,
        scDa_5,
        scDa_6,
        scDa_7,
        scDa_8,
        scDa_9,
        scDa_10
    };
}

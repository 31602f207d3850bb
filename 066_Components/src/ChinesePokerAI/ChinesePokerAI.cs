/*
 * Card vocabulary for the poker AI: suits, the card identities, bit-flag combination kinds and
 * rank orders for the DDZ and FKSKG games, plus two advisor delegate shapes that take the picked
 * cards and the card just moved. The card enums are plain ints, so code built on them can get a
 * card's rank and suit with arithmetic.
 */
namespace ChinesePokerAI
// Dummy namespace to hide stuff
{
    //--------------------------------- Poker ----------------------------------

    public enum TCardColor
    {
        ccBack,
        ccDiamond,   // 方
        ccClub,      // 梅花
        ccHeart,
        ccSpade,
        ccBlackJoker,// 小
        ccRedJoker,  // 大
        ccSize
    };


    /// <summary>
    /// After crBack = 0, the four suit blocks each hold 13 cards ranked A to K, then come the two
    /// jokers. So crDiamond_A = 14, crHeart_A = 27, crSpade_A = 40 and crRedJoker = 54. Example:
    /// crHeart_5 = 31, and (31 - 1) / 13 = 2 gives the heart block, while (31 - 1) % 13 + 1 = 5
    /// gives the rank.
    /// </summary>
    public enum TCardNo // Card No
    {
        crBack,
        crClub_A,
        crClub_2,
        crClub_3,
        crClub_4,
        crClub_5,
        crClub_6,
        crClub_7,
        crClub_8,
        crClub_9,
        crClub_T,
        crClub_J,
        crClub_Q,
        crClub_K,
        crDiamond_A,
        crDiamond_2,
        crDiamond_3,
        crDiamond_4,
        crDiamond_5,
        crDiamond_6,
        crDiamond_7,
        crDiamond_8,
        crDiamond_9,
        crDiamond_T,
        crDiamond_J,
        crDiamond_Q,
        crDiamond_K,
        crHeart_A,
        crHeart_2,
        crHeart_3,
        crHeart_4,
        crHeart_5,
        crHeart_6,
        crHeart_7,
        crHeart_8,
        crHeart_9,
        crHeart_T,
        crHeart_J,
        crHeart_Q,
        crHeart_K,
        crSpade_A,
        crSpade_2,
        crSpade_3,
        crSpade_4,
        crSpade_5,
        crSpade_6,
        crSpade_7,
        crSpade_8,
        crSpade_9,
        crSpade_T,
        crSpade_J,
        crSpade_Q,
        crSpade_K,
        crBlackJoker,
        crRedJoker
    };


    /// <summary>
    /// Each real kind owns one bit, from 0x1 to 0x8000, so several kinds can be combined in a mask.
    /// cbSize = 16 counts those bits. cbAll = -1 sets every bit, so a mask test against it matches
    /// any kind, while cbUnknown = 0 matches none.
    /// </summary>
    public enum TCardCombination
    // 牌类型定义
    {
        cbUnknown = 0x0,                             // 未知(空)
        // ==============================================================
        cbSingle = 0x1,                              // 单牌
        cbPair = 0x2,                                // 对
        cbTriple = 0x4,                              // 三张
        cbBomb = 0x8,                                // 炸弹
        cbRocket = 0x10,                             // 火箭
        cbStraight = 0x20,                           // 顺子
        cbChopsticks = 0x40,                         // 连对
        cbTriples = 0x80,                            // 飞机
        cbTripleOfSingle = 0x100,                    // 三带一
        cbTripleOfPair = 0x200,                      // 三带两
        cbFourOfTowSingle = 0x400,                   // 四带二单
        cbFourOfTowPair = 0x800,                     // 四带二对
        cbTriplesOfSingle = 0x1000,                  // 飞机带单
        cbTriplesOfPair = 0x2000,                    // 飞机带双
        cbFourOfThree = 0x4000,                      // 四带三
        cbTriplesOfWing = 0x8000,                    // 飞机带翅膀(和四带三的不同之处在于翅膀牌不能是连续的)
        cbAll = -1,
        cbSize = 16
    };


    //--------------------------------- DDZ ----------------------------------

    public enum TUCardNo
    {
        ucError,
        uc3,
        uc4,
        uc5,
        uc6,
        uc7,
        uc8,
        uc9,
        ucT,
        ucJ,
        ucQ,
        ucK,
        ucA,
        uc2,
        ucB,
        ucR,
        ucSize
    }

    //--------------------------------- FKSKG ----------------------------------

    public enum TPDKUCardNo
    {
        ucError,
        uc3,
        uc4,
        uc5,
        uc6,
        uc7,
        uc8,
        uc9,
        ucT,
        ucJ,
        ucQ,
        ucK,
        ucA,
        uc2,
        ucY,
        ucZ,
        ucSingle,
        ucButt,
        ucButt3,            // 3张同点
        ucButt4,            // 4张同点
        ucSeriate,          // 顺子(单3)　
        ucSize
    }


    public delegate AdvisorResult Advisor(TCardNo[] pickedCards, TCardNo movedCard);
    public delegate AdvisorResult NewAdvisor(object[] pickedCards, object movedCard);


}

namespace ChinesePokerAI.SDH
{
    /// <summary>
    /// 牌型类型
    /// </summary>
    public enum TCardCombination
    {
        cbUnknown = 0x00000,
        /// <summary>
        /// Each kind is one distinct bit, so kinds can be OR-ed into a mask; cbAll is -1, which has
        /// every bit set and so matches any mask.
        /// </summary>
        cbSingle = 0x00001,				        //单牌类型
        cbPair = 0x00002,				        //对子类型
        cbTriple = 0x00004,				        //三条类型
        cbBomb = 0x00008,				        //炸弹类型
        cbRocket = 0x00010,				        //火箭
        cbStraight = 0x00020,				    //顺子类型
        cbChopsticks = 0x00040,                 //连对					
        cbTriples = 0x00080,			        // 飞机不带
        cbTripleOfSingle = 0x00100,           //三带一
        cbTripleOfPair = 0x00200,                // 三带二
        cbFourOfTowSingle = 0x0000400,    //四带二
        cbFourOfTowPair = 0x0000800,      //四带两对
        cbTriplesOfSingle = 0x00001000,   //飞机带翅膀(二个翅膀)
        cbTriplesOfPair = 0x00002000,   //飞机(两个翅膀)

        // SDH
        cbAll = -1,
        /// <summary>
        /// This is a count, not a bit: the fourteen bit values from cbSingle to cbTriplesOfPair.
        /// </summary>
        cbSize = 0x000E,                                    //牌型种类
    }
}

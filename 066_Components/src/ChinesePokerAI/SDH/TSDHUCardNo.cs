namespace ChinesePokerAI.SDH
{
    /// <summary>
    /// 主牌
    /// Y为小王
    /// Z为大王
    /// </summary>
    public enum TSDHUCardNo
    {
		ucError = 0x00,
		/// <summary>
		/// Ranks rise from 3 through 2 and then the two jokers, so a larger value is a higher rank;
		/// 0 marks an error.
		/// </summary>
		uc3 = 0x01,										//3
		uc4 = 0x02,										//4
		uc5 = 0x03,										//5
		uc6 = 0x04,										//6
		uc7 = 0x05,										//7
		uc8 = 0x06,										//8
		uc9 = 0x07,										//9
		ucT = 0x08,										//T
		ucJ = 0x09,										//J
		ucQ = 0x0A,										//Q
		ucK = 0x0B,										//K
		ucA = 0x0C,										//A
		uc2 = 0x0D,										//2
		ucY = 0x0E,										//小王
		ucZ = 0x0F,										//大王
		ucSingle = 0x10,								//单牌
		ucButt = 0x11,									//副将
        ucButt3 = 0x12,									//3个副将
        ucButt4 = 0x13,                                 //4个副将
		/// <summary>
		/// ucSize is 20, above the highest value 0x13 (19), so it can size an array indexed by
		/// these values.
		/// </summary>
		ucSize = 20

    }
}

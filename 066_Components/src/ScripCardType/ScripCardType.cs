/*
 * Holds card-layout constants and two helpers that parse integer strings into card number arrays.
 */
using System;
using System.Collections.Generic;

using GameBase;

namespace ScripCardType
{
	//牌的常量
	public class TScripCardConst
	{

        //小牌组中牌的个数
        public static readonly int csHuaCount = 10;
        //扑克牌偏移距离
        public static readonly int csDistance = 40;
        //吃牌类型个数
        public static readonly int csEatTypeEnumCount = 6;
        //吃牌类型树节点数
        public const int csEatTypeTreeCount = 43;
        //背牌索引
        public static readonly int csIndexBack = 0;
        //小牌起始索引
        public static readonly int csXiaoCardIndex = 1;
        //大牌起始索引
        public static readonly int csDaCardIndex = 11;

	};

    //通用工具
	public class TScripCardCommonFunction
	{
		/// <summary>
		/// Converts every item from startIndex to the end, e.g. 5 items from index 2 give 3 cards;
		/// a negative or out-of-range start returns an empty array.
		/// </summary>
		public static TScripCardNo[] StrListToScripCardNos(List<String> strList, int startIndex)
		{
			int count = strList.Count;
			count -= startIndex;
			if (count > 0 && startIndex >= 0)
			{
				TScripCardNo[] outList = new TScripCardNo[count];
				int maxCount = strList.Count;
				for (int i = startIndex; i < maxCount; ++i)
				{
					outList[i - startIndex] = (TScripCardNo)int.Parse(strList[i]);
				}

				return outList;
			}
			
			return new TScripCardNo[0];

		}

        /// <summary>
        /// Null or empty input returns an empty array. StringSplitOptions.None keeps empty
        /// segments, so input such as "1,,2" makes int.Parse throw.
        /// </summary>
        public static TScripCardNo[] StrToScripCardNos(string str, string separator)
        {
            TScripCardNo[] outList = null;
            if (!string.IsNullOrEmpty(str))
            {
                String[] strings = str.Split(new[] { separator }, StringSplitOptions.None);
                int count = strings.Length;
                var cards = new TScripCardNo[count];
                for (int i = 0; i < count; ++i)
                {
                    cards[i] = (TScripCardNo)int.Parse(strings[i]);
                }
                outList = cards;
            }

            return outList ?? new TScripCardNo[0];

        }
	};
}

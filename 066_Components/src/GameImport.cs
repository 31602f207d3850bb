using System.Collections.Generic;
using ChinesePokerAI;
using UnityEngine;
using AppIntegrated;
#if UNITY_EDITOR
using TeleyeCommon;
using ResourceManager.Adapter;

#endif
public class GameImport
{
	public readonly static string csCardsSeparator = ";";
	public readonly static string[] csCardsSeparators = new string[] { csCardsSeparator };
	public static TCardCombination[] csCardCombs = {
		TCardCombination.cbSingle,
		TCardCombination.cbPair,
		TCardCombination.cbTriple,
		TCardCombination.cbBomb,
		TCardCombination.cbStraight,
		TCardCombination.cbChopsticks,
		TCardCombination.cbTriples,
		TCardCombination.cbTripleOfSingle,
		TCardCombination.cbTripleOfPair,
		TCardCombination.cbFourOfThree,
		TCardCombination.cbTriplesOfWing,
		TCardCombination.cbTriplesOfWing,
        TCardCombination.cbFourOfTowSingle
	};

	private static readonly TPDKUCardNo[] cardNoToUCardNo = new TPDKUCardNo[] {
		TPDKUCardNo.ucError,
		TPDKUCardNo.ucA, TPDKUCardNo.uc2, TPDKUCardNo.uc3, TPDKUCardNo.uc4, TPDKUCardNo.uc5, TPDKUCardNo.uc6, TPDKUCardNo.uc7,TPDKUCardNo.uc8, TPDKUCardNo.uc9 , TPDKUCardNo.ucT, TPDKUCardNo.ucJ, TPDKUCardNo.ucQ, TPDKUCardNo.ucK,
		TPDKUCardNo.ucA, TPDKUCardNo.uc2, TPDKUCardNo.uc3, TPDKUCardNo.uc4, TPDKUCardNo.uc5, TPDKUCardNo.uc6, TPDKUCardNo.uc7,TPDKUCardNo.uc8, TPDKUCardNo.uc9 , TPDKUCardNo.ucT, TPDKUCardNo.ucJ, TPDKUCardNo.ucQ, TPDKUCardNo.ucK,
		TPDKUCardNo.ucA, TPDKUCardNo.uc2, TPDKUCardNo.uc3, TPDKUCardNo.uc4, TPDKUCardNo.uc5, TPDKUCardNo.uc6, TPDKUCardNo.uc7,TPDKUCardNo.uc8, TPDKUCardNo.uc9 , TPDKUCardNo.ucT, TPDKUCardNo.ucJ, TPDKUCardNo.ucQ, TPDKUCardNo.ucK,
		TPDKUCardNo.ucA, TPDKUCardNo.uc2, TPDKUCardNo.uc3, TPDKUCardNo.uc4, TPDKUCardNo.uc5, TPDKUCardNo.uc6, TPDKUCardNo.uc7,TPDKUCardNo.uc8, TPDKUCardNo.uc9 , TPDKUCardNo.ucT, TPDKUCardNo.ucJ, TPDKUCardNo.ucQ, TPDKUCardNo.ucK, TPDKUCardNo.ucY,   TPDKUCardNo.ucZ
	};

	public static TCardNo[] stringListToCardNoArray(List<string> strList, int startIdx)
	{
		int len = strList.Count - startIdx;
		if (len > 0 && startIdx >= 0) {
			TCardNo[] cards = new TCardNo[len];
			for (int i = startIdx; i < strList.Count; ++i) {
				cards [i - startIdx] = (TCardNo)int.Parse (strList [i]);
			}
			return cards;
		} else
			return new TCardNo[0];
	}

	public static void appendCardNosToArray(List<string> strList, TCardNo[] cards)
	{
		if (cards != null && strList != null) {
			foreach (TCardNo no in cards) {
				strList.Add (((int)no).ToString ());
			}
		}
	}

	public static TCardNo[] stringToCardNoArray(string str)
	{
		if (str != null && str != "" && str != "0") {
			string[] noStrArray = str.Split (csCardsSeparators, System.StringSplitOptions.None);
			TCardNo[] cards = new TCardNo[noStrArray.Length];
			for (int i = 0; i < noStrArray.Length; ++i) {
				cards [i] = (TCardNo)int.Parse (noStrArray [i]);
			}
			return cards;
		} else
			return new TCardNo[0];
	}

	public static string cardNoArrayToString(TCardNo[] cards)
	{
		string str = "";
		if (cards != null) {
			for (int i = 0; i < cards.Length; ++i) {
				int v = (int)cards [i];
				str += v.ToString ();
				if (i < cards.Length - 1) {
					str += csCardsSeparator;
				}
			}
		}
		return str;
	}

	public static TPDKUCardNo noToUno(TCardNo no)
	{
		return cardNoToUCardNo [(int)no];
	}

	public static List<TPDKUCardNo> strToUCardNoArray(string str)
	{
		if (str == null || str == "") {
			return new List<TPDKUCardNo> ();
		}
		int pos = 0, len = str.Length;
		List<TPDKUCardNo> cards = new List<TPDKUCardNo> ();
		while (pos < len) {
            var firstChar = str[pos];
            pos++;
            if ('S' == firstChar){
                var secondChar = str[pos];
                pos++;
                char thrChar = str[pos];
                pos++;
                TPDKUCardNo i = AiCommon.charToUCardNo(secondChar);
                TPDKUCardNo j = AiCommon.charToUCardNo(thrChar);
                if (j < i) {
                    var tmp = i;
                    i = j;
                    j = tmp;
                }
                for (TPDKUCardNo k = i; k <= j; ++k)
                {
                    cards.Add(k);
                }
			}
			else{
                cards.Add(AiCommon.charToUCardNo(firstChar));
            }
		}
		return cards;
	}

	public static void strToUCardSetArray(string strUCards, List<List<TPDKUCardNo>> validUCards)
	{
		if (strUCards != null && strUCards != "" && strUCards != "0") {
			char[] separators = { '|' };
			string[] ucardSets = strUCards.Split (separators, System.StringSplitOptions.None);
			foreach (string us in ucardSets) {
				validUCards.Add (strToUCardNoArray (us));
			}
		}
	}

	public static TCardCombination stringToCombination(string str)
	{
		int t = int.Parse (str);
		if (t < 0 || t >= csCardCombs.Length) {
			return TCardCombination.cbUnknown;
		} else { 
			return csCardCombs [t];
		}
	}

	public static int combinationToInt(TCardCombination comb)
	{
		int idx = 14;
		for (int i = 0; i < 16; ++i) {            
			int t = 1 << i;            
			if ((int)comb == t) {                
				idx = i;
				break;
			}
		}

		return idx;
	}

	public static int cardTypeIndex(TCardCombination comb)
	{
		int idx = -1;
		for (int i = 0; i < csCardCombs.Length; ++i) {
			if (csCardCombs [i] == comb) {
				idx = i;
				break;
			}
		}

		return idx;
	}

	/// <summary>
	/// 计算玩家的座位类型
	/// 通过传入自己的seatIdx来得到：
	/// seatType = (10000 * playerCount - (seatIdx - selfSeatIdx)) % playerCount
	/// seatIdx越界时返回-1
	/// </summary>
	/// <returns>The seat type by seat idx.</returns>
	/// <param name="seatIdx">Seat idx.</param>
	/// <param name="selfSeatIdx">Self seat idx.</param>
	public static GameBase.TSeatType getSeatTypeBySeatIdx(int seatIdx, int selfSeatIdx)
	{
        int playerCount = GameBase.TOnlineGameInfos.instance().minPlayerCount;
		if (seatIdx < 0 || seatIdx >= playerCount) {
			return (GameBase.TSeatType)(-1);
		}

		return (GameBase.TSeatType)((10000 * playerCount - (seatIdx - selfSeatIdx)) % playerCount);
	}

	/// <summary>
	/// Gets the map seat index. 根据座位类型获取ui的座位下标
	/// selfSeatIdx:自己实际座位下标
	/// </summary>
	/// <returns>The map seat index.</returns>
	/// <param name="selfSeatIdx">seatIdx.</param>
	/// <param name="st">seatType.</param>
	public static int getMapSeatIdx(int selfSeatIdx, GameBase.TSeatType st)
	{
		var playerCount = GameBase.TOnlineGameInfos.instance().minPlayerCount;
		for (int i = 0; i < playerCount; ++i) {
			if (getSeatTypeBySeatIdx (i, selfSeatIdx) == st) {
				return i;
			}

		}

		return -1;
	}

	/// <summary>
	/// Strs the data to vector3.
	/// # 20160403 配置表中位置配置支持负数
	/// # 20160330 配置表中位置配置支持“5.5”之类的简短配置
	/// </summary>
	/// <returns>The data to vector3.</returns>
	/// <param name="strData">位置数据.</param>
	/// <param name="separators">数据分隔符.</param>
	public static Vector3 strDataToVector3(string strData, char[] separators)
	{
		Vector3 v3 = Vector3.zero;
		if (!string.IsNullOrEmpty(strData) && separators != null) {
			string[] posData = strData.Split (separators);
			if (posData != null) {					
				for (int i = 0; i < posData.Length && i < 3; ++i) {
					float newVal;
					if (float.TryParse (posData [i].Trim(), out newVal)) {
						v3 [i] = newVal;
					}
				}
			}
		}

		return v3;
	}
}

/*
 * Static helpers for a card-game AI. They map physical card numbers to ranks through lookup tables
 * and count cards per rank into byte histograms. They classify a set of cards as a combination
 * type with a main rank, decide whether one play can follow another, and list every play a hand
 * can make. Most analysis works on the rank histogram from counTPDKUCardNos, indexed directly by
 * rank value, so rank values also serve as array indices. The enumeration searches share one
 * histogram; findStraightOfType changes it temporarily and restores it, so callers see it
 * unchanged.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace ChinesePokerAI
{
    class AiCommon
    {
        /// <summary>
        /// Indexed by the physical card number. Each of the four suit blocks maps to the same
        /// thirteen ranks, so cards of different suits become equal after lookup. Any card number
        /// outside 0–54 throws IndexOutOfRangeException wherever this table is indexed.
        /// </summary>
        public static readonly TPDKUCardNo[] cardNoToUCardNo = new TPDKUCardNo[]
            {
                TPDKUCardNo.ucError,                                                                    /*错误牌 and 值=0*/

                TPDKUCardNo.ucA, TPDKUCardNo.uc2, TPDKUCardNo.uc3, TPDKUCardNo.uc4, TPDKUCardNo.uc5,    
                TPDKUCardNo.uc6, TPDKUCardNo.uc7, TPDKUCardNo.uc8, TPDKUCardNo.uc9, TPDKUCardNo.ucT,    
                TPDKUCardNo.ucJ, TPDKUCardNo.ucQ, TPDKUCardNo.ucK,										/*方块 and 值=1-13*/

                TPDKUCardNo.ucA, TPDKUCardNo.uc2, TPDKUCardNo.uc3, TPDKUCardNo.uc4, TPDKUCardNo.uc5,
                TPDKUCardNo.uc6, TPDKUCardNo.uc7, TPDKUCardNo.uc8, TPDKUCardNo.uc9, TPDKUCardNo.ucT,
                TPDKUCardNo.ucJ, TPDKUCardNo.ucQ, TPDKUCardNo.ucK,										/*梅花 and 值=14-26*/

                TPDKUCardNo.ucA, TPDKUCardNo.uc2, TPDKUCardNo.uc3, TPDKUCardNo.uc4, TPDKUCardNo.uc5,
                TPDKUCardNo.uc6, TPDKUCardNo.uc7, TPDKUCardNo.uc8, TPDKUCardNo.uc9, TPDKUCardNo.ucT,
                TPDKUCardNo.ucJ, TPDKUCardNo.ucQ, TPDKUCardNo.ucK,										/*黑桃 and 值=27-39*/

                TPDKUCardNo.ucA, TPDKUCardNo.uc2, TPDKUCardNo.uc3, TPDKUCardNo.uc4, TPDKUCardNo.uc5,
                TPDKUCardNo.uc6, TPDKUCardNo.uc7, TPDKUCardNo.uc8, TPDKUCardNo.uc9, TPDKUCardNo.ucT,
                TPDKUCardNo.ucJ, TPDKUCardNo.ucQ, TPDKUCardNo.ucK,										/*红桃 and 值=40-52*/

                TPDKUCardNo.ucY, TPDKUCardNo.ucZ,										                /*小鬼, 大鬼 and 值=53-54*/
        };

        /// <summary>
        /// Indexed by a rank's integer value: '3' is at index 1 and 'A' at 12, followed by '2' at
        /// 13 and the jokers 'Y' and 'Z' at 14 and 15. The searches below use the same indices:
        /// runs stop at index 12 and rockets read indices 14 and 15.
        /// </summary>
        public static readonly char[] ucardNoToChar = new char[]
            {
                '*', '3', '4', '5', '6', '7', '8', '9', 'T', 'J', 'Q', 'K', 'A', '2', 'Y', 'Z',
                'B', 'C', 'D', 'E'
            };

        /// <summary>
        /// Joins the elements as "[a,b,c]" using each element's string conversion; an empty list
        /// gives "[]".
        /// </summary>
        public static string  arrayToString<T>(IList<T> array)
        {
            string s = "[";
            int len = array.Count;
            for (int i = 0; i < len; i++)
            {
                // Concatenating with "" turns a null element into an empty entry rather than
                // throwing.
                s += "" + array[i];
                if (i + 1 < len)
                    s += ",";
            }
            s += "]";
            return s;
        }
        	
                    /// <summary>
                    /// 把一个字符转换为牌数字
                    /// </summary>
        public static TPDKUCardNo charToUCardNo(char ucardChar)
        {
            // Any character not listed, including lowercase letters and '*', yields ucError, so
            // toUCardNos(string) never throws on unknown text but returns error ranks.
            switch (ucardChar)
            {
                case '3': return TPDKUCardNo.uc3;
                case '4': return TPDKUCardNo.uc4;
                case '5': return TPDKUCardNo.uc5;
                case '6': return TPDKUCardNo.uc6;
                case '7': return TPDKUCardNo.uc7;
                case '8': return TPDKUCardNo.uc8;
                case '9': return TPDKUCardNo.uc9;
                case 'T': return TPDKUCardNo.ucT;
                case 'J': return TPDKUCardNo.ucJ;
                case 'Q': return TPDKUCardNo.ucQ;
                case 'K': return TPDKUCardNo.ucK;
                case 'A': return TPDKUCardNo.ucA;
                case '2': return TPDKUCardNo.uc2;
                case 'Y': return TPDKUCardNo.ucY;
                case 'Z': return TPDKUCardNo.ucZ;
                case 'B': return TPDKUCardNo.ucSingle;
                case 'C': return TPDKUCardNo.ucButt;
                case 'D': return TPDKUCardNo.ucButt3;
                case 'E': return TPDKUCardNo.ucButt4;
                case 'S': return TPDKUCardNo.ucSeriate;
                default: return TPDKUCardNo.ucError;
            }
        }
        /// <summary>
        /// 通过随机一次交换，打乱处理列表生成的序列
        /// </summary>
        public static void shuffleOnce<T>(IList<T> array, System.Random rnd)
        {
            // In-place Fisher–Yates shuffle: each position from the front swaps with a random
            // position in [i, len), because Random.Next excludes its upper bound. Lists of zero or
            // one element are left unchanged.
            int len = array.Count;
            for (int i = 0; i < len-1; i++)
            {
                // p may equal i, which leaves that element in place; the last index needs no step
                // because only one candidate remains.
                int p = rnd.Next(i, len);
                T handCard = array[i];
                array[i] = array[p];
                array[p] = handCard;
            }
        }
        /// <summary>
        /// 把卡牌数组排序
        /// </summary>
        public static void sortCards(List<TCardNo> cards)
        {
            // TCardNoComparer orders by rank descending, then by card number descending. It never
            // returns 0 for two distinct card numbers, so the unstable List.Sort still gives one
            // fixed order.
            cards.Sort(new TCardNoComparer());
        }

        /// <summary>
        /// 指定的Card对象列表对象查找指定的Card对象
        /// </summary>
        public static int indexOf(TCardNo[] cards, TCardNo card)
        {
            // Linear search on exact card numbers; returns the first matching index or -1.
            for (int i = 0; i < cards.Length; i++)
            {
                if (cards[i] == card)
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// 指定的Card对象列表对象查找指定的Card对象
        /// </summary>
        public static int indexOf(TCardNo[] cards, TPDKUCardNo card)
        {
            // Compares ranks, not card numbers, so it returns the first card of the requested rank
            // in any suit; toCardNosWithTempCards relies on this to draw any card of a rank.
            for (int i = 0; i < cards.Length; i++)
            {
                if (cardNoToUCardNo[(int)cards[i]] == card)
                {
                    return i;
                }
            }
            return -1;
        }
        /// <summary>
        /// 指定的Card对象列表对象查找指定的Card对象
        /// </summary>
        public static int indexOf(TPDKUCardNo[] cards, TPDKUCardNo card)
        {
            for (int i = 0; i < cards.Length; i++)
            {
                if (cards[i] == card)
                {
                    return i;
                }
            }
            return -1;
        }
        /// <summary>
        /// 把抓取牌数组转换为UCard数组
        /// </summary>
        public static void toUCardNos(TCardNo[] cradNos, TPDKUCardNo[] ucardNos)
        {
            // ucardNos must be at least as long as cradNos; entries past that length are not
            // touched.
            int count = cradNos.Length;
            for (int i = 0; i < count; i++)
            {
                ucardNos[i] = cardNoToUCardNo[(int)cradNos[i]];
            }
        }
        /// <summary>
        /// 查询cardNo对应的ucardNo
        /// </summary>
        public static TPDKUCardNo cardNoToUno(TCardNo no)
        {
            return cardNoToUCardNo[(int)no];
        }
        /// <summary>
        /// 把抓取牌数组转换为UCard数组，并返回
        /// </summary>
        public static TPDKUCardNo[] toUCardNos(TCardNo[] cradNos)
        {
            TPDKUCardNo[] ucardNos = new TPDKUCardNo[cradNos.Length];
            toUCardNos(cradNos, ucardNos);
            return ucardNos;
        }
        /// <summary>
        /// 把抓取牌数组转换为CardNo数组
        /// </summary>
        public static TCardNo[] toCardNos(TPDKUCardNo[] ucards, TCardNo[] fromHandCards)
        {
            // The clone is the scratch copy that toCardNosWithTempCards overwrites, so the
            // caller's hand array stays unchanged.
            return toCardNosWithTempCards(ucards, (TCardNo[])fromHandCards.Clone());
        }
        /// <summary>
        /// 已知一张牌模式在手牌中选几张牌组成这个牌
        /// </summary>
        /// <param name="formHandCards">从这个牌中挑选出进出牌</param>
        /// <param name="selectedCards">已知已选进出牌张</param>
        /// <returns>返回挑选牌模式中的一个</returns>
        public static TCardNo[] PickCardNosByUnoPlan(TPDKUCardNo[] matchPlan,TCardNo[] fromHandCards ,TCardNo[] selectedCards)
        {
            // Works on a reversed copy of the hand with the selected cards removed, so free cards
            // are searched from the end of the original hand first. Each plan entry is filled from
            // selectedCards before the free cards are used. An entry that finds nothing adds
            // nothing, so the result can be shorter than matchPlan.
            List<TCardNo> handCards=fromHandCards.ToList<TCardNo>();
            handCards.Reverse();
            AiCommon.delHandCards(handCards, selectedCards);

            // Marks selected cards that have already filled an entry, so one selected card serves
            // at most one plan entry.
            bool[] chosedCradNo = new bool[selectedCards.Length];

            List<TCardNo> rt=new List<TCardNo>();
            for(int i=0;i<matchPlan.Length;i++)
            {
                bool find=false;
                TPDKUCardNo ucno = matchPlan[i];
                for (int j = 0; j < selectedCards.Length; j++)
                { 
                   //判断已选牌中是否有满足的
                    if (TCardsMatch.noMatchUno(selectedCards[j], ucno) && !chosedCradNo[j])
                    {
                        rt.Add(selectedCards[j]);
                        chosedCradNo[j] = true;
                        find = true;
                        break;
                    }
                }
                //门牌还是自由手牌中挑选。即：如果在已选牌中挑选不到合适牌，则判断是否为门牌，如果不是在自由手牌中挑选
                if(!find)
                {
                       // Values up to ucZ are treated as a single rank and take one matching free
                       // card; larger values are group codes, handled in the else branch.
                       if(  (int)ucno<=(int)TPDKUCardNo.ucZ)
                       {
                        for (int j = 0; j < handCards.Count; j++)
                        {
                            //匹配是否在列表中存在
                            if (TCardsMatch.noMatchUno(handCards[j], ucno) && !rt.Contains(handCards[j]))
                            {
                                // The !rt.Contains check keeps a card from entering the result
                                // twice.
                                rt.Add(handCards[j]);
                                 //选择完成马上删除，交由下一张牌选择
                                handCards.RemoveAt(j);
                                // Removing the card and then breaking at once keeps index j valid
                                // and hands the remaining cards to the next plan entry.
                                break;
                            }
                        }
                       }
                       else {
                           //判断牌型的规则是，只要为自由牌全部都选上，这样也符合牌型。
                           int cardsCount = TCardsMatch.getCardCount(ucno);

                           // A group code is satisfied only when exactly as many free cards remain
                           // as TCardsMatch.getCardCount reports for it; all of them are then
                           // taken. Otherwise nothing is added for this entry.
                           if (cardsCount == handCards.Count)
                           {
                               // For ucButt the first two remaining free cards must also share a
                               // rank. The test reads handCards[1], so at least two free cards
                               // must remain when it runs.
                               if ((ucno != TPDKUCardNo.ucButt) || (cardNoToUno(handCards[0]) == cardNoToUno(handCards[1])))
                               {
                                   rt.AddRange(handCards.Take(cardsCount));
                                   //清空当前牌内容。
                                   handCards.Clear();
                               }
                           }
                       }
                }
            }
            // The result lists the cards in matchPlan order.
            return rt.ToArray();
        }
        /// <summary>
        /// 把抓取牌数组转换为CardNo数组, tempFromHandCards由本方法破坏重新赋值
        /// </summary>
        public static TCardNo[] toCardNosWithTempCards(TPDKUCardNo[] ucards, TCardNo[] tempFromHandCards)
        {
            // For each requested rank, takes the first card of that rank still in the scratch
            // array and overwrites its slot with crBack. Because of this a repeated rank draws
            // different cards: ranks [A, A] from cards [1, 14, 5] take card 1, then card 14.
            // Returns null as soon as a rank has no card left; the scratch array is then left
            // partly overwritten.
            TCardNo[] handCards = new TCardNo[ucards.Length];
            for (int i = 0; i < handCards.Length; i++)
            {
                int pos = indexOf(tempFromHandCards, ucards[i]);
                if (pos >= 0)
                {
                    handCards[i] = tempFromHandCards[pos];
                    tempFromHandCards[pos] = TCardNo.crBack;
                }
                else
                {
                    return null;
                }
            }
            return handCards;
        }
        /// <summary>
        /// 统计输入TCardNo牌数组的UCardNo对应牌数
        /// </summary>
        public static void counTPDKUCardNos(TPDKUCardNo[] ucZadNos, byte[] ucardNoCounts, bool isInitCounts)
        {
            // counts is indexed by rank value and must be long enough for every rank present. With
            // isInitCounts false the new counts are added to the existing ones, so several card
            // sets can be summed into one histogram.
            int count;
            if (isInitCounts)
            {
                int len = ucardNoCounts.Length;
                for (int i = 0; i < len; i++)
                {
                    ucardNoCounts[i] = 0;
                }
            }
            count = ucZadNos.Length;
            for (int i = 0; i < count; i++)
            {
                ucardNoCounts[(int)ucZadNos[i]]++;
            }
        }
        /// <summary>
        /// 统计输入TCardNo牌数组的UCardNo对应牌数
        /// </summary>
        public static void counTPDKUCardNos(IList<TCardNo> cradNos, byte[] ucardNoCounts, bool isInitCounts)
        {
            // Same as the rank overload, but each card is first converted to its rank through
            // cardNoToUCardNo.
            int count;
            if (isInitCounts)
            {
                int len = ucardNoCounts.Length;
                for (int i = 0; i < len; i++)
                {
                    ucardNoCounts[i] = 0;
                }
            }
            count = cradNos.Count;
            for (int i = 0; i < count; i++)
            {
                ucardNoCounts[(int)cardNoToUCardNo[(int)cradNos[i]]]++;
            }
        }
        /// <summary>
        /// 统计输入TCardNo牌数组的UCardNo对应牌数，并返回统计后的数组
        /// </summary>
        public static byte[] counTPDKUCardNos(TPDKUCardNo[] ucZadNos)
        {
            // A new array already starts zeroed, which is why no initialising pass is requested.
            byte[] ucardNoCounts = new byte[21];
            counTPDKUCardNos(ucZadNos, ucardNoCounts, false);
            return ucardNoCounts;
        }
        /// <summary>
        /// 统计输入TCardNo牌数组的UCardNo对应牌数，并返回统计后的数组
        /// </summary>
        public static byte[] counTPDKUCardNos(TCardNo[] cradNos)
        {
            return counTPDKUCardNos(toUCardNos(cradNos));
        }
        /// <summary>
        /// 把牌数字转换为文本信息，字符串格式"AAA22Z"
        /// 可以显示为牌面名称
        /// </summary>
        public static string toString(TPDKUCardNo[] ucardNos)
        {
            // Each rank indexes ucardNoToChar; for example, [ucA, ucA, uc2] gives "AA2".
            int count = ucardNos.Length;
            char[] cardChars = new char[count];
            for (int i = 0; i < count; i++)
            {
                cardChars[i] = ucardNoToChar[(int)ucardNos[i]];
            }
            return new string(cardChars);
        }
        /// <summary>
        /// 把牌数字转换为文本信息，字符串格式"AAA22Z"
        /// 可以显示为牌面名称
        /// </summary>
        public static string toString(TCardNo[] cardNos)
        {
            return toString(toUCardNos(cardNos));
        }

        /// <summary>
        /// 把文本信息转换为数字牌列表，字符串格式"AAA22Z"
        /// 可以显示为牌面名称
        /// </summary>
        public static TPDKUCardNo[] toUCardNos(String ucardChars)
        {
            // Reads back text in toString's format; any character charToUCardNo does not know
            // becomes ucError.
            TPDKUCardNo[] cradNos = new TPDKUCardNo[ucardChars.Length];
            for (int i = 0; i < ucardChars.Length; i++)
            {
                cradNos[i] = charToUCardNo(ucardChars[i]);
            }
            return cradNos;
        }
        /// <summary>
        /// 删除手牌数组中所有的删除牌数组
        /// </summary>
        public static bool delHandCards(List<TCardNo> handCards, TCardNo[] delCards)
        {
            // Works in two passes. First, each delete card replaces the first matching hand entry
            // with crBack, so a repeated delete card removes further copies. Then the surviving
            // entries are moved to the front in their original order and the tail is cut off.
            // Example: hand [5, 9, 12], delete [9] → [5, crBack, 12] → [5, 12].
            int delCardCount = delCards.Length;
            for (int i = 0; i < delCardCount; i++)
            {
                int j = handCards.IndexOf(delCards[i]);
                if (j >= 0)
                {
                    handCards[j] = TCardNo.crBack;
                }
            }
            int count = handCards.Count;

            int npos = 0;
            for (int i = 0; i < count; i++)
            {
                // The compaction drops every crBack entry, including any that were already in the
                // list before the call.
                if (handCards[i] != TCardNo.crBack)
                {
                    handCards[npos++] = handCards[i];
                }
            }
            int oldCount = npos;
            handCards.RemoveRange(oldCount, count - oldCount);
            // True only when the list shrank by exactly delCards.Length; in the example above, 2
            // == 3 − 1.
            return (oldCount == (count - delCardCount));
        }
        /// <summary>
        /// 获取出牌信息
        /// </summary>
        public static void getCardsInfo(TCardNo[] cards, out TCardCombination type, out TPDKUCardNo mainUCard)
        {
            // Builds the rank histogram and passes it, with the card count, to the private
            // classifier.
            int count = cards.Length;
            getCardsInfo(counTPDKUCardNos(toUCardNos(cards)), count, out type, out mainUCard);
        }

        public static bool isCanFollow(TCardCombination lastPlayCardsType, TPDKUCardNo lastPlayCardsMainUCard, int lastPlayCardsCount,
            TCardCombination followType, TPDKUCardNo mainUCard, int cardsCount, byte[] try_counts,
            out TCardCombination out_try_type, out TPDKUCardNo out_try_mainUCard)
        {
            // The out values default to the follower's own type and main rank; only the try_counts
            // branch changes them to the previous type.
            out_try_type = followType;
            out_try_mainUCard = mainUCard;
            // A bomb or rocket beats any play that is neither, whatever its size. Against a bomb
            // or rocket it needs a higher main rank, because && binds tighter than ||. Example: a
            // bomb of 5s on a straight → true; a bomb of 5s on a bomb of 9s → false.
            if ((followType == TCardCombination.cbBomb) || (followType == TCardCombination.cbRocket))
            {
                return (lastPlayCardsType != TCardCombination.cbBomb)
                    && (lastPlayCardsType != TCardCombination.cbRocket)
                    || (mainUCard > lastPlayCardsMainUCard);
            }
            else if (lastPlayCardsCount != cardsCount)
            {
                // Apart from bombs and rockets, a follow must have the same number of cards.
                return false;
            }
            else if (followType == lastPlayCardsType)
            {
                // With the same type and size, only a strictly higher main rank wins; an equal
                // rank cannot follow.
                return mainUCard > lastPlayCardsMainUCard;
            }
            else if (try_counts != null)
            {
                // Cards can pass several type tests, and getCardsInfo reports only the first one
                // in bit order. So the histogram is tested again as the previous play's type, and
                // if it fits, the main rank from that test is compared.
                if (matchCardsInfo(lastPlayCardsType, try_counts, cardsCount, out out_try_mainUCard))
                {
                    out_try_type = lastPlayCardsType;
                    return out_try_mainUCard > lastPlayCardsMainUCard;
                }
                else
                {
                    out_try_type = followType;
                    out_try_mainUCard = mainUCard;
                    return false;
                }
            }
            else
            {
                // With no histogram there is nothing to test again, so a different type never
                // follows.
                return false;
            }
        }


        public static bool isCanFollow(TCardCombination lastPlayCardsType, TPDKUCardNo lastPlayCardsMainUCard, int lastPlayCardsCount,
            TCardCombination followType, TPDKUCardNo mainUCard, int cardsCount)
        {
            // Passes no histogram, so a different type is rejected; followType and mainUCard are
            // reused as throwaway out targets.
            return isCanFollow(lastPlayCardsType, lastPlayCardsMainUCard, lastPlayCardsCount,
                followType, mainUCard, cardsCount, null, out followType, out mainUCard);
        }

        /// <summary>
        /// 判断是否能出牌
        /// </summary>
        public static bool isCanFollow(TCardCombination lastPlayCardsType, TPDKUCardNo lastPlayCardsMainUCard, int lastPlayCardsCount
            , TCardNo[] cards, out TCardCombination type, out TPDKUCardNo mainUCard)
        {
            // Classifies the cards, then passes the same histogram so the follow test can retry
            // them as the previous type. The out values describe the type the cards were finally
            // judged as.
            int count = cards.Length;
            byte[] counts = counTPDKUCardNos(toUCardNos(cards));

            getCardsInfo(counts, count, out type, out mainUCard);
            return isCanFollow(lastPlayCardsType, lastPlayCardsMainUCard, lastPlayCardsCount,
                type, mainUCard, count, counts, out type, out mainUCard);
        }


        /// <summary>
        /// 获取出牌信息
        /// </summary>
        static private void getCardsInfo(byte[] counts, int count, out TCardCombination type, out TPDKUCardNo mainUCard)
        {
            // Tries the 16 single-bit flags from 1<<0 upward and stops at the first whose test
            // passes. When cards satisfy several tests (four equal cards pass both the four-card
            // test and the three-plus-one test), the lower bit decides. No match gives cbUnknown
            // with ucError.
            for (int i = 0; i < 16; i++)
            {
                TCardCombination t = (TCardCombination)(1 << i);
                if (matchCardsInfo(t, counts, count, out mainUCard))
                {
                    type = t;
                    return;
                }
            }
            type = TCardCombination.cbUnknown;
            mainUCard = TPDKUCardNo.ucError;
        }

        #region 牌信息验证

        static private bool matchCardsInfo(TCardCombination testType, byte[] counts, int count, out TPDKUCardNo mainUCard)
        {
            // Set first so that every false return still leaves a defined out value.
            mainUCard = TPDKUCardNo.ucError;
            switch (testType)
            {
                // Fixed-size groups use a run length of 1, which finds the highest rank holding at
                // least the group size. With the card count fixed, this means exactly that group.
                case TCardCombination.cbSingle: return count == 1 && isHaveStraight(counts, 1, 1, out mainUCard);
                case TCardCombination.cbPair: return count == 2 && isHaveStraight(counts, 2, 1, out mainUCard);
                case TCardCombination.cbTriple: return count == 3 && isHaveStraight(counts, 3, 1, out mainUCard);
                case TCardCombination.cbBomb: return count == 4 && isHaveStraight(counts, 4, 1, out mainUCard);

                // Needs exactly the two jokers at indices 14 and 15. mainUCard is set to ucZ
                // before the test, so it is ucZ even when the test fails.
                case TCardCombination.cbRocket: mainUCard = TPDKUCardNo.ucZ; return count == 2 && counts[14] == 1 && counts[15] == 1;
                // n cards need n consecutive present ranks between indices 1 and 12; with the
                // total fixed at n, each rank appears once. Example: 3-4-5-6-7 has counts of 1 at
                // indices 1–5 and gives main index 5, the 7.
                case TCardCombination.cbStraight: return count >= 5 && isHaveStraight(counts, 1, count, out mainUCard);
                // Pairs runs: 4, 6, 8… cards forming count/2 consecutive pairs; 334455 is three
                // pairs with main rank 5.
                case TCardCombination.cbChopsticks: return count >= 4 && (count % 2 == 0) && isHaveStraight(counts, 2, count / 2, out mainUCard);
                case TCardCombination.cbTriples: return count >= 6 && (count % 3 == 0) && isHaveStraight(counts, 3, count / 3, out mainUCard);

                // Four cards in which some rank appears at least three times; the main rank is
                // that triple's rank.
                case TCardCombination.cbTripleOfSingle: return count == 4 && isHaveStraight(counts, 3, 1, out mainUCard);
                // isHaveStraightOf also checks that the pair exists, not just the triple.
                case TCardCombination.cbTripleOfPair: return count == 5 && isHaveStraightOf(counts, 3, 1, 2, 1, out mainUCard);
                // Six cards containing a four of a kind; the other two cards are implied only by
                // the total.
                case TCardCombination.cbFourOfTowSingle: return count == 6 && isHaveStraight(counts, 4, 1, out mainUCard);
                // Eight cards: a four plus two further pairs, counted by isHaveStraightOf.
                case TCardCombination.cbFourOfTowPair: return count == 8 && isHaveStraightOf(counts, 4, 1, 2, 2, out mainUCard);

                // count/4 consecutive triples; the single cards are implied only by the total.
                case TCardCombination.cbTriplesOfSingle: return count >= 8 && (count % 4 == 0) && isHaveStraight(counts, 3, count / 4, out mainUCard);
                // count/5 consecutive triples and the same number of pairs.
                case TCardCombination.cbTriplesOfPair: return count >= 10 && (count % 5 == 0) && isHaveStraightOf(counts, 3, count / 5, 2, 1, out mainUCard);
                default: return false;
            }
        }

        /// <summary>
        /// 判断牌是否为飞机带几个单或几个对
        /// </summary>
        static private bool isHaveStraightOf(byte[] counts, int minRepeatCount, int minStraightLength, int ofMinRepeatCount, int ofCount, out TPDKUCardNo mainUCard)
        {
            // ofCount becomes the total number of attached groups, one set per group in the run.
            // All removals below act on a clone, so the classifier's histogram is left unchanged.
            ofCount *= minStraightLength;
            mainUCard = TPDKUCardNo.ucError;
            byte[] new_counts = (byte[])counts.Clone();

            // For triples with pairs, a four counts as two pairs. While at least two pairs are
            // still needed, the highest four is zeroed and two pairs are struck off. This runs
            // before the triple search.
            if (minRepeatCount == 3 && ofMinRepeatCount == 2)
            {
                TPDKUCardNo _ucard;
                while (ofCount >= 2 && isHaveStraight(new_counts, 4, 1, out _ucard))
                {
                    new_counts[(int)_ucard] = 0;
                    ofCount -= 2;
                }
            }

            TPDKUCardNo tripleUCard;
            // Removes the main run from the copy (isDelMatched true), so its cards cannot also
            // count as attachments.
            if (!isHaveStraight(new_counts, minRepeatCount, minStraightLength, true, out tripleUCard))
            {
                return false;
            }

            TPDKUCardNo ofUCard;
            // Each attachment removes one rank group of at least ofMinRepeatCount cards from the
            // copy, and any missing one fails the test. Example: 33344 → the triple of 3 is
            // removed, the pair of 4 is found, and the main rank is 3.
            for (int i = 0; i < ofCount; i++)
            {
                if (!isHaveStraight(new_counts, ofMinRepeatCount, 1, true, out ofUCard))
                {
                    return false;
                }
            }
            mainUCard = tripleUCard; return true;
        }

        /// <summary>
        /// 判断牌是否为顺子或连对或连三张
        /// </summary>
        static private bool isHaveStraight(byte[] counts, int minRepeatCount, int minStraightLength, out TPDKUCardNo mainUCard)
        {
            return isHaveStraight(counts, minRepeatCount, minStraightLength, false, out mainUCard);
        }
        /// <summary>
        /// 判断牌是否为顺子或连对或连三张
        /// </summary>
        static private bool isHaveStraight(byte[] counts, int minRepeatCount, int minStraightLength, bool isDelMatched, out TPDKUCardNo mainUCard)
        {
            // Run length 1: takes the highest rank with enough cards. With isDelMatched the group
            // is subtracted from counts in place.
            if (minStraightLength == 1)
            {
                //避免单牌出现2被匹配成3，选择时从大到小查找
                for (int i = counts.Length - 1; i >= 0; i--)
                {
                    if (counts[i] >= minRepeatCount)
                    {
                        if (isDelMatched)
                        {
                            counts[i] -= (byte)minRepeatCount;
                        }
                        mainUCard = (TPDKUCardNo)i;
                        return true;
                    }
                }
                mainUCard = TPDKUCardNo.ucError;
                return false;
            }
            else
            {
                // Scans indices 1–12 only, so '2' and the jokers never join a run. The first
                // maximal run, lowest first, that reaches minStraightLength is taken.
                for (int i = 1; i <= 12; i++)
                {
                    if (counts[i] < minRepeatCount)
                    {
                        continue;
                    }
                    //多牌出现4连。选择时从小到达查找
                    int start = i;
                    i++;
                    while (i <= 12 && counts[i] >= minRepeatCount)
                    {
                        i++;
                    }
                    // The main rank is the top of the whole maximal run, even when the run is
                    // longer than needed. Only the top minStraightLength ranks are subtracted.
                    // Example: triples at indices 1, 2 and 3 with length 2 → main index 3, and
                    // indices 2 and 3 each lose 3.
                    if (i - start >= minStraightLength)
                    {
                        mainUCard = (TPDKUCardNo)(i - 1);
                        if (isDelMatched)
                        {
                            for (int j = 0; j < minStraightLength; j++)
                            {
                                counts[j + i - minStraightLength] -= (byte)minRepeatCount;
                            }
                        }
                        return true;
                    }
                }
                mainUCard = TPDKUCardNo.ucError;
                return false;
            }
        }
        #endregion  // 牌信息验证

        #region AI算法相关
        /// <summary>
        /// 查找出所有的可以出牌的牌类型
        /// </summary>
        public static List<TUCardsInfo> getAllCanPlayCards(TCardNo[] handCards)
        {
            // -1 has every bit set, so every combination type is allowed.
            return getAllCanPlayCards(handCards, -1);
        }

        /// <summary>
        /// 查找出所有的可以出牌的牌类型
        /// </summary>
        public static List<TUCardsInfo> getAllCanFollowPlayCards(TCardCombination lastPlayCardsType, TPDKUCardNo lastPlayCardsMainUCard, int lastPlayCardsCount
            , TCardNo[] handCards)
        {
            // -1 has every bit set, so every combination type is allowed.
            return getAllCanFollowPlayCards(lastPlayCardsType, lastPlayCardsMainUCard, lastPlayCardsCount, handCards, -1);
        }

        /// <summary>
        /// 查找出所有的可以出牌的牌类型
        /// </summary>
        public static List<TUCardsInfo> getAllCanPlayCards(TCardNo[] handCards, int allowedCombinationSet)
        {
            // One histogram is shared by all the per-type searches, which append to resultList in
            // flag bit order.
            TPDKUCardNo[] ucardNos = toUCardNos(handCards);
            byte[] counts = counTPDKUCardNos(ucardNos);
            int count = ucardNos.Length;

            List<TUCardsInfo> resultList = new List<TUCardsInfo>();
            for (int i = 0; i < 16; i++)
            {
                TCardCombination t = (TCardCombination)(1 << i);
                if (((int)t & allowedCombinationSet) != 0)
                {
                    getCanPlayCardsByType(t, counts, count, resultList);
                }
            }
            return resultList;
        }

        /// <summary>
        /// 查找出所有的可以出牌的牌类型
        /// </summary>
        public static List<TUCardsInfo> getAllCanFollowPlayCards(TCardCombination lastPlayCardsType, TPDKUCardNo lastPlayCardsMainUCard, int lastPlayCardsCount
            , TCardNo[] handCards, int allowedCombinationSet)
        {
            // Same-type candidates come first, bounded below by the previous main rank and
            // filtered to the previous card count.
            TPDKUCardNo[] ucardNos = toUCardNos(handCards);
            byte[] counts = counTPDKUCardNos(ucardNos);
            int count = ucardNos.Length;

            List<TUCardsInfo> resultList = new List<TUCardsInfo>();
            //优先查找同类型牌
            if (((int)lastPlayCardsType & allowedCombinationSet) != 0)
            {
                getCanPlayCardsByType(lastPlayCardsType, lastPlayCardsMainUCard, lastPlayCardsCount, counts, count, resultList);
            }
            //查找炸弹牌
            if (lastPlayCardsType == TCardCombination.cbBomb)
            {
                // After a bomb only the rocket is added here; higher bombs were already found by
                // the same-type search.
                if ((TCardCombination.cbRocket & (TCardCombination)allowedCombinationSet) != 0)
                {
                    getCanPlayCardsByType(TCardCombination.cbRocket, counts, count, resultList);
                }
            }
            else if (lastPlayCardsType == TCardCombination.cbRocket)
            {
                //火箭无法被大过
            }
            else
            {
                // After any other play, every bomb and rocket in the hand qualifies, so they are
                // searched with no lower bound.
                if ((TCardCombination.cbBomb & (TCardCombination)allowedCombinationSet) != 0)
                {
                    getCanPlayCardsByType(TCardCombination.cbBomb, counts, count, resultList);
                }
                if ((TCardCombination.cbRocket & (TCardCombination)allowedCombinationSet) != 0)
                {
                    getCanPlayCardsByType(TCardCombination.cbRocket, counts, count, resultList);
                }
            }
            return resultList;
        }

        public static bool getIsHaveCanFollowPlayCards(TCardCombination lastPlayCardsType, TPDKUCardNo lastPlayCardsMainUCard, int lastPlayCardsCount, TCardNo[] handCards, int allowedCombinationSet)
        {
            // Yes/no form: builds the histogram from the hand and delegates to the histogram
            // overload.
            TPDKUCardNo[] ucardNos = toUCardNos(handCards);
            byte[] handCounts = counTPDKUCardNos(ucardNos);

            return getIsHaveCanFollowPlayCards(lastPlayCardsType, lastPlayCardsMainUCard, lastPlayCardsCount, handCounts, ucardNos.Length, allowedCombinationSet);
        }

        public static bool getIsHaveCanFollowPlayCards(TCardCombination lastPlayCardsType, TPDKUCardNo lastPlayCardsMainUCard, int lastPlayCardsCount, byte[] handCounts, int cardCount, int allowedCombinationSet)
        {
            // Follows the same order as getAllCanFollowPlayCards but with no result list, so each
            // search stops at its first find and this method returns as soon as one succeeds.
            bool isHaveFollowCards = false;
            // 优先查找同类型牌
            if ((lastPlayCardsType & (TCardCombination)allowedCombinationSet) != 0)
            {
                isHaveFollowCards = getIsHaveCanPlayCardsByType(lastPlayCardsType, lastPlayCardsMainUCard, lastPlayCardsCount, handCounts, cardCount);
            }

            if (isHaveFollowCards)
            {
                return isHaveFollowCards;
            }

            // 查找炸弹牌
            if (lastPlayCardsType == TCardCombination.cbBomb)
            {
                if ((TCardCombination.cbRocket & (TCardCombination)allowedCombinationSet) != 0)
                {
                    isHaveFollowCards = getIsHaveCanPlayCardsByType(TCardCombination.cbRocket, handCounts, cardCount);
                }
            }
            else if (lastPlayCardsType == TCardCombination.cbRocket)
            {
                //火箭无法被大过
            }
            else
            {
                if ((TCardCombination.cbBomb & (TCardCombination)allowedCombinationSet) != 0)
                {
                    isHaveFollowCards = getIsHaveCanPlayCardsByType(TCardCombination.cbBomb, handCounts, cardCount);
                }

                if (isHaveFollowCards)
                {
                    return isHaveFollowCards;
                }

                if ((TCardCombination.cbRocket & (TCardCombination)allowedCombinationSet) != 0)
                {
                    isHaveFollowCards = getIsHaveCanPlayCardsByType(TCardCombination.cbRocket, handCounts, cardCount);
                }
            }
            return isHaveFollowCards;
        }

        static private bool getCanPlayCardsByType(TCardCombination type, byte[] counts, int count, List<TUCardsInfo> resultList)
        {
            // No previous play: ucError as the lower bound and -1 as the card count, which the
            // finders treat as any size.
            return getCanPlayCardsByType(type, TPDKUCardNo.ucError, -1, counts, count, resultList);
        }

        static private bool getIsHaveCanPlayCardsByType(TCardCombination type, TPDKUCardNo lastMainUCard, int lastPlayCardsCount, byte[] counts, int count)
        {
            // A null list turns the finder into an existence test that returns at the first hit.
            return getCanPlayCardsByType(type, lastMainUCard, lastPlayCardsCount, counts, count, null);
        }

        static private bool getIsHaveCanPlayCardsByType(TCardCombination type, byte[] counts, int count)
        {
            return getCanPlayCardsByType(type, TPDKUCardNo.ucError, -1, counts, count, null);
        }

        static private bool getCanPlayCardsByType(TCardCombination type, TPDKUCardNo lastMainUCard, int lastPlayCardsCount, byte[] counts, int count, List<TUCardsInfo> resultList)
        {
            // Straights need at least 5 singles, and pair or triple runs at least 2 groups. The
            // five leading arguments of findStraightOfType are group size, minimum and maximum run
            // length, attachment group size, and attachments per group. For example, (4,1,1,2,2)
            // is one four with two pairs, and the triple runs with attachments allow 2 to 16
            // triples.
            switch (type)
            {
                case TCardCombination.cbSingle: return findCountType(1, TCardCombination.cbSingle, lastMainUCard, counts, count, resultList);
                case TCardCombination.cbPair: return findCountType(2, TCardCombination.cbPair, lastMainUCard, counts, count, resultList);
                case TCardCombination.cbTriple: return findCountType(3, TCardCombination.cbTriple, lastMainUCard, counts, count, resultList);
                case TCardCombination.cbBomb: return findCountType(4, TCardCombination.cbBomb, lastMainUCard, counts, count, resultList);

                case TCardCombination.cbRocket: return findRocket(lastMainUCard, counts, count, resultList);
                case TCardCombination.cbStraight: return findStraightType(1, 5, TCardCombination.cbStraight, lastMainUCard, lastPlayCardsCount, counts, count, resultList);
                case TCardCombination.cbChopsticks: return findStraightType(2, 2, TCardCombination.cbChopsticks, lastMainUCard, lastPlayCardsCount, counts, count, resultList);
                case TCardCombination.cbTriples: return findStraightType(3, 2, TCardCombination.cbTriples, lastMainUCard, lastPlayCardsCount, counts, count, resultList);

                case TCardCombination.cbTripleOfSingle:
                    return findStraightOfType(3, 1, 1, 1, 1, TCardCombination.cbTripleOfSingle, lastMainUCard, lastPlayCardsCount, counts, count, resultList);
                case TCardCombination.cbTriplesOfSingle:
                    return findStraightOfType(3, 2, 16, 1, 1, TCardCombination.cbTriplesOfSingle, lastMainUCard, lastPlayCardsCount, counts, count, resultList);

                case TCardCombination.cbFourOfTowSingle:
                    return findStraightOfType(4, 1, 1, 1, 2, TCardCombination.cbFourOfTowSingle, lastMainUCard, lastPlayCardsCount, counts, count, resultList);
                case TCardCombination.cbTripleOfPair:
                    return findStraightOfType(3, 1, 1, 2, 1, TCardCombination.cbTripleOfPair, lastMainUCard, lastPlayCardsCount, counts, count, resultList);
                case TCardCombination.cbTriplesOfPair:
                    return findStraightOfType(3, 2, 16, 2, 1, TCardCombination.cbTriplesOfPair, lastMainUCard, lastPlayCardsCount, counts, count, resultList);

                case TCardCombination.cbFourOfTowPair:
                    return findStraightOfType(4, 1, 1, 2, 2, TCardCombination.cbFourOfTowPair, lastMainUCard, lastPlayCardsCount, counts, count, resultList);
                default: return false;
            }
        }

        /// <summary>
        /// 查找王炸牌
        /// </summary>
        public static bool findRocket(TPDKUCardNo lastMainUCard, byte[] counts, int count, List<TUCardsInfo> resultList)
        {
            // Offered only when the lower bound is below ucZ; a fresh lead passes ucError. The
            // entry records straightLength 2 and repeatCount 1, describing two single cards.
            if (lastMainUCard < TPDKUCardNo.ucZ)
            {
                if (counts[14] >= 1 && counts[15] >= 1)
                {
                    if (resultList != null)
                    {
                        TUCardsInfo cardsInfo = new TUCardsInfo();
                        cardsInfo.type = TCardCombination.cbRocket;
                        cardsInfo.mainUCard = TPDKUCardNo.ucZ;
                        cardsInfo.straightLength = 2;
                        cardsInfo.repeatCount = 1;
                        resultList.Add(cardsInfo);
                    }
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 查找可以出牌的牌类型
        /// </summary>
        public static bool findCountType(int minRepeatCount, TCardCombination type, TPDKUCardNo lastMainUCard, byte[] counts, int count, List<TUCardsInfo> resultList)
        {
            bool isFind = false;
            // Records every rank strictly above lastMainUCard, low to high, that has at least
            // minRepeatCount cards; for small groups this includes '2' and the jokers. Example:
            // following a pair of 8s while holding two 9s and three Ks gives two pair candidates.
            for (int i = (int)lastMainUCard + 1; i < counts.Length; i++)
            {
                if (counts[i] >= minRepeatCount)
                {
                    if (resultList != null)
                    {
                        TUCardsInfo cardsInfo = new TUCardsInfo();
                        cardsInfo.type = type;
                        cardsInfo.mainUCard = (TPDKUCardNo)i;
                        cardsInfo.straightLength = 1;
                        cardsInfo.repeatCount = (byte)minRepeatCount;
                        resultList.Add(cardsInfo);
                        isFind = true;
                    }
                    else
                    {
                        return true;
                    }
                }
            }
            return isFind;
        }
        /// <summary>
        /// 查找可以出牌的牌类型
        /// </summary>
        public static bool findStraightType(int repeatCount, int minStraightLength, TCardCombination type, TPDKUCardNo lastMaxMainUCard, int lastPlayCardsCount, byte[] counts, int count, List<TUCardsInfo> resultList)
        {
            bool isFind = false;
            // When leading, the scan starts just above ucError. When following, the previous run
            // length is its card count divided by the group size, and the scan starts one rank
            // above that run's lowest rank. Example: previous 4-5-6-7-8 (main index 6, 5 cards) →
            // start = 6 − 5 + 2 = 3, the 5, so the lowest new window, 5–9, ends on the 9.
            int i = (int)lastMaxMainUCard + 1, maStraightLength = -1;
            if (lastMaxMainUCard > TPDKUCardNo.ucError)
            {
                maStraightLength = lastPlayCardsCount / repeatCount;
                i = (int)lastMaxMainUCard - maStraightLength + 1 + 1;
            }
            // Indices above 12 are never scanned, so no run uses '2' or the jokers.
            while (i <= 12)
            {
                if (counts[i] < repeatCount)
                {
                    //该牌不足
                    i++;
                    continue;
                }
                //开始查找最长连续的牌
                int start = i;
                i++;
                while (i <= 12 && counts[i] >= repeatCount)
                {
                    i++;
                }
                int maxLength = i - start;
                // Emits every window of every allowed length inside the maximal run; when
                // following, only the length matching the previous card count is kept. Example:
                // leading with singles at indices 3–9 yields 3 windows of length 5, 2 of length 6
                // and 1 of length 7.
                for (int j = minStraightLength; j <= maxLength; j++)
                {
                    if ((lastPlayCardsCount <= 0) || ((j * repeatCount) == lastPlayCardsCount))
                    {
                        for (int k = start; k <= start + maxLength - j; k++)
                        {
                            if (resultList != null)
                            {
                                TUCardsInfo cardsInfo = new TUCardsInfo();
                                cardsInfo.type = type;
                                cardsInfo.mainUCard = (TPDKUCardNo)(k + j - 1);
                                cardsInfo.straightLength = (byte)j;
                                cardsInfo.repeatCount = (byte)repeatCount;
                                resultList.Add(cardsInfo);
                                isFind = true;
                            }
                            else
                            {
                                return true;
                            }
                        }
                    }
                }
            }
            return isFind;
        }

        /// <summary>
        /// Adds each rank once per full group of minRepeatCount cards, so a rank with 5 cards and
        /// group size 2 appears twice. The list may therefore repeat a rank.
        /// </summary>
        private static void findCountOfToUCardList(int minRepeatCount, byte[] counts, List<TPDKUCardNo> ucardList)
        {
            int len = counts.Length;
            for (int i = 0; i < len; i++)
            {
                int count = counts[i];
                while (count >= minRepeatCount)
                {
                    count -= minRepeatCount;
                    ucardList.Add((TPDKUCardNo)i);
                }
            }
        }

        private static bool findStraightOfType(int minRepeatCount, int minStraightLength, int maxStraightLength, int ofMinRepeatCount, int ofCount, TCardCombination type, TPDKUCardNo lastMaxMainUCard, int lastPlayCardsCount, byte[] counts, int count, List<TUCardsInfo> resultList)
        {
            bool isFind = false;

            int start = (int)lastMaxMainUCard + 1;
            // When following a sequence, starts scanning at the rank just above the lowest card of
            // the previous run, whose length comes from its card count. For single-group types it
            // starts one rank above the previous main card.
            if (lastMaxMainUCard > TPDKUCardNo.ucError && minStraightLength > 1)
            {
                // Cards per group are the main group plus its attachments, e.g. 5 for a triple
                // with one pair, so a previous play of 10 such cards means a run of 2.
                int lastStraightLength = lastPlayCardsCount / (minRepeatCount + ofCount * ofMinRepeatCount);
                start = (int)lastMaxMainUCard - lastStraightLength + 1 + 1;
            }

            // Single-group types may use any rank up to index 15, jokers included; runs stop at
            // index 12.
            int end = 15;
            if (minStraightLength > 1)
            {
                end = 12;
            }

            List<TPDKUCardNo> ofList = new List<TPDKUCardNo>();
            while (start <= end)
            {
                if (counts[start] < minRepeatCount)
                {
                    //该牌不足
                    start++;
                    continue;
                }

                int straightCardsEnd = start;
                //开始查找最长连续的牌
                int i = start + 1;
                while (i <= end && counts[i] >= minRepeatCount)
                {
                    i++;
                }
                straightCardsEnd = (i - 1);
                // A straightLength longer than the run produces no window, because the inner
                // loop's range is then empty.
                for (int straightLength = minStraightLength; straightLength <= maxStraightLength; straightLength++)
                {
                    if ((lastPlayCardsCount <= 0) || (straightLength * (minRepeatCount + ofCount * ofMinRepeatCount) == lastPlayCardsCount))
                    {
                        for (int j = start; j <= straightCardsEnd - straightLength + 1; j++)
                        {
                            // Temporarily removes the main group from the shared histogram so
                            // attachments come only from the remaining cards. Every exit adds it
                            // back, including the early return, so the caller and later type
                            // searches see the original counts.
                            for (int k = j; k < (j + straightLength); k++)
                            {
                                counts[k] -= (byte)minRepeatCount;
                            }
                            count -= (minRepeatCount * straightLength);
                            ofList.Clear();
                            // Lists the attachment groups still available; ofLength is the
                            // attachments per group times the run length.
                            findCountOfToUCardList(ofMinRepeatCount, counts, ofList);
                            int ofLength = ofCount * straightLength;
                            if (ofList.Count >= ofLength)
                            {
                                // Each index array from Combination.next picks ofLength entries of
                                // ofList and becomes one candidate. Because ofList can repeat a
                                // rank, one rank may supply several attachments.
                                var combination = new Combination(ofList.Count, ofLength);
                                int[] result;
                                while (combination.next(out result))
                                {
                                    TPDKUCardNo mainUCard = (TPDKUCardNo)(j + straightLength - 1);
                                    // For three plus one, a single of the triple's own rank would
                                    // make four equal cards, so that choice is skipped.
                                    if (type == TCardCombination.cbTripleOfSingle && mainUCard == ofList[result[0]])
                                    {
                                        continue;
                                    }
                                    if (resultList != null)
                                    {
                                        TUCardsInfo cardsInfo = new TUCardsInfo();
                                        cardsInfo.type = type;
                                        cardsInfo.mainUCard = mainUCard;
                                        cardsInfo.straightLength = (byte)straightLength;
                                        cardsInfo.repeatCount = (byte)minRepeatCount;

                                        // Each chosen rank is written ofMinRepeatCount times, so
                                        // pairs of 5 and 9 become [5, 5, 9, 9].
                                        cardsInfo.ofUCards = new TPDKUCardNo[ofLength * ofMinRepeatCount];
                                        int l = 0;
                                        for (int n = 0; n < ofLength; n++)
                                        {
                                            for (int p = 0; p < ofMinRepeatCount; p++)
                                            {
                                                cardsInfo.ofUCards[l++] = ofList[result[n]];
                                            }
                                        }
                                        resultList.Add(cardsInfo);
                                        isFind = true;
                                    }
                                    else
                                    {
                                        // In existence-test mode, the main group is restored
                                        // before returning so the caller's histogram stays intact.
                                        for (int k = j; k < (j + straightLength); k++)
                                        {
                                            counts[k] += (byte)minRepeatCount;
                                        }
                                        return true;
                                    }
                                }
                            }
                            //Resume
                            for (int k = j; k < (j + straightLength); k++)
                            {
                                counts[k] += (byte)minRepeatCount;
                            }
                            count += (minRepeatCount * straightLength);
                        }
                    }
                }
                // Continues past the run just examined; i is the first index after it.
                start = i;
            }

            return isFind;
        }
        #endregion //AI算法相关

        public class TCardNoComparer : IComparer<TCardNo>
        {
            /// <summary>
            /// Sorts in descending order of the key rank × 64 + card number. Card numbers are at
            /// most 54, so the rank decides and the card number only breaks ties; subtracting x's
            /// key from y's puts larger keys first.
            /// </summary>
            public virtual int Compare(TCardNo x, TCardNo y)
            {
                TPDKUCardNo tX = cardNoToUCardNo[(int)x];
                TPDKUCardNo tY = cardNoToUCardNo[(int)y];
                // Example: cards 1 and 14 are both ucA, so card 14 sorts before card 1.
                int count = 64;
                return ((int)tY * count + (int)y) - ((int)tX * count + (int)x);
            }
        }
    }
}

/*
 * Helpers for tests: splitting socket text, sending a left click to an object, random selection
 * and random card numbers, and comparing or checking collections.
 */
using ChinesePokerAI;
using Components.Card;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Common.Test
{
    public static class TestUtil
    {
        /// <summary>
        /// 解析socket数据,按制表符或回车符分割
        /// </summary>
        /// <param name="socketData"></param>
        /// <returns></returns>
        public static List<string> parseSocketData(string socketData)
        {
            // Empty pieces are dropped, so "a\t\tb\r" gives ["a", "b"].
            return new List<string>(socketData.Split(new char[] { '\t', '\r' }, StringSplitOptions.RemoveEmptyEntries));
        }

        public static void ButtonClickEvent(GameObject obj)
        {
            // Execute calls the object's IPointerClickHandler directly, without any raycast.
            PointerEventData pointerEventData = new PointerEventData(EventSystem.current);
            pointerEventData.button = PointerEventData.InputButton.Left;
            ExecuteEvents.Execute<IPointerClickHandler>(obj, pointerEventData, ExecuteEvents.pointerClickHandler);
        }

        /// <summary>
        /// 从集合中随机选取若干个元素
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="list"></param>
        /// <param name="count">随机选取的个数</param>
        /// <returns></returns>
        public static IEnumerable<T> RandomSelect<T>(this IList<T> list, int count)
        {
            // A count of 0 or less still yields one element, and a count above list.Count yields
            // the whole list.
            count = Mathf.Clamp(count, 1, list.Count);
            var rd = new System.Random();
            // Sorting by random keys shuffles the list; a new Random is created on each call.
            return list.OrderBy(c => rd.Next()).Take(count);
        }

        public static TCardNo[] CardNos(this IEnumerable<CardSpriteBase> cards)
        {
            return cards.Select(c => (TCardNo)c.Value).ToArray();
        }

        /// <summary>
        /// 判断集合A与集合B的元素是否相同
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="a"></param>
        /// <param name="b"></param>
        /// <returns></returns>
        public static bool ElementsEquals<T>(this IEnumerable<T> a, IEnumerable<T> b)
        {
            // Except works on distinct elements, so duplicates affect only the count check; for
            // example, [1, 1, 2] and [1, 2, 2] compare as equal.
            return a.Count() == b.Count() && !a.Except(b).Any() && !b.Except(a).Any();
        }

        /// <summary>
        /// 生成随机牌的TCardNo集合
        /// </summary>
        /// <param name="count"></param>
        /// <param name="couldRepeat">是否可以重复</param>
        /// <returns></returns>
        public static TCardNo[] RandomCardNos(int count, bool couldRepeat = false)
        {
            // Returns null, not an empty array, for a count of zero or less.
            if (count <= 0)
                return null;
            TCardNo[] cardNos;
            // A count above 54 switches to repeat mode; in that mode Range(1, 55) draws integers 1
            // to 54.
            if (count > 54)
                couldRepeat = true;
            
            if (couldRepeat)
            {
                cardNos = new TCardNo[count];
                for (int i = 0; i < cardNos.Length; i++)
                {
                    cardNos[i] = (TCardNo)UnityEngine.Random.Range(1, 55);
                }
            }
            else
            {
                // Without repeats, numbers are drawn from AiUnits.getAllCards through
                // RandomSelect.
                cardNos = AiUnits.getAllCards().RandomSelect(count).ToArray();
            }
            return cardNos;
        }

        public static bool HasDuplicateElements<T>(this IEnumerable<T> array)
        {
            // True when any value appears more than once, e.g. [3, 5, 3].
            return array.GroupBy(n => n).Any(g => g.Count() > 1);
        }
    }
}

/*
 * Serializable holder for a CardArea array; CardManager keeps one per area type, indexed by area
 * index.
 */
using System;
using UnityEngine;
using UnityEngine.UI;


namespace Components.Card
{
    [Serializable]
    public class CardAreaArray
    {
        public CardArea[] Array;

        public CardArea this[int index]
        {
            get => Array[index];
            set => Array[index] = value;
        }

        public CardAreaArray(int count)
        {
            Array = new CardArea[count];
        }
    }
}
